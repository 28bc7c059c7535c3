/*
 * Models one drive parameter. Construction records the register number, format and source text,
 * and looks up the parameter's detail rows; the ParamDetails setter derives limits, units, scale
 * and offset from those rows or, for Agility items without rows, from the comma-separated source
 * data. The full constructor then normalises the value and default through Helper.ParseValue. For
 * Synergy items it also runs them through the firmware-quirk filter, which keeps the firmware
 * version it sees in a field shared by every item. RenderLine encodes an item back into
 * parameter-file lines: either a value line plus a Defaults line, or a packed Synergy line where
 * each register of a 64-register block fills its own comma slot.
 */
namespace StarterView
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.ComponentModel;

    public class ParameterItem
    {
        #region fields and constructors

        public DeviceType DevType;

        /// <summary>
        /// Shared by all items: written when register 13184 passes through processSgyFWBugCases and
        /// read there by the flare check, so it holds 0 until that register has been processed.
        /// </summary>
        static long firmwareVersionOfParameterGenerator;

        /// <summary>
        /// Represents an Agility/Vision parameter with the name and value. 
        /// The value can be set after the object is created.
        /// </summary>
        /// <param name="pNU">Modbus Register. This is the API Server Code for Vision.  
        /// For Agility it is calculated from the 32-bit ProfiBus Parameter Number multiplied by two 
        /// and incremented by 0x8E00.</param>
        /// <param name="name">(string) The name of the Agility/Vision parameter as given in the manual.</param>
        /// <param name="format">(Helper.dataType) The data format as defined in the manual. 
        /// This determines how much space in the paramater line the item occupies.</param>
        /// <param name="rawName">(string) contains the parameter name even if it has been changed by the analysis program.</param>
        public ParameterItem(int pNU, string name, DeviceType devType, Helper.dataType format, string rawName, ref ParameterInformation ParamInfo)
        {
            // The setter runs here with empty source data, so an Agility item created this way
            // must have detail rows for the call to succeed.
            ParameterItemCommon(pNU, name, devType, format, rawName, ref ParamInfo, "", "");
            Value = "";
            Default = "";
        }

        public ParameterItem(int pNU, string name, DeviceType devType, Helper.dataType format,
            string value, string defaultValue, string rawName, ref ParameterInformation ParamInfo, string sourceData, 
            string rawDefaults)
        {
            // Common setup must run first so that Format, scaling and SourceData are already on
            // the item passed to Helper.ParseValue below.
            ParameterItemCommon(pNU, name, devType, format, rawName, ref ParamInfo, sourceData, rawDefaults);

            // Convert the value to the current formatting.
            Value = Helper.ParseValue(Format, value, this).ToString();  
            Default = Helper.ParseValue(Format, defaultValue, this).ToString();

            // Replace the FW bug val
            if (DevType == DeviceType.DeviceSynergy)
            {
                // Only Synergy items pass through the quirk filter, and an empty result blanks the
                // entry.
                Value = processSgyFWBugCases(Modbus, Value, DevType);
                Default = processSgyFWBugCases(Modbus, Default, DevType);
            }
        }

        private void ParameterItemCommon(int pNU, string name, DeviceType devType, Helper.dataType format, string rawName, ref ParameterInformation ParamInfo, string sourceData, 
            string rawDefaults)
        {
            // Modbus is set from pNU here, but the ParamDetails setter below may overwrite it with
            // the detail row's own Modbus entry.
            Modbus = pNU;
            DevType = devType;
            // SourceData and DevType must be set before ParamDetails, because the setter's
            // no-details branch reads both.
            SourceData = sourceData;//Make sure this is available if we need it.
            ParamDetails = ParamInfo.LookUpToList((ushort) pNU);
            // Runs after the setter, so the exclusion list is matched against the possibly
            // replaced Modbus number.
            Hidden = Helper.PNUExclusionList.Contains(Modbus);
            Name = name;
            ByteCount = FormatToByteCount(format);
            DevType = devType;
            Format = format;
            RawName = rawName;
            SourceData = sourceData;
            RawDefaults = rawDefaults;

            Value_in_compare_file = "-";
        }

        static string processSgyFWBugCases(int pnu, string value, DeviceType device)
        {
            // Registers 35904 to 35908 are blanked while the stored firmware version is below the
            // threshold; because it starts at 0, they are blanked whenever register 13184 has not
            // yet been processed, and 35906 is always blanked.
            if (pnu <= 35908 && pnu >= 35904)   // Flares
            {
                if (firmwareVersionOfParameterGenerator < 2091200)
                    return "";  // Remove Flare stuff from remote because of FW bugs.
                if (pnu == 35906)   //FW keeps returning 0 although the flare count may be shown
                    return "";
                return value;
            }

            // Remove units that are attached to the range, ie.
            // remove " : msg" from "0.0	: msg |0.0	: Min |100.0	: Max |10.0	: Init |100 %"
            if (value.Contains(":") && !System.Text.RegularExpressions.Regex.IsMatch(value, ":.*:"))
                value = value.Split(':')[0].Trim();
            else
                value = value.Trim();
            // By here a value with one colon has been cut to the text before it, e.g. "10.0 : msg"
            // becomes "10.0", while a value with two or more colons is only trimmed.
            switch (pnu)
            {
                case 896:   // Deadtime
                    // The first space-separated token must parse as a float; a value below 10,
                    // e.g. "5 %", is raised to "10 %".
                    if (float.Parse(value.Split(' ')[0]) < 10)
                        value = "10 %";
                    break;
                case 23040: // Rotation angle
                    // Only an exact first token of "3000" is replaced, so "3000.0" is left as it
                    // is.
                    if (value.Split(' ')[0] == ( "3000" ))
                        value = "0 Degrees";
                    break;
                case 13184: // FW version
                    // The value must be an integer string for long.Parse; the stored number drives
                    // the flare check for items created afterwards, and the value gains the
                    // converted version text after a space.
                    firmwareVersionOfParameterGenerator = long.Parse(value);
                    value = value + " "+Helper.CnvVer200toVerUSB(value);
                    break;
            }
            return value;
        }

        #endregion

        #region simple properties

        // Make Modbus read-only.
        public int Modbus { get; private set; }
        [Browsable(false)]
        public string SourceData { get; private set; }
        [Browsable(false)]
        public string RawDefaults { get; private set; }

        /// <summary>
        /// This is the name of the parameter as originally passed. It may be altered 
        /// in Load process to reflect the changes in Vison. But it does not change after creation.
        /// </summary>
        string RawName { get; set; }

        /// <summary>
        /// This is the name of the parameter. It may be altered 
        /// in the ProcessPars method.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// This is the format code of the parameter in hex1-8, int16, etc. 
        /// The type is altered after construction.
        /// </summary>
        [Browsable(false)]
        public Helper.dataType Format { get; set; }

        /// <summary>
        /// This is the Value of the parameter. This value is altered from the cknfile after construction.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Used in the AGYAPITab to store ascii value of the hexString.
        /// </summary>
        [Browsable(false)]
        public string ValueAsHexString { get; set; }

        public string Value_in_compare_file { get; set; }

        /// <summary>
        /// This is the Default value of the parameter. This value is altered from the cknfile after construction.
        /// </summary>
        public string Default { get; set; }

        [Browsable(false)]
        public string DefaultLine { get; set; }
        /// <summary>
        /// Set only by the RenderLine overloads and null until one of them runs.
        /// </summary>
        public string EncodedValueLine { get; private set; }
        /// <summary>
        /// Alias of DefaultLine, so it reflects the last RenderLine() call and is empty when
        /// Default is a dash.
        /// </summary>
        public string EncodedDefaultLine { get { return DefaultLine; } }

        /// <summary>
        /// This flag is set based on the exclude list 
        /// </summary>
        public bool Hidden { get; set; }

        /// <summary>
        /// The byte count is used to determine how many bytes the parameter occupies in the file.
        /// </summary>
        public int ByteCount { get; set; }

        #endregion

        [Browsable(false)]
        public string Units { get; set; }

        [Browsable(false)]
        public string Min { get; set; }

        [Browsable(false)]
        public string Max { get; set; }

        [Browsable(false)]
        public string Notes { get; set; }

        /// <summary>
        /// Scale to be used in Mutiply/Divide operations.
        /// </summary>
        [Browsable(false)]
        public double Scale { get; set; }

        [Browsable(false)]
        public double Multiplier { get; set; }

        [Browsable(false)]
        public double Divisor { get; set; }

        /// <summary>
        /// This is used with offset theromocouple numbers by (-32000)/10
        /// </summary>
        [Browsable(false)]
        public ushort Offset { get; set; }

        [Browsable(false)]
        public string DecimalFormat { get; set; }

        [Browsable(false)]
        public bool HasInfo { get; set; }

        #region Dictionary

        [Browsable(false)]
        public string GetFromDic(string key, string theDefault)
        {
            ParamDetailRow value;
            // Returns the Description column of the matching row, not the row itself; paramDetails
            // must be non-null.
            return paramDetails.TryGetValue(key, out value) ? value.Description : theDefault;
        }

        [Browsable(false)]
        public Dictionary<string, ParamDetailRow> paramDetails;

        public Dictionary<string, ParamDetailRow> ParamDetails
        {
            get
            {
                return paramDetails;
            }
            set
            {
                paramDetails = value;
                // A null or empty dictionary takes the else branch, which sets HasInfo false and,
                // for Agility only, derives scaling from SourceData.
                if (paramDetails != null && paramDetails.Count > 0)
                {
                    
                    // The detail row's Modbus overrides the constructor's number; a missing entry
                    // gives 0, and a non-integer description throws.
                    Modbus = int.Parse(GetFromDic("Modbus", "0"));

                    Min = GetFromDic("Min", "0");

                    // Missing limits default to 0 and 32000, and registers 12864 to 12867 always
                    // get a maximum of 9.
                    Max = GetFromDic("Max", "32000");
                    if (Modbus >= 12864 && Modbus <= 12867)
                        Max = "9";

                    Units = GetFromDic("Units", "None");

                    Notes = GetFromDic("Note", "");

                    if (Modbus == 12)
                        MessageBox.Show("!!!");
                    // With a scaling factor present, Scale comes from it alone and Multiplier and
                    // Divisor keep their previous values, which are 0 on a new item and are what
                    // RenderLine() writes.
                    if (paramDetails.ContainsKey("Scaling factor"))
                    {
                        // "none" in any letter case counts as 1, e.g. "None" gives Scale 1 and
                        // "0.1" gives 0.1.
                        string scale = GetFromDic("Scaling factor", "1");
                        if (scale.ToLower() == "none")
                            scale = "1";
                        Scale = double.Parse(scale);
                        // Register 36544 and registers 39680 to 39689 ignore the table factor and
                        // always use 0.0625.
                        if (Modbus == 36544 || (Modbus >= 39680 && Modbus <= 39689))
                        {
                            Scale = 0.0625;
                        }

                    }
                    else
                    {
                        Multiplier = double.Parse(GetFromDic("Multiplier", "1"));
                        Divisor = double.Parse(GetFromDic("Divisor", "1"));
                        // E.g. Multiplier 1 and Divisor 10 give Scale 0.1; a Divisor of 0 yields
                        // an infinite or NaN Scale rather than an exception.
                        Scale = Multiplier / Divisor;
                    }
                    Offset = ushort.Parse(GetFromDic("Offset", "0"));
                    DecimalFormat = GetFromDic("Format", "0.00");
                    HasInfo = true;
                }
                else
                {
                    HasInfo = false;
                    // Synergy gets these values from source data and they dont need to be set now.
                    if (DevType == DeviceType.DeviceAgility)
                    {
                        // SourceData must hold at least three comma fields (multiplier, divisor,
                        // offset), e.g. "1,10,0" gives Scale 0.1 and Offset 0; fewer fields throw.
                        var SD = SourceData.Split(',');
                        Multiplier = double.Parse(SD[0]);
                        Divisor = double.Parse(SD[1]);
                        Scale = Multiplier / Divisor;
                        Offset = ushort.Parse(SD[2]);
                    }
                }
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Builds the value line from RawName, Modbus, the numeric format code, Multiplier,
        /// Divisor, Offset and the encoded value, with a trailing space, and rebuilds DefaultLine
        /// from Default alongside it.
        /// </summary>
        public void RenderLine()
        {
            string line = "";
            // The first line is the value line and is the same format as the CKN file.
            line = string.Format("{0},{1},{2},{3},{4},{5},{6} ",
                RawName, Modbus, (int)Format, Multiplier, Divisor, Offset, Helper.ValueEncode(Format, Value, this));
            
            // A Default of "-" yields an empty DefaultLine; any other default is written after the
            // register number and five empty fields.
            if (Default == "-")
                DefaultLine = "";
            else
                DefaultLine = string.Format("Defaults,{0},,,,,{1} ", Modbus, Helper.ValueEncode(Format, Default, this));

            EncodedValueLine = line;
        }

        /// <summary>
        /// Packs one register of a 64-register block into this item's line: i is the register's
        /// slot within the block, counted in units of its word count, e.g. Modbus 130 with a
        /// two-word format gives 130 % 64 = 2 and slot 1.
        /// </summary>
        public void RenderLine(ParameterItem par)
        {
            int modulo = par.Modbus % 64;
            int nw = Helper.NumberOfWordsInFormat(par.Format);
            int i = modulo / nw;
            // The block's first item starts a fresh line of RawName, block number Modbus / 64, format
            // code and SourceData, so it must be rendered first; later calls only substitute into
            // the existing line.
            if (par == this)
            {
                EncodedValueLine = RawName + "," + (Modbus / 64).ToString() + "," + ((int)Format).ToString() + "," + SourceData;
            }
            // The value is encoded with par's own settings, and the slot is replaced only when the
            // encoding is non-empty.
            SGYSubsttuteItem(Helper.ValueEncode(Format, par.Value, par), i);
        }


        /// <summary>
        /// Rebuilds the comma-separated line field by field, putting item in field itemIndex + 3
        /// after the three header fields, e.g. "N,2,1,a,b,c" with item "X" and index 1 becomes
        /// "N,2,1,a,X,c"; an index past the last field changes nothing.
        /// </summary>
        void SGYSubsttuteItem(string item, int itemIndex)
        {
            string[] items = EncodedValueLine.Split(new char[] { ',' });
            EncodedValueLine = items[0];
            for (int i = 1; i < items.Length; i++)
            {
                EncodedValueLine += ",";
                if (i == (itemIndex+3) && item!="")
                    EncodedValueLine += item;
                else
                    EncodedValueLine += items[i];
            }
        }

        #endregion

        #region static methods

        /// <summary>
        /// Unlisted formats fall back to 1 byte, the same as Uint8 and the string formats.
        /// </summary>
        static int FormatToByteCount(Helper.dataType FormatCode)
        {
            switch (FormatCode)
            {
                case Helper.dataType.DateTime: //("48", "Date & Time", "V2D2T4");
                    return 6;

                case Helper.dataType.Int16: //("01", "int16", "V2");
                case Helper.dataType.Uint16: //("02", "uint16", "V2");
                case Helper.dataType.Int16Temperature: //("2a", "T1", "V2");
                case Helper.dataType.AGYYearMonthDay: //("03", "yyMmDd", "V2");
                case Helper.dataType.AGYSecondsmS: //("08", "s.mS", "V2");
                case Helper.dataType.Hex4: //("14", "4Hex", "V2");
                case Helper.dataType.N2: //("3e", "N2", "V2");
                case Helper.dataType.V2: //("3f", "V2", "V2");
                case Helper.dataType.T2: //("40", "T2", "V2");
                case Helper.dataType.D2: //("41", "D2", "V2");
                    return 2;

                case Helper.dataType.Uint8: //("05", "uint8", "V1");
                    return 1;

                case Helper.dataType.Uint32: //("06", "uint32", "V4");
                case Helper.dataType.AGYHourMinuteSeconds: //("07", "hhMmS2", "V4");
                case Helper.dataType.Octet4: //("13", "Ptr", "V4");
                case Helper.dataType.T4: //("42", "T4", "V4");
                    return 4;

                case Helper.dataType.VisibleString: //("10", "VSTR", "V1");
                case Helper.dataType.OctetString: //("55", "OSTR", "V1");
                    return 1;

                case Helper.dataType.Octet7: //("39", "Octet7", "V7");
                    return 7;

                case Helper.dataType.Octet8: //("20", "Octet8", "V8");
                    return 8;
            }
            return 1;
        }

        #endregion
    }
}
