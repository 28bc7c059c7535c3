/*
 * Builds the ordered list of LogColumn definitions for a device type, which ColumnList then
 * exposes. For DeviceSynergy the list is a fixed sequence of hidden, identity, settings, monitored
 * and advanced columns. For DeviceAgility it is generated from LogHelper.Headings, walked group by
 * group, with units looked up in the ParameterInformation and spliced into each header. In the
 * same pass it rebuilds the shared LogHelper.GroupSortedHeadings in matching order and sets
 * Helper.TicksCellIdx from its size. Any other device type leaves the list null.
 */
using System;
using System.Collections.Generic;


namespace StarterView
{
    public class LogColumns
    {
        /// <summary>
        /// Stays null when the constructor gets a device type with no case below, and ColumnList
        /// then returns null.
        /// </summary>
        private List<LogColumn> mLogColumns = null;

        /// <summary>
        /// InfoCentre is passed by ref to every LogColumn, which only reads it. The Agility branch
        /// also reads its pnuMatrix directly.
        /// </summary>
        public LogColumns(DeviceType devType, ParameterInformation InfoCentre)
        {
            // The order of the resulting list is the column display order. The two branches build
            // it differently and touch different shared state.
            switch (devType)
            {
                // Fixed Synergy layout, using the header coding handled in LogColumn.
                // Time_Delta__s shows as Time Delta (s), Stop_Code__11 as Stop Code (11) and
                // BackStop__d as BackStop (°). Line_Frequency_Hz has no double underscore, so it
                // shows as Line Frequency Hz.
                case DeviceType.DeviceSynergy:
                    // The three hidden entries are marked always hidden. Descriptions written here
                    // survive only when the parameter lookup finds no row for the header.
                    // Settings, monitor and identity columns get MGStanda, advanced columns get
                    // MGAdvanc, and Raw ends up 100 wide after LogColumn widens it.
                    mLogColumns = new List<LogColumn>
                    {
                        //hidden
                        new LogColumn("RawTicks", true, "", viewerGroup.DisplayGroupHidden, 7, ref InfoCentre),
                        new LogColumn("StringPropertyByName", true, "", viewerGroup.DisplayGroupHidden, 7, ref InfoCentre),
                        new LogColumn("child", true, "", viewerGroup.DisplayGroupHidden, 7, ref InfoCentre),
                        //ident
                        new LogColumn("Event_Entry", false, "Sequential entry number", viewerGroup.DisplayGroupIdent, 7, ref InfoCentre),
                        new LogColumn("Event_Type", false, "Generised entry type", viewerGroup.DisplayGroupIdent, 7, ref InfoCentre),
                        new LogColumn("Date_Stamp", false, "Date of entry", viewerGroup.DisplayGroupIdent, 12, ref InfoCentre),
                        new LogColumn("Time_Stamp", false, "Time of entry", viewerGroup.DisplayGroupIdent, 10, ref InfoCentre),
                        new LogColumn("Time_Delta__s", false, "Time elapse since last entry", viewerGroup.DisplayGroupIdent, 12, ref InfoCentre),
                        //settings
                        new LogColumn("Software_Version__USB", false, "The version of the USB install package of the running firmware", viewerGroup.DisplayGroupSetting, 7, ref InfoCentre),
                        new LogColumn("Model_Number", false, "", viewerGroup.DisplayGroupSetting, 6, ref InfoCentre),
                        new LogColumn("i___rated__A", false, "", viewerGroup.DisplayGroupSetting, 7, ref InfoCentre),
                        new LogColumn("Motor_Current__A", false, "", viewerGroup.DisplayGroupSetting, 7, ref InfoCentre),
                        new LogColumn("Application", false, "", viewerGroup.DisplayGroupSetting, 14, ref InfoCentre),
                        new LogColumn("Trip_Class", false, "", viewerGroup.DisplayGroupSetting, 7, ref InfoCentre),
                        new LogColumn("Start_Current_Limit_Level__A", false, "", viewerGroup.DisplayGroupSetting, 8, ref InfoCentre),
                        new LogColumn("Automatic_Pedestal", false, "", viewerGroup.DisplayGroupSetting, 7, ref InfoCentre),
                        new LogColumn("Automatic_End_Start__1", false, "Automatically controls the time taken for the motor to start", viewerGroup.DisplayGroupSetting, 7, ref InfoCentre),
                        new LogColumn("Automatic_Stop", false, "", viewerGroup.DisplayGroupSetting, 6, ref InfoCentre),
                        new LogColumn("Automatic_End_Stop", false, "", viewerGroup.DisplayGroupSetting, 6, ref InfoCentre),
                        new LogColumn("Automatic_Smooth_Stop", false, "", viewerGroup.DisplayGroupSetting, 6, ref InfoCentre),

                        //monitored
                        new LogColumn("Phase_Rotation", false, "", viewerGroup.DisplayGroupDynamic, 14, ref InfoCentre),
                        new LogColumn("Line_Frequency_Hz", false, "", viewerGroup.DisplayGroupDynamic, 7, ref InfoCentre),
                        new LogColumn("Current_Irms__A", false, "", viewerGroup.DisplayGroupDynamic, 7, ref InfoCentre),
                        new LogColumn("Approx_Vrms__V", false, "", viewerGroup.DisplayGroupDynamic, 7, ref InfoCentre),
                        new LogColumn("Time_To_Start__s", false, "The actual time taken to ramp up from the pedestal voltage to full voltage", viewerGroup.DisplayGroupDynamic, 6, ref InfoCentre),
                        new LogColumn("Max_Start_Current__A", false, "The maximum current measured during the start ramp", viewerGroup.DisplayGroupDynamic, 6, ref InfoCentre),
                        new LogColumn("Stop_Time__s", false, "The actual time taken to ramp down from full voltage to the pedestal voltage ", viewerGroup.DisplayGroupDynamic, 7, ref InfoCentre),
                        new LogColumn("Stop_Current__A", false, "The maximum current measured during the stop ramp", viewerGroup.DisplayGroupDynamic, 7, ref InfoCentre),
                        new LogColumn("BackStop__d", false, "", viewerGroup.DisplayGroupDynamic, 7, ref InfoCentre),
                        new LogColumn("Delay_Angle__d", false, "", viewerGroup.DisplayGroupDynamic, 6, ref InfoCentre),

                        new LogColumn("Overload__p", false, "", viewerGroup.DisplayGroupDynamic, 6, ref InfoCentre),
                        
                        new LogColumn("Full_Voltage_Power__kW", false, "Instantaneous power at full voltage", viewerGroup.DisplayGroupDynamic, 7, ref InfoCentre),
                        new LogColumn("Min_Saving__kW", false, "The instantaneous minimum value of KWs measured during the iERS energy saving period", viewerGroup.DisplayGroupDynamic, 7, ref InfoCentre),
                        new LogColumn("True_Power_P__kW", false, "", viewerGroup.DisplayGroupDynamic, 7, ref InfoCentre),
                        new LogColumn("HeatSink_Temp__dC", false, "", viewerGroup.DisplayGroupDynamic, 6, ref InfoCentre),
                        new LogColumn("Last_Trip", false, "", viewerGroup.DisplayGroupDynamic, 6, ref InfoCentre),
                        new LogColumn("Auto_Reset_Active", false, "", viewerGroup.DisplayGroupDynamic, 6, ref InfoCentre),
                        new LogColumn("Auto_Reset_Attempts", false, "", viewerGroup.DisplayGroupDynamic, 6, ref InfoCentre),
                        new LogColumn("Time_Current_Limited__s", false, "", viewerGroup.DisplayGroupDynamic, 10, ref InfoCentre),

                        //advanced        
                        new LogColumn("Raw", false, "", viewerGroup.DisplayGroupAdvanced, 10, ref InfoCentre),
                        new LogColumn("Log_Version", false, "", viewerGroup.DisplayGroupAdvanced, 10, ref InfoCentre),
                        new LogColumn("Event_Code", false, "", viewerGroup.DisplayGroupAdvanced, 10, ref InfoCentre),
                        new LogColumn("Time_Stamp__s", false, "", viewerGroup.DisplayGroupAdvanced, 10, ref InfoCentre),
                        new LogColumn("Time_Stamp__ms", false, "", viewerGroup.DisplayGroupAdvanced, 10, ref InfoCentre),
                        new LogColumn("Time_Delta__ms", false, "", viewerGroup.DisplayGroupAdvanced, 10, ref InfoCentre),
                        new LogColumn("Change_Over_Method", false, "", viewerGroup.DisplayGroupAdvanced, 10, ref InfoCentre),
                        new LogColumn("Trip_Code_Raw", false, "", viewerGroup.DisplayGroupAdvanced, 10, ref InfoCentre),
                        new LogColumn("Shut_Down_Code_Raw", false, "", viewerGroup.DisplayGroupAdvanced, 10, ref InfoCentre),
                        new LogColumn("Shut_Down_Code", false, "", viewerGroup.DisplayGroupAdvanced, 10, ref InfoCentre),
                        new LogColumn("Auto_Ramp_Enable", false, "", viewerGroup.DisplayGroupAdvanced, 10, ref InfoCentre),
                        new LogColumn("Initial_Degree_90", false, "", viewerGroup.DisplayGroupAdvanced, 10, ref InfoCentre),
                        new LogColumn("Max_Delay__d", false, "", viewerGroup.DisplayGroupAdvanced, 10, ref InfoCentre),
                        new LogColumn("Max_Delay_Saving__d", false, "", viewerGroup.DisplayGroupAdvanced, 10, ref InfoCentre),
                        new LogColumn("Opt_High_Level", false, "", viewerGroup.DisplayGroupAdvanced, 10, ref InfoCentre),
                        new LogColumn("Opt_Low_Level", false, "", viewerGroup.DisplayGroupAdvanced, 10, ref InfoCentre),
                        new LogColumn("Opt_Low_Level_Modified__A", false, "", viewerGroup.DisplayGroupAdvanced, 10, ref InfoCentre),
                        new LogColumn("Opt_Rate_Down", false, "", viewerGroup.DisplayGroupAdvanced, 10, ref InfoCentre),
                        new LogColumn("Opt_Rate_Up", false, "", viewerGroup.DisplayGroupAdvanced, 10, ref InfoCentre),
                        new LogColumn("Ph1_Volts__V", false, "", viewerGroup.DisplayGroupAdvanced, 10, ref InfoCentre),
                        new LogColumn("Ph2_Phase_Angle__d", false, "", viewerGroup.DisplayGroupAdvanced, 10, ref InfoCentre),
                        new LogColumn("Ph2_Volts__V", false, "", viewerGroup.DisplayGroupAdvanced, 10, ref InfoCentre),
                        new LogColumn("Ph3_Phase_Angle__d", false, "", viewerGroup.DisplayGroupAdvanced, 10, ref InfoCentre),
                        new LogColumn("Ph3_Volts__V", false, "", viewerGroup.DisplayGroupAdvanced, 10, ref InfoCentre),
                        new LogColumn("Ref_PF__d", false, "", viewerGroup.DisplayGroupAdvanced, 10, ref InfoCentre),
                        new LogColumn("Saved__kW", false, "", viewerGroup.DisplayGroupAdvanced, 10, ref InfoCentre),
                        new LogColumn("Scr_Firing_Mode", false, "", viewerGroup.DisplayGroupAdvanced, 10, ref InfoCentre),
                        new LogColumn("Service_Code_Stall", false, "", viewerGroup.DisplayGroupAdvanced, 10, ref InfoCentre),
                        new LogColumn("Service_Code_Backstop", false, "", viewerGroup.DisplayGroupAdvanced, 10, ref InfoCentre),
                        new LogColumn("Start_Current_Limit_Level__A_Norm", false, "", viewerGroup.DisplayGroupAdvanced, 10, ref InfoCentre),
                        new LogColumn("Start_PF__d", false, "", viewerGroup.DisplayGroupAdvanced, 10, ref InfoCentre),
                        new LogColumn("StopAddress100", false, "", viewerGroup.DisplayGroupAdvanced, 10, ref InfoCentre),
                        new LogColumn("Stop_CL_Normal", false, "", viewerGroup.DisplayGroupAdvanced, 10, ref InfoCentre),
                        new LogColumn("Stop_Code__2", false, "", viewerGroup.DisplayGroupAdvanced, 10, ref InfoCentre),
                        new LogColumn("Stop_Code__3", false, "", viewerGroup.DisplayGroupAdvanced, 10, ref InfoCentre),
                        new LogColumn("Stop_Code__4", false, "", viewerGroup.DisplayGroupAdvanced, 10, ref InfoCentre),
                        new LogColumn("Stop_Code__5", false, "", viewerGroup.DisplayGroupAdvanced, 10, ref InfoCentre),
                        new LogColumn("Stop_Code__6", false, "", viewerGroup.DisplayGroupAdvanced, 10, ref InfoCentre),
                        new LogColumn("Stop_Code__7", false, "", viewerGroup.DisplayGroupAdvanced, 10, ref InfoCentre),
                        new LogColumn("Stop_Code__11", false, "", viewerGroup.DisplayGroupAdvanced, 10, ref InfoCentre),
                        new LogColumn("Stop_Code__12", false, "", viewerGroup.DisplayGroupAdvanced, 10, ref InfoCentre),
                        new LogColumn("Stop_Code__13", false, "", viewerGroup.DisplayGroupAdvanced, 10, ref InfoCentre),
                        new LogColumn("Stop_Code__14", false, "", viewerGroup.DisplayGroupAdvanced, 10, ref InfoCentre),
                        new LogColumn("Stop_Code__15", false, "", viewerGroup.DisplayGroupAdvanced, 10, ref InfoCentre),
                        new LogColumn("Stop_Code__16", false, "", viewerGroup.DisplayGroupAdvanced, 10, ref InfoCentre),
                        new LogColumn("Stop_Code__17", false, "", viewerGroup.DisplayGroupAdvanced, 10, ref InfoCentre),
                        new LogColumn("Trip_Code_General", false, "", viewerGroup.DisplayGroupAdvanced, 10, ref InfoCentre),
                        new LogColumn("Trip_Code_MPU", false, "", viewerGroup.DisplayGroupAdvanced, 10, ref InfoCentre)
                    }; 
                    break;  
                // Agility columns are not listed here. They come from LogHelper.Headings, whose
                // value for each key carries its viewer group and a number.
                case DeviceType.DeviceAgility:
                    mLogColumns = new List<LogColumn>();

                    // Replaced on every Agility build, so entries from an earlier build do not
                    // linger. The Synergy branch leaves this dictionary as it was.
                    LogHelper.GroupSortedHeadings = new Dictionary<string, Tuple<viewerGroup, int>>();

                    // The two always-hidden columns come first, so a heading's index in
                    // mLogColumns is two more than its index in GroupSortedHeadings. Unlike
                    // Synergy, there is no RawTicks column.
                    mLogColumns.Add(new LogColumn("StringPropertyByName", true, "???", viewerGroup.DisplayGroupHidden, 7, ref InfoCentre));
                    mLogColumns.Add(new LogColumn("child", true, "???", viewerGroup.DisplayGroupHidden, 7, ref InfoCentre));

                    // Steps through viewerGroup values in numeric order from DisplayGroupIdent to
                    // DisplayGroupHidden, collecting the headings of one group per pass. This
                    // keeps the columns grouped; within a group they follow the enumeration order
                    // of Headings. Every pass rescans all headings, and a heading whose group lies
                    // outside that range is never added.
                    for (viewerGroup VG = viewerGroup.DisplayGroupIdent; VG <= viewerGroup.DisplayGroupHidden; VG++)
                    {
                        foreach (KeyValuePair<string, Tuple<viewerGroup, int>> heading in LogHelper.Headings)
                        {
                            Tuple<viewerGroup, int> value = heading.Value;
                            if (value.Item1 == VG)
                            {
                                string tempKey = heading.Key;
                                // Units and a description are found only when the parameter
                                // information has a row for the raw key.
                                Dictionary<string, ParamDetailRow> rowDetails = InfoCentre.LookUpToList(heading.Key);
                                // Stays empty when no row is found; LogColumn may still fill it
                                // from its own lookup.
                                string description = ""; 
                                if (rowDetails != null)
                                {
                                    // A row found here must contain a Modbus entry, otherwise the
                                    // dictionary indexer throws. Its Description is the key into
                                    // pnuMatrix.
                                    string modbusDescription = rowDetails["Modbus"].Description;
                                    // pnuMatrix rows are read by position: item 11 supplies the
                                    // units and item 2 the description.
                                    string units = InfoCentre.pnuMatrix[modbusDescription][11];
                                    description = InfoCentre.pnuMatrix[modbusDescription][2];
                                    // An empty units entry leaves the key unchanged, so the
                                    // heading keeps its name exactly as listed.
                                    if (units != "")
                                    {
                                        // A bare F or C gets a degree sign; other units are used
                                        // as they are after trimming.
                                        if ((units == "F") || (units == "C")) units = "°" + units;
                                        string[] parts = tempKey.Split('<');
                                        // Units are inserted just before the first '<', so the key
                                        // must contain one or parts[1] is out of range. Example:
                                        // Temp<7 with units C becomes Temp(°C)<7, and LogColumn
                                        // then shows Temp(°C) as the first description line.
                                        tempKey = parts[0] + "(" + units.Trim() + ")<" + parts[1];
                                    }
                                }
                                // The unit-bearing key becomes the property name, so LogColumn's
                                // own lookup uses that header text rather than heading.Key. Every
                                // generated column is 10 wide.
                                mLogColumns.Add(new LogColumn(tempKey, false, description, VG, 10, ref InfoCentre));
                                // Records the same key with its group and number, in column order.
                                // Dictionary.Add throws if two headings end with the same key.
                                LogHelper.GroupSortedHeadings.Add(tempKey, value);
                            }
                        }
                    }

                    // Appended after every generated heading and not recorded in
                    // GroupSortedHeadings.
                    mLogColumns.Add(new LogColumn("Log_Version", false, "", viewerGroup.DisplayGroupAdvanced, 10, ref InfoCentre));

                    // Index of the last entry in GroupSortedHeadings, the last generated heading;
                    // with no matching headings it becomes -1. It is counted from
                    // GroupSortedHeadings, so it excludes the two hidden columns at the front of
                    // mLogColumns.
                    Helper.TicksCellIdx = LogHelper.GroupSortedHeadings.Count - 1;
                    break;
            }
        }

        /// <summary>
        /// Returns the list itself rather than a copy, so a caller's change such as a Visible flag
        /// applies to these same column objects.
        /// </summary>
        public List<LogColumn> ColumnList { get { return mLogColumns; } }
    }
}
