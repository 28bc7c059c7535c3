/*
 * Runs frmMain's Modbus command table. FillPNUChooser lists the chosen device's parameters; the
 * add button turns selected lines into grid rows through PNUToTable; cell clicks and double-clicks
 * switch rows between read and write, edit values through frmEditParamValue, and read or write
 * registers through mbclient. In test mode, reads are checked against hex limits kept in the min
 * and max cells' Tags and can be polled until a time-out. connectedParamsDevice, set by
 * FillPNUChooser, decides which info centre every later lookup uses, and mbus_selected_row, left
 * by PNUToTable, is read by GetSkinnyParameterList.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Linq;
using Microsoft.Win32;
using System.Text.RegularExpressions;

namespace StarterView
{
	public partial class frmMain : System.Windows.Forms.Form
	{
        #region Form Creation and Support

		#region Pop up modbus table
		/// <summary>
		/// Callers must pass one of the three listed device types, since only these assign an info
		/// centre. The device is stored first, so every later lookup in this file uses the same
		/// one.
		/// </summary>
		private void FillPNUChooser(DeviceType dt)
		{
            connectedParamsDevice = dt;
            ParameterInformation ParamInfoCentre = null;

            switch (dt)
            {
                case DeviceType.DeviceAgility:
                    ParamInfoCentre = AGYInfoCentre; 
                    break;
                case DeviceType.DeviceSynergy:
                    ParamInfoCentre = SGYInfoCentre; 
                    break;
                case DeviceType.DeviceSynergyPlus:
                    ParamInfoCentre = SGPInfoCentre; 
                    break;
            }

            // Iterate over dictionaries.
            lstPNUsToChoose.Items.Clear();
            // PNUChooser keeps only the parameter lines, not the special entries, so
            // txtListFilter_TextChanged can refilter from it and append the specials again.
            PNUChooser = new List<string>();
            uint dev_pnu = 0;
            string input = "" ;

            // PNU 0 is left out here; the special command entries use it, and PNUToTable turns it
            // into a command row.
            foreach (KeyValuePair<string, uint> kvp in ParamInfoCentre.pnuLookUp)
            {
                if (kvp.Value != 0)
                {
                    // A failure on one entry, such as a missing description, shows a message, and
                    // the loop goes on to the next entry.
                    try
                    {
                        Dictionary<string, ParamDetailRow> ParamDetails = ParamInfoCentre.LookUpToList(kvp.Key);

                        // These are empty entries, so skip them and move onto the next parameter.
                        if (ParamDetails == null) continue;

                        if (ExcludePNU(dt, kvp)) continue;

                        string deviceDescription = ParamDetails[PARAM_DET_COL_DESCRIPTION].Description;
                        // PNU 42 named Speed gives "00042 : Speed" with the name padded to 30
                        // characters, then " :<description>". btnAddPNUToTalkList_Click and the
                        // filter split this text on ':', taking field 0 as the PNU and field 1 as
                        // the name.
                        input = string.Format("{0:00000} : {1} :<{2}>", kvp.Value, kvp.Key.PadRight(30), deviceDescription);
                        dev_pnu = kvp.Value;
                        lstPNUsToChoose.Items.Add(input);
                        PNUChooser.Add(input);
                    }
                    catch
                    {
                        MessageBox.Show("Failed to load param " + kvp.Key, "Filling PNU Chooser Table");
                    }
                }
            }

            // The specials go in after the parameters, and only in test mode.
            AddSpecialsToFunctionChooser();
		}

        /// <summary>
        /// Saves the command table. Default directory with filter applied of .xsv = Xml StellarLink data
        /// </summary>
        /// <returns>true if file has been successfully saved.</returns>
        private bool SaveCommandTable()
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Command Table Files (*.xsv)|*.xsv";
            // Opens in the last folder saved for command tables; a successful save stores the
            // chosen folder back under the same registry name.
            saveFileDialog.InitialDirectory = GetPathForFileType(FileType.FileModbusCommandList);

            DialogResult result = saveFileDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                DataTable dtCommandTable = new DataTable(ModbusConnectDevice.ToString());
                // Add the columns to the table.
                foreach (DataGridViewColumn dgvc in dgvMobusTalk.Columns)
                {
                    // The grid's columns become string columns in the same order, so each cell's
                    // ColumnIndex also indexes its DataRow. Header texts must be distinct, because
                    // DataTable rejects duplicate column names.
                    dtCommandTable.Columns.Add(dgvc.HeaderText, typeof(string));
                }

                // Add the rows to the table.
                foreach (DataGridViewRow dgvr in dgvMobusTalk.Rows)
                {
                    DataRow dr = dtCommandTable.NewRow();
                    foreach (DataGridViewCell dgvc in dgvr.Cells)
                    {
                        if (dgvc.Value == null)
                        {
                            // Empty check-box cells, recognised by "Check" in their accessibility
                            // help text, are stored as "0"; any other empty cell is stored as an
                            // empty string.
                            if (dgvc.AccessibilityObject.Help.Contains("Check"))
                                dr[dgvc.ColumnIndex] = "0";
                            else
                                dr[dgvc.ColumnIndex] = "";
                        }
                        else
                        {
                            dr[dgvc.ColumnIndex] = dgvc.Value.ToString();
                            // Patch in the tag for these columns.
                            if (dgvc.Tag != null)
                            {
                                // A cell with a Tag keeps it after the "McmrM" marker, so a min
                                // cell showing "0.0" with Tag "0x0" is saved as "0.0McmrM0x0".
                                // Reading the file back means splitting on that marker.
                                dr[dgvc.ColumnIndex] += "McmrM" + dgvc.Tag.ToString();
                            }
                        }
                    }
                    dtCommandTable.Rows.Add(dr);
                }

                // WriteXml(string) writes the rows without a schema. Any exception here goes to
                // the caller; false is returned only when the dialog is cancelled.
                dtCommandTable.WriteXml(saveFileDialog.FileName);
                lblCommandTableName.Text = saveFileDialog.FileName;
                mruCommandTables.AddRecentFile(saveFileDialog.FileName);
                Registry.SetValue(regKey, GetFilePathRegName(FileType.FileModbusCommandList), Path.GetDirectoryName(saveFileDialog.FileName));
            }
            else
                return false;

            return true;
        }
        #endregion

        #region Modbus update

        /// <summary>
        /// Determines whether the specified PNU is readonly or not - only works on modbus style parameters.
        /// </summary>
        /// <param name="pnu">The PNU.</param>
        /// <returns>
        /// <c>true</c> if the specified PNU is readonly; otherwise, <c>false</c>.
        /// </returns>
        private bool IsPNUReadOnly(uint pnu)
        {
            bool readOnly = false;
            // Only the low 16 bits of the PNU are looked up, so 0x10005 is read as 5. Agility and
            // SynergyPlus use their own info centres; every other device, DeviceNone included,
            // uses SGYInfoCentre.
            Dictionary<string, ParamDetailRow> ParamInfoRow = (connectedParamsDevice == DeviceType.DeviceAgility) ?
                AGYInfoCentre.LookUpToList((uint)(ushort)pnu) : (connectedParamsDevice == DeviceType.DeviceSynergyPlus) ?
                SGPInfoCentre.LookUpToList((uint)(ushort)pnu) :
                SGYInfoCentre.LookUpToList((uint)(ushort)pnu);
            // A PNU with no entry counts as writable.
            if (ParamInfoRow != null && ParamInfoRow.Count > 0)
            {
                string Name = ParamInfoRow[COL_NAME].Description;
                // The parameter is read-only when its type text lacks "Write", a case-sensitive
                // test: "Read" gives true and "Read/Write" gives false. A missing COL_TYPE key
                // throws, and PNUToTable catches and reports it.
                readOnly = !ParamInfoRow[COL_TYPE].Description.Contains("Write");
            }

            return readOnly;
        }

        /// <summary>
        /// Sets the state of the check column depending on the parameter in this PNU row - a read only parameter gets
        /// its cell locked and shown darker.
        /// </summary>
        /// <param name="Row">The row.</param>
        /// <param name="CellIdx">The cell index.</param>
        /// <param name="ReadOnly">if set to <c>true</c> [read only].</param>
        private void SetCheckColumnState(DataGridViewRow Row, int CellIdx, bool ReadOnly)
        {
            // CellIdx must be a check-box column, since any other cell casts to null. When the
            // cell is not read-only it takes the form's BackColor.
            DataGridViewCheckBoxCell readOnlyCell = Row.Cells[CellIdx] as DataGridViewCheckBoxCell;

            readOnlyCell.ReadOnly = ReadOnly;
            readOnlyCell.Style.BackColor = (ReadOnly) ? Color.DarkGray : BackColor;
            readOnlyCell.ToolTipText = (ReadOnly) ? "Read Only" : "";
        }

        #endregion

        /// <summary>
        /// Listed sub that controls the enable-ness of the Modbus entry buttons all/sets/gets - if they selected readable paramters - read button will enable while setting will not.
        /// If they select writable - set button will enable while read will not.
        /// If they select both the all button is enabled.
        /// </summary>
        private void ManageEnableStateOfAllButtons()
        {
            // All three buttons start disabled. Any row with its read box ticked turns on Gets and
            // All, and any row with write ticked turns on Sets and All, so an empty table leaves
            // all three off.
            btnModbusTriggerGets.Enabled = btnModbusTriggerSets.Enabled = btnModbusTriggerAll.Enabled = false;

            foreach (DataGridViewRow dgvr in dgvMobusTalk.Rows)
            {
                if (ColumnCellChecked(dgvr, MODBUS_COL_READ_CHK))
                {
                    btnModbusTriggerGets.Enabled = btnModbusTriggerAll.Enabled = true;
                }

                if (ColumnCellChecked(dgvr, MODBUS_COL_WRITE_CHK))
                {
                    btnModbusTriggerSets.Enabled = btnModbusTriggerAll.Enabled = true;
                }
            }
        }

        private void SetCommandRowProperties(DataGridViewRow row)
        {
            // Greys out the cells a command row doesn't use. ShowCellEnabled empties each
            // non-check-box cell here unless it holds "CMD", which keeps the PNU cell's marker
            // that the click handlers test for.
            ShowCellEnabled(row, MODBUS_COL_READ_CHK, false);
            ShowCellEnabled(row, MODBUS_COL_WRITE_CHK, false);
            ShowCellEnabled(row, MODBUS_COL_GRAPH_CHK, false);
            ShowCellEnabled(row, MODBUS_COL_PNU, false);
            ShowCellEnabled(row, MODBUS_COL_ACTION_BTN, false);
            ShowCellEnabled(row, MODBUS_COL_HEX_VALUE, false);
            ShowCellEnabled(row, MODBUS_COL_MIN_VALUE, false);
            ShowCellEnabled(row, MODBUS_COL_MAX_VALUE, false);
            ShowCellEnabled(row, MODBUS_COL_RESULT_REPORT, false);
        }
        #endregion

        #region User Functions and Methods

        /// <summary>
        /// Takes in a PNU and adds this to a row in the main command table.
        /// </summary>
        /// <param name="pnu">The pnu - 0 for a command row.</param>
        /// <param name="Name">The name.</param>
        private void PNUToTable(uint pnu, string Name)
		{
			bool read_only = false;
			// A failed lookup, such as missing type details, shows the message and adds no row.
			try { read_only = IsPNUReadOnly(pnu); }
			catch (Exception ex) { MessageBox.Show(ex.Message, "Parameter " + Name + " not added"); return; }

			string duplicate = "";
			// Adds dots until the name is unused. With "Speed" and "Speed." already in the grid,
			// the passes try "Speed", "Speed." and "Speed..", and the new row is named "Speed..".
			// This keeps names unique for GraphXData, which is keyed by name.
			for (int duplicates = 0; ; duplicates++)
			{
                bool match_found = false;
				for (int oi = 0; oi < dgvMobusTalk.Rows.Count; oi++)
				{
					mbus_selected_row = dgvMobusTalk.Rows[oi];
					if (mbus_selected_row.Cells[MODBUS_COL_NAME].Value.ToString().CompareTo(Name + duplicate) == 0)
					{
						match_found = true;
                        break;
					}
				}

                if (match_found == false)
                    break;

                duplicate += ".";
			}

			Name += duplicate;

			if (pnu == 0)
			{
                string valmax = "";
                
                // Decide what sort of command it is,
                switch (Name.Split('.')[0])
                {
                    case cnstDelayms:   valmax = "10";
                        break;
                    case cnstUserPrompt:    valmax = "Message";
                        break;
                    case cnstWaitOn:
                    case cnstWaitOff:   valmax = "10000";
                        break;
                    default:
                        break;
                }


				// Values are positional and must follow the grid's column order. "CMD" in the PNU
				// position marks a command row for every handler.
				dgvMobusTalk.Rows.Add("CMD", Name, "", valmax, 0, 0, "", 0, 0, 1, "", "", "", 0, "", "");
				mbus_selected_row = dgvMobusTalk.Rows[dgvMobusTalk.Rows.Count - 1];
                SetCommandRowProperties(mbus_selected_row);
				return;
			}

			Int64 intMin = 0;
			Int64 intMax = 0;
			string strMin = "";
			string strMax = "";
			// When the device has no details for this PNU, GetSkinnyParameterList builds a minimal
			// set from mbus_selected_row.
			Dictionary<string, ParamDetailRow> ParamDetails = GetSkinnyParameterList(pnu);

            DetermineMinMax(ParamDetails, ref intMin, ref intMax, ref strMin, ref strMax);

			// The PNU is written as five digits, so 42 becomes "00042", matching the chooser text.
			// The row starts in read mode with the action "Get", as ToggleReadWrite sets it.
			dgvMobusTalk.Rows.Add(
				pnu.ToString("D5"),
				Name,
				"",
				"",
				1, 0, "Get", 0, 0, 1,
				strMin, strMax, "None", "0", "0 ms", "");
			
			mbus_selected_row = dgvMobusTalk.Rows[dgvMobusTalk.Rows.Count - 1];
			// The Tags hold the integer limits in hex for LimitCheckRow: 4000000 becomes
			// "0x3D0900", and the default maximum Int64.MaxValue becomes "0x7FFFFFFFFFFFFFFF".
			mbus_selected_row.Cells[MODBUS_COL_MIN_VALUE].Tag = string.Format("0x{0:X}", intMin);
			mbus_selected_row.Cells[MODBUS_COL_MAX_VALUE].Tag = string.Format("0x{0:X}", intMax);
			
			mbus_selected_row.Selected = true;

			// Locks the write box for read-only parameters; a double-click on it with the engineer
			// password can still switch the row to write.
			SetCheckColumnState(mbus_selected_row, MODBUS_COL_WRITE_CHK, read_only);

			// The repeat progress bar is reset and sized to the new row count.
			prgRepeater.Value = 0;
			prgRepeater.Maximum = dgvMobusTalk.Rows.Count;

			// New rows added based on current state.
			ManageEnableStateOfAllButtons();
		}

        /// <summary>
        /// Packs the ASCII bytes big-endian, the last byte lowest, so "AB" gives 0x4142. Only eight
        /// bytes fit: for longer text C# masks the shift count to six bits, so earlier bytes wrap
        /// onto the low end. Non-ASCII characters are encoded as '?'.
        /// </summary>
        private Int64 StringToInt64(string str)
        {
            Int64 retval = 0;
            byte[] bytes = Encoding.ASCII.GetBytes(str);

            int shiftBits = 0;
            for (int i = bytes.Length - 1; i > -1; i--)
            {
                retval += (Int64)bytes[i] << shiftBits;
                shiftBits += 8;
            }

            return retval;
        }

        private void DetermineMinMax(Dictionary<string, ParamDetailRow> ParamDetails, ref Int64 intMin, ref Int64 intMax, ref string strMin, ref string strMax)
        {
            // Date, Time, Motor State and the default case set text only, so their integer limits
            // stay at 0 and Int64.MaxValue.
            intMin = 0;
            intMax = Int64.MaxValue;

            // ParamDetails must hold COL_NAME; GetSkinnyParameterList adds it when the device has
            // no details.
            switch (ParamDetails[COL_NAME].Description)
            {
                case "Date":
                    strMin = "12/12/2012";
                    strMax = "12/12/2112";
                    break;
                case "Time":
                    strMin = "0:0:0";
                    strMax = "23:59:59";
                    break;
                case "Serial No":
                    strMin = "A000000";
                    strMax = "Z999999";

                    // The leading space makes eight bytes, filling the Int64: " A000000" packs to
                    // 0x2041303030303030.
                    intMin = StringToInt64(" "+strMin);
                    intMax = StringToInt64(" "+strMax);
                    break;

                // Limit these parameters to 0-4000.
                case "Irms":
                case "I rms":
                case "Limit Amps":
                case "I Low Amps":
                case "I1 rms":
                case "I2 rms":
                case "I3 rms":
                case "Motor Amps":
                case "Shear Amps":
                case "Ovld Amps":
                    strMin = "0.0";
                    strMax = "4000.0";
                    intMin = 0;
                    // Each integer bound is its text bound times 1000.
                    intMax = 4000000;
                    break;

                case "Motor State":
                    strMin = "UP";
                    strMax = "INIT";
                    break;

                default:

                    // Throws KeyNotFoundException if "Min" or "Max" is missing. A "1000" divisor
                    // adds ".0" to both, so "5" becomes "5.0"; a missing Divisor entry is ignored.
                    strMin = ParamDetails["Min"].Description;
                    strMax = ParamDetails["Max"].Description;

                    try
                    {
                        if (ParamDetails["Divisor"].Description == "1000")
                        {
                            strMin += ".0";
                            strMax += ".0";
                        }
                    }
                    catch { }
                    break;
            }
        }

		private void btnAddPNUToTalkList_Click(object sender, EventArgs e)
        {
            // Device wasn't recognised no one can issue a connect
            if (connectedParamsDevice == DeviceType.DeviceNone) return;

            foreach (object o in lstPNUsToChoose.SelectedItems)
            {
                // Reverses the chooser format: "00042 : Speed ..." gives PNU 42 and the name
                // "Speed", while a special "00000 : Delay ms" gives PNU 0, which PNUToTable turns
                // into a command row.
                uint pnu = uint.Parse(o.ToString().Split(':')[0].Trim());
                string cmdname = o.ToString().Split(':')[1].Trim();

                PNUToTable(pnu, cmdname);
            }
        }

        /// <summary>
        /// Posts a write request to the modbus device for the PNU on the given table row.
        /// </summary>
        private void PostModbusRow(DataGridViewRow row)
		{
            List<short> d = new List<short>();

            // Only a value containing an 'x' is sent; anything else does nothing.
            string strValue = row.Cells[MODBUS_COL_HEX_VALUE].Value.ToString();

            if (strValue.Contains('x'))
            {
                ModbusRowFlash(row, true, Color.Empty);

                // Hex digits after the 'x' are taken four at a time, one signed 16-bit register
                // each. "0x0012abcd" sends 0x0012 and 0xabcd, the latter as -21555. Trailing
                // digits short of four are dropped.
                strValue = strValue.Split('x')[1];
                for (int idx = 0; idx < strValue.Length / 4; idx++) 
                {
                    d.Add(Convert.ToInt16(strValue.Substring(idx * 4, 4), 16));
                }

                try
                {
                    // The PNU cell gives the start register. The catch keeps a failed write from
                    // skipping the closing ModbusRowFlash call.
                    mbclient.SetHoldingRegistersArr16(int.Parse(row.Cells[MODBUS_COL_PNU].Value.ToString()), d);
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message + "\nPNU(" + row.Cells[MODBUS_COL_PNU].Value.ToString() + "," + row.Cells[MODBUS_COL_NAME].Value.ToString() + ")" + "\nThe PNU maybe readonly or comms settings are wrong", "Modbus Write Transaction", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }

                ModbusRowFlash(row, false, Color.Empty);
            }
        }
        #endregion

        #region Test mode

        /// <summary>
        /// Limits the check row.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="failMessage">The fail message.</param>
        /// <param name="state_colour">Colour of the fc.</param>
        /// <returns>true if passed</returns>
        private bool LimitCheckRow(DataGridViewRow row, string failMessage, ref Color state_colour)
        {
            // Test mode off gives true and White. A value within the inclusive limits gives
            // "Pass", Green and true. An out-of-range value writes failMessage and turns Red only
            // for "Fail", so "Waiting" keeps Bisque. Anything that can't be parsed, such as
            // "error" or a missing Tag, gives "Can't Compare" and Orange.
            state_colour = Color.White;
            bool passed = false;

            if (!chkTestMode.Checked) return true;

            state_colour = Color.Bisque;
            DataGridViewCell testAccumulator = row.Cells[MODBUS_COL_RESULT_REPORT];

            try
            {
                // The hex cell's digits after the 'x' are read as one Int64, so eight bytes with
                // the top bit set come out negative.
                Int64 value = Convert.ToInt64(row.Cells[MODBUS_COL_HEX_VALUE].Value.ToString().Split('x')[1], 16);
                string checkStr = row.Cells[MODBUS_COL_MIN_VALUE].Tag.ToString();

                Int64 minima = 0;
                Int64 maxima = Int64.MaxValue;

                // Convert.ToInt64 with base 16 accepts the "0x" prefix; Tags without it are read
                // as decimal.
                if (row.Cells[MODBUS_COL_MIN_VALUE].Tag.ToString().Contains("0x"))
                    minima = Convert.ToInt64(row.Cells[MODBUS_COL_MIN_VALUE].Tag.ToString(), 16);
                else
                    minima = Convert.ToInt64(row.Cells[MODBUS_COL_MIN_VALUE].Tag.ToString());

                if (row.Cells[MODBUS_COL_MAX_VALUE].Tag.ToString().Contains("0x"))
                    maxima = Convert.ToInt64(row.Cells[MODBUS_COL_MAX_VALUE].Tag.ToString(), 16);
                else
                    maxima = Convert.ToInt64(row.Cells[MODBUS_COL_MAX_VALUE].Tag.ToString());

                // With min "0x0" and max "0x3D0900", a read of "0x0fa0", which is 4000, passes.
                if (value <= maxima && value >= minima)
                {
                    testAccumulator.Value = "Pass";
                    state_colour = Color.Green;
                    passed = true;
                }
                else
                {
                    testAccumulator.Value = failMessage;
                    if (failMessage == "Fail")
                        state_colour = Color.Red;
                }

            }
            catch
            {
                testAccumulator.Value = "Can't Compare";
                state_colour = Color.Orange;
            }

            return passed;
        }
        #endregion

        #region User Events

        /// <summary>
        /// Refreshes the modbus row.
        /// </summary>
        private void RefreshModbusRow(DataGridViewRow row)
        {
            List<byte> d = new List<byte>();
            string strValue = "0x";
            Color state_colour = Color.White;
            int pnu;
            ParameterDescriptor pd;

            ParameterInformation pinfo = null;

            // The row is flashed Bisque during the read; the final colour comes from
            // LimitCheckRow.
            ModbusRowFlash(row, true, Color.Bisque);
            try
            {
                pnu = int.Parse(row.Cells[MODBUS_COL_PNU].Value.ToString());
                // Same info centre choice as elsewhere, with any unlisted device falling back to
                // SGYInfoCentre.
                switch (connectedParamsDevice)
                {
                    case DeviceType.DeviceAgility:
                        pd = AGYInfoCentre.LookUpElement(pnu);
                        pinfo = AGYInfoCentre;
                        break;
                    case DeviceType.DeviceSynergy:
                        pd = SGYInfoCentre.LookUpElement(pnu);
                        pinfo = SGYInfoCentre;
                        break;
                    case DeviceType.DeviceSynergyPlus:
                        pd = SGPInfoCentre.LookUpElement(pnu);
                        pinfo = SGPInfoCentre;
                        break;
                    default:
                        pd = SGYInfoCentre.LookUpElement(pnu);
                        pinfo = SGYInfoCentre;
                        break;
                }

                Stopwatch sw = null;
                bool timeToCheckEnabled = ColumnCellChecked(row, MODBUS_COL_TIME_TO_CHK);
                int msTimeOut = 0;

                if (timeToCheckEnabled)
                {
                    sw = new Stopwatch();

                    sw.Start();
                    // The time-out is the first space-separated token of its cell: "250 ms" gives
                    // 250, and the initial "0 ms" gives 0, which ends the loop after one read.
                    msTimeOut = int.Parse(row.Cells[MODBUS_COL_TIME_TO_TIME_OUT].Value.ToString().Split(new char[] { ' ' })[0]);
                }

                int cnt = 0;
                // Always reads once. It reads again only while the time-to box is ticked, test
                // mode is on and the time-out hasn't passed, and it stops early when the row's
                // test box is ticked and the limit check passes.
                do
                {
                    // Reads pd.ByteCount bytes from the PNU's registers and writes each as two
                    // lowercase hex digits, so bytes 01 and A0 give "0x01a0".
                    d = mbclient.GetHoldingRegisterByteList(int.Parse(row.Cells[MODBUS_COL_PNU].Value.ToString()), pd.ByteCount);
                    strValue = "0x";
                    foreach (byte b in d)
                        strValue += String.Format("{0:x02}", b);

                    row.Cells[MODBUS_COL_HEX_VALUE].Value = strValue;

                    // Convert to something readable
                    ParameterItem pItem = new ParameterItem(pnu, "", connectedParamsDevice, pd.DataType, strValue, strValue, "", ref pinfo, "", "");

                    row.Cells[MODBUS_COL_DECODE_VALUE].Value = pItem.Value;

                    cnt++;
                    if (chkTestMode.Checked && ColumnCellChecked(row, MODBUS_COL_TEST_CHK))
                    {
                        if (timeToCheckEnabled)
                        {
                            // After three reads in 120 ms the cell shows "120 ms <n=3>".
                            row.Cells[MODBUS_COL_TIME_TO_TIME_TAKEN].Value = sw.ElapsedMilliseconds.ToString() + " ms";

                            if (cnt > 1)
                                row.Cells[MODBUS_COL_TIME_TO_TIME_TAKEN].Value += " <n=" + cnt.ToString() + ">";
                        }

                        // Passing "Waiting" keeps an out-of-range value from turning red while
                        // polling continues.
                        if (LimitCheckRow(row, "Waiting", ref state_colour))
                        {
                            break;
                        }
                    }
                }
                while (timeToCheckEnabled && msTimeOut > sw.ElapsedMilliseconds && chkTestMode.Checked);
            }
            catch
            {
                row.Cells[MODBUS_COL_HEX_VALUE].Value = "error";
                ModbusRowFlash(row, false, state_colour);
                return;
            }
            // The final check uses "Fail" and depends only on test mode being on, not on the row's
            // test box.
            LimitCheckRow(row, "Fail", ref state_colour);

            ModbusRowFlash(row, false, state_colour);
        }
        #endregion

        #region Test mode support

        /// <summary>
        /// Shows the cell enabled.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="celIndex">Index of the cel.</param>
        /// <param name="enabled">if set to <c>true</c> [enabled].</param>
        private void ShowCellEnabled(DataGridViewRow row, int celIndex, bool enabled)
        {
            DataGridViewCell celToManage = row.Cells[celIndex];

            // Disabled cells get grey text on grey, which hides their value.
            celToManage.Style.BackColor = (enabled) ? row.DefaultCellStyle.BackColor : Color.DarkGray;
            celToManage.Style.ForeColor = (enabled) ? row.DefaultCellStyle.ForeColor : Color.DarkGray;

            // Check-box cells are recognised by their column's cell type name; when disabled they
            // become read-only and flat.
            if (celToManage.OwningColumn.CellType.Name.Contains("CheckBox"))
            {
                DataGridViewCheckBoxCell celCheckedToManage = celToManage as DataGridViewCheckBoxCell;
                celCheckedToManage.ReadOnly = !enabled;

                celCheckedToManage.FlatStyle = (enabled) ? FlatStyle.Standard : FlatStyle.Flat;
                celCheckedToManage.Style.ForeColor = (enabled) ? row.DefaultCellStyle.ForeColor : Color.DarkGray;
            }
            else
            {
                // Any other cell is emptied on every call, enabled or not, unless it holds exactly
                // "CMD".
                if (celToManage.Value == null || celToManage.Value.ToString() != "CMD")
                    celToManage.Value = "";
            }
        }

        /// <summary>
        /// Double click on a cell of the command table - edits limits, values, time outs or unlocks writing of a read only parameter.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewCellEventArgs"/> instance containing the event data.</param>
        private void dgvMobusTalk_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgvTable = (DataGridView)sender;
            // Header clicks (row -1) are ignored, and command rows accept double-clicks only on
            // the decode value.
            if (e.RowIndex < 0)
                return;
            DataGridViewRow row = dgvTable.Rows[e.RowIndex];

            if (row.Cells[MODBUS_COL_PNU].Value.ToString() == "CMD" && e.ColumnIndex != MODBUS_COL_DECODE_VALUE)
                return;
            switch (e.ColumnIndex)
            {
                case MODBUS_COL_MIN_VALUE:
                case MODBUS_COL_MAX_VALUE:
                    // Limits are editable only in read mode, where the row's reads are
                    // limit-checked.
                    if (ColumnCellChecked(row, MODBUS_COL_READ_CHK))
                        EditCell(row, e.ColumnIndex);
                    break;

                // Double click on the value - edit it.
                case MODBUS_COL_DECODE_VALUE:
                    if (ColumnCellChecked(row, MODBUS_COL_WRITE_CHK) || row.Cells[MODBUS_COL_PNU].Value.ToString() == "CMD")
                        EditCell(row, e.ColumnIndex);
                    break;

                // Toggle read only for this parameter following a password.
                case MODBUS_COL_WRITE_CHK:
                    DataGridViewCheckBoxCell writer = row.Cells[MODBUS_COL_WRITE_CHK] as DataGridViewCheckBoxCell;
                    // The password is asked for only when the write box is locked and unticked,
                    // and passing it switches the row to write. ToggleReadWrite leaves the lock
                    // on, so CellContentClick's read/write toggle still skips this row.
                    if (writer.ReadOnly)
                    {
                        if (Convert.ToInt16(writer.Value) == Convert.ToInt16(writer.FalseValue))
                        {
                            pswdBox pswdEnabler = new pswdBox("This is a read only parameter\nEnter Engineer Password to Proceed?");
                            pswdEnabler.StartPosition = FormStartPosition.CenterParent;
                            pswdEnabler.ShowDialog();
                            if (pswdEnabler.Passed)
                            {
                                ToggleReadWrite(row);
                            }
                            // A form shown with ShowDialog isn't disposed when it closes, so it is
                            // disposed here.
                            pswdEnabler.Dispose();
                            pswdEnabler = null;
                        }
                    }
                    break;

                case MODBUS_COL_TIME_TO_TIME_OUT:
                    if (ColumnCellChecked(row, MODBUS_COL_TIME_TO_CHK))
                    {
                        // The time-out range is 0 to int.MaxValue. The committed text replaces the
                        // whole cell, and RefreshModbusRow reads only its first space-separated
                        // token.
                        frmEditParamValue fep = new frmEditParamValue("Time Out", row.Cells[MODBUS_COL_TIME_TO_TIME_OUT].Value.ToString(), "0", int.MaxValue.ToString());
                        fep.StartPosition = FormStartPosition.Manual;
                        // Centre of the grid in form client coordinates, turned into screen
                        // coordinates because a Manual start position expects them.
                        Point pt = new Point(dgvMobusTalk.Left + dgvMobusTalk.Width/2 - fep.Width/2, dgvMobusTalk.Top + dgvMobusTalk.Height/2 - fep.Height/2);
                        Point scrPos = PointToScreen(pt);
                        fep.Location = scrPos;

                        fep.ShowDialog();
                        if (fep.ValueCommitted)
                        {
                            row.Cells[MODBUS_COL_TIME_TO_TIME_OUT].Value = fep.Value;
                        }
                        fep.Dispose();
                    }
                    break;
            }
        }

        /// <summary>
        /// Toggles read/write for the row given.
        /// </summary>
        /// <param name="row">The row.</param>
        private void ToggleReadWrite(DataGridViewRow row)
        {
            DataGridViewCheckBoxCell readCell = row.Cells[MODBUS_COL_READ_CHK] as DataGridViewCheckBoxCell;
            DataGridViewButtonCell buttonCell = row.Cells[MODBUS_COL_ACTION_BTN] as DataGridViewButtonCell;
            bool is_checked = ColumnCellChecked(row, MODBUS_COL_READ_CHK);
            DataGridViewCheckBoxCell writeCell = row.Cells[MODBUS_COL_WRITE_CHK] as DataGridViewCheckBoxCell;

            // Read numbers are changed in accordance with the state of things.
            if (is_checked)
            {
                readCell.Value = readCell.FalseValue;
                writeCell.Value = writeCell.TrueValue;
                buttonCell.Value = "Set";

                ShowCellEnabled(row, MODBUS_COL_TEST_CHK, false);
            }
            else
            {
                readCell.Value = readCell.TrueValue;
                writeCell.Value = writeCell.FalseValue;
                buttonCell.Value = "Get";

                ShowCellEnabled(row, MODBUS_COL_TEST_CHK, true);
            }

            // Restyles the limit and timing cells for the test box's current state.
            ColorTestCells(row);
        }

        /// <summary>
        /// Handles the CellContentClick event of the dgvMobusTalk control.
        /// Triggers the get/set of the row, toggles read/write, graph and test mode cells.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewCellEventArgs"/> instance containing the event data.</param>
        private void dgvMobusTalk_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgvTable = (DataGridView)sender;
            ASCIIEncoding asciiEncoding = new ASCIIEncoding();
            if (e.RowIndex == -1)
                return;

            DataGridViewRow row = dgvTable.Rows[e.RowIndex];

            if (row.Cells[MODBUS_COL_PNU].Value.ToString() == "CMD")
                return;

            switch (e.ColumnIndex)
            {
                case MODBUS_COL_ACTION_BTN:
                    try
                    {
                        // CommandInstruction handles the row first. Only when it returns false
                        // does the button write the hex value (write mode) or read the register
                        // (otherwise); errors from either end in a message box.
                        if (CommandInstruction(row) == false)
                        {
                            if (ColumnCellChecked(row, MODBUS_COL_WRITE_CHK))
                                PostModbusRow(row);
                            else
                                RefreshModbusRow(row);
                        }
                    }
                    catch (Exception exp)
                    {
                        MessageBox.Show(exp.Message, "Modbus Transaction", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    break;

                case MODBUS_COL_ACTIVE_CHK:

                    DataGridViewCheckBoxCell chkCell =
                        row.Cells[MODBUS_COL_ACTIVE_CHK] as DataGridViewCheckBoxCell;

                    if (chkCell.Value == chkCell.TrueValue)
                        chkCell.Value = chkCell.FalseValue;
                    else
                        chkCell.Value = chkCell.TrueValue;
                    break;

                // Checks on the read or write cell toggle the whole thing read <=> write.
                case MODBUS_COL_READ_CHK:
                case MODBUS_COL_WRITE_CHK:
                    DataGridViewCheckBoxCell chkCell1 =
                        row.Cells[MODBUS_COL_WRITE_CHK] as DataGridViewCheckBoxCell;

                    // A click on either box switches the whole row between read and write, unless
                    // the write box is locked for a read-only parameter. The buttons are
                    // recomputed in both cases.
                    if (!chkCell1.ReadOnly)
                    {
                        ToggleReadWrite(row);
                    }

                    ManageEnableStateOfAllButtons();

                    break;

                case MODBUS_COL_GRAPH_CHK:
                    // GraphXData is created on first use and keyed by row name. A row whose graph
                    // box reads as checked is removed from it; otherwise the row is added, and Add
                    // throws if the name is already there.
                    if (GraphXData == null)
                        GraphXData = new Dictionary<string, DataGridViewCell>();

                    if (ColumnCellChecked(row, MODBUS_COL_GRAPH_CHK))
                        GraphXData.Remove(row.Cells[MODBUS_COL_NAME].Value.ToString());
                    else
                        GraphXData.Add(row.Cells[MODBUS_COL_NAME].Value.ToString(), row.Cells[MODBUS_COL_DECODE_VALUE]);
                    break;

                // Play with the colours in the test row for easier viewing. The user view part
                case MODBUS_COL_TEST_CHK:
                    ColorTestCells(row);
                    break;
            }

        }

        /// <summary>
        /// Determines whether [is column cell checked] [the specified row].
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="cellidx">The cellidx.</param>
        /// <returns>
        ///   <c>true</c> if [is column cell checked] [the specified row]; otherwise, <c>false</c>.
        /// </returns>
        private bool ColumnCellChecked(DataGridViewRow row, int cellidx)
        {
            DataGridViewCheckBoxCell chkCell =
                row.Cells[cellidx] as DataGridViewCheckBoxCell;

            // The values are compared as numbers, so 1 and true both match a TrueValue of 1 or
            // true, and a null value counts as 0. cellidx must be a check-box cell.
            return Convert.ToInt16(chkCell.Value) == Convert.ToInt16(chkCell.TrueValue);
        }

        /// <summary>
        /// Colors the test cells.
        /// </summary>
        /// <param name="row">The row.</param>
        private void ColorTestCells(DataGridViewRow row)
        {
            // A ticked test box shows the limit, result and time-to cells disabled, and an
            // unticked one shows them enabled. Either way ShowCellEnabled empties any text cells
            // among them but leaves their Tags.
            bool view = ColumnCellChecked(row, MODBUS_COL_TEST_CHK);

            ShowCellEnabled(row, MODBUS_COL_MIN_VALUE, !view);
            ShowCellEnabled(row, MODBUS_COL_MAX_VALUE, !view);
            ShowCellEnabled(row, MODBUS_COL_RESULT_REPORT, !view);

            ShowCellEnabled(row, MODBUS_COL_TIME_TO_CHK, !view);
            ShowCellEnabled(row, MODBUS_COL_TIME_TO_TIME_OUT, !view);
            ShowCellEnabled(row, MODBUS_COL_TIME_TO_TIME_TAKEN, !view);
        }

        /// <summary>
        /// Handles the SelectionChanged event of the dgvMobusTalk control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void dgvMobusTalk_SelectionChanged(object sender, EventArgs e)
        {
            // The row buttons follow whether any cell is selected, which
            // btnRemovePNUFromList_Click depends on when it reads SelectedCells[0].
            bool display = dgvMobusTalk.GetCellCount(DataGridViewElementStates.Selected) > 0;
            btnRemovePNUFromList.Enabled = display;

            btnItemUp.Enabled = display;
            btnItemDown.Enabled = display;
            btnDuplicateRow.Enabled = display;
        }

        /// <summary>
        /// Handles the Click event of the btnRemovePNUFromList control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnRemovePNUFromList_Click(object sender, EventArgs e)
        {
            // Prevent the 'Description' row removal
            int row = dgvMobusTalk.SelectedCells[0].OwningRow.Index;
            // Only the first selected cell's row is removed, and the first grid row never is.
            if (row == 0)
                return;

            // Recomputed because the removed row may have been the last one in read or write mode.
            dgvMobusTalk.Rows.Remove(dgvMobusTalk.SelectedCells[0].OwningRow);
            ManageEnableStateOfAllButtons();
        }

        /// <summary>
        /// Gets the skinny parameter list.
        /// </summary>
        /// <param name="pnu">The pnu.</param>
        /// <returns></returns>
        private Dictionary<string, ParamDetailRow> GetSkinnyParameterList(uint pnu)
        {
            // The device choice matches PutRawValueIntoTag, with DeviceNone and other values using
            // SGYInfoCentre.
            Dictionary<string, ParamDetailRow> ParamDetails = null;
            switch (connectedParamsDevice)
            {
                case DeviceType.DeviceAgility:
                    ParamDetails = AGYInfoCentre.LookUpToList(pnu);
                    break;
                case DeviceType.DeviceSynergyPlus:
                    ParamDetails = SGPInfoCentre.LookUpToList(pnu);
                    break;
                case DeviceType.DeviceSynergy:
                default:
                    ParamDetails = SGYInfoCentre.LookUpToList(pnu);
                    break;
            }

            // With no details, a minimal set holding COL_MODBUS and COL_NAME is made from
            // mbus_selected_row, which must therefore be set. This gives DetermineMinMax the
            // COL_NAME key it looks up.
            if (ParamDetails == null || ParamDetails.Count == 0)
            {
                if (ParamDetails == null) 
                    ParamDetails = new Dictionary<string, ParamDetailRow>();

                ParamDetails.Add(COL_MODBUS, new ParamDetailRow(COL_MODBUS, mbus_selected_row.Cells[MODBUS_COL_PNU].Value.ToString()));
                ParamDetails.Add(COL_NAME, new ParamDetailRow(COL_NAME, mbus_selected_row.Cells[MODBUS_COL_NAME].Value.ToString()));            
            }

            return ParamDetails;
        }

        /// <summary>
        /// Encodes the cell value of the row into its raw form and stores it in the row.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="cellIdx">The cell index.</param>
        private void PutRawValueIntoTag(DataGridViewRow row, int cellIdx)
        {
            Dictionary<string, ParamDetailRow> ParamDetails = null;
            uint pnu;
            // A "CMD" PNU fails to parse, which leaves the details null and pnu 0, and the
            // overload then does nothing.
            if (uint.TryParse(row.Cells[MODBUS_COL_PNU].Value.ToString(), out pnu))
            {
                ParamDetails = GetSkinnyParameterList(pnu);
            }

            PutRawValueIntoTag(ParamDetails, pnu, row, cellIdx);
        }

        /// <summary>
        /// Encodes the cell value of the row into its raw form and stores it in the row.
        /// </summary>
        /// <param name="ParamDetails">The param details.</param>
        /// <param name="pnu">The pnu.</param>
        /// <param name="row">The row.</param>
        /// <param name="cellIdx">The cell index.</param>
        private void PutRawValueIntoTag(Dictionary<string, ParamDetailRow> ParamDetails, uint pnu, DataGridViewRow row, int cellIdx)
        {
            // Nothing happens without details. The encoded text has the encoder's spaces removed
            // and gets a "0x" prefix.
            if (ParamDetails != null)
            {
                ParameterDescriptor pd;
                ParameterInformation pinfo = null;

                switch (connectedParamsDevice)
                {
                    case DeviceType.DeviceAgility:
                        pd = AGYInfoCentre.LookUpElement((int)pnu);
                        pinfo = AGYInfoCentre;
                        break;
                    case DeviceType.DeviceSynergyPlus:
                        pd = SGPInfoCentre.LookUpElement((int)pnu);
                        pinfo = SGPInfoCentre;
                        break;
                    case DeviceType.DeviceSynergy:
                    default:
                        pd = SGYInfoCentre.LookUpElement((int)pnu);
                        pinfo = SGYInfoCentre;
                        break;
                }

                ParameterItem pItem = new ParameterItem((int)pnu, "", connectedParamsDevice, pd.DataType, "", ref pinfo);

                // Convert to raw for the send command here for user viability
                // Set the tag value to the raw entry
                string encodedValue = "0x" + Helper.ValueEncode(pd.DataType, row.Cells[cellIdx].Value.ToString(), pItem).Replace(" ", string.Empty);

                // An edited decode value goes to the hex cell that PostModbusRow sends; an edited
                // min or max goes to the cell's Tag that LimitCheckRow compares.
                if (cellIdx == MODBUS_COL_DECODE_VALUE)
                    row.Cells[MODBUS_COL_HEX_VALUE].Value = encodedValue;
                else
                    row.Cells[cellIdx].Tag = encodedValue;
            }
        }

        private void EditCell(DataGridViewRow row, int cellIdx)
        {
            Dictionary<string, ParamDetailRow> ParamDetails = null;
            
            uint pnu;
            // Command rows leave ParamDetails null and pnu 0, so the editor gets no details and no
            // raw value is stored.
            if (uint.TryParse(row.Cells[MODBUS_COL_PNU].Value.ToString(), out pnu))
            {
                ParamDetails = GetSkinnyParameterList(pnu);
            }

            string s = row.Cells[cellIdx].Value.ToString();
            string name = row.Cells[MODBUS_COL_NAME].Value.ToString();
            // Free text applies to user prompt rows, dot-suffixed duplicates included.
            bool freeText = (name.Contains(cnstUserPrompt));

            frmEditParamValue fep = new frmEditParamValue(name, s, ParamDetails, true, freeText);
            fep.StartPosition = FormStartPosition.Manual;

            // locate it to the middle of the tab control page
            Point pt = new Point(dgvMobusTalk.Left + dgvMobusTalk.Width / 2 - fep.Width / 2, dgvMobusTalk.Top + dgvMobusTalk.Height / 2 - fep.Height / 2);
            Point scrPos = PointToScreen(pt);

            fep.Location = scrPos;
            fep.ShowDialog();
            if (fep.ValueCommitted)
            {
                row.Cells[cellIdx].Value = fep.Value;
                PutRawValueIntoTag(ParamDetails, pnu, row, cellIdx);
            }
            fep.Dispose();
        }
        #endregion

        #region Menu List - expand the pnu filter list
        /// <summary>
        /// Anchored at both ends, so "sp*d" becomes "^sp.*d$" and the whole text has to match.
        /// </summary>
        private static string WildCardToRegular(string value)
        {
            // Escape the value, then turn the wildcards ? and * into their regular expression forms.
            return "^" + Regex.Escape(value).Replace("\\?", ".").Replace("\\*", ".*") + "$";
        }

        /// <summary>
        /// Adds the specials to function chooser.
        /// </summary>
        private void AddSpecialsToFunctionChooser()
        {
            // These lines use PNU 00000, which btnAddPNUToTalkList_Click passes on as a command
            // row.
            if (chkTestMode.Checked)
            {
                lstPNUsToChoose.Items.Add("00000 : Delay ms");
                lstPNUsToChoose.Items.Add("00000 : User Prompt");
                lstPNUsToChoose.Items.Add("00000 : Wait 'till On");
                lstPNUsToChoose.Items.Add("00000 : Wait 'till Off");
            }
        }

        /// <summary>
        /// Handles the TextChanged event of the txtListFilter control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void txtListFilter_TextChanged(object sender, EventArgs e)
        {
            if (PNUChooser == null)
                return;

            // An empty chooser leaves the list untouched.
            if (PNUChooser.Count > 0)
            {
                lstPNUsToChoose.Items.Clear();
                foreach (string s in PNUChooser)
                {
                    // Field 1 keeps its surrounding spaces and padding, as in " speed        ", so
                    // the filter "speed" fails the anchored pattern while "*speed*" matches, and
                    // the final substring test still catches plain text. "000*" matches the PNU
                    // field "00042 ".
                    string pnu = s.Split(':')[0];
                    string cmdname = s.Split(':')[1];

                    if (Regex.IsMatch(cmdname.ToLower(), WildCardToRegular(txtListFilter.Text.ToLower())))
                    {
                        lstPNUsToChoose.Items.Add(s);
                    }
                    else if (Regex.IsMatch(pnu.ToLower(), WildCardToRegular(txtListFilter.Text.ToLower())))
                    {
                        lstPNUsToChoose.Items.Add(s);
                    }
                    else if (s.ToLower().Contains(txtListFilter.Text.ToLower()))
                    {
                        lstPNUsToChoose.Items.Add(s);
                    }
                } // iterate over PNU chooser

                AddSpecialsToFunctionChooser();
            } // if there are some PNUs in the chooser.
        }
        #endregion
    }
}
