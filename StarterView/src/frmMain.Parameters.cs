/*
 * Turns parameter text held in rtbRaw into ParameterItem rows in dgvParams, either replacing the
 * current set or attaching a second file's values for comparison, and EncodeParams turns the items
 * back into text in the matching layout. After each load or filter change, DoFilters decides row
 * visibility from the radio buttons and check boxes through SetRowVisible, while
 * dgvParams_CellFormatting keeps tooltips and ColourRow's colours current. Entering a row fills
 * the detail grid and ValueEditor via ShowParameterDetail, and a committed edit is written back to
 * the row and enables saving. Text search marks matches with a cyan row colour, which the Up and
 * Down buttons read back through PositionForSearchIndex. The open dialogs remember folders in the
 * registry and copy example files into a documents folder when the program version changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace StarterView
{
    public partial class frmMain : Form
    {
        #region Members
        /// <summary>
        /// Written by EncodeParams each time a DeviceSynergy item starts a new group of 64 Modbus
        /// numbers, so after encoding it holds the Modbus number of the last group's first item; it
        /// starts at 0.
        /// </summary>
        private int last_pnu = 0;

        #endregion
        #region EventHandlers
        /// <summary>
        /// Parses the lines already in rtbRaw, not the file itself; fileName only feeds the window
        /// title, tab tag, compare-column tooltip and the FirstParameterFile and
        /// SecondParameterFile fields. With forceCompare the user is not asked; otherwise the
        /// options popup appears only when a set is already loaded, so a first load always
        /// replaces.
        /// </summary>
        private void DecodeParams(string fileName, bool forceCompare)
        {
            // Empty defaults line handed to LineItem by reference when a value line has no
            // Defaults partner.
            string dummy = "";
            Languages TransLator = null;
            ParameterInformation InfoCentre = null;

            frmParameterLoadOptions.selected_option SelectedOption =
                frmParameterLoadOptions.selected_option.replace;
            // Collects the second file's items keyed by Modbus number; the first item seen for a
            // number wins and later duplicates are dropped.
            Dictionary<int, ParameterItem> CompareSet =
                new Dictionary<int, ParameterItem>();

            if (forceCompare)
                SelectedOption = frmParameterLoadOptions.selected_option.compare;
            else if (ParameterItems != null)
            {
                frmParameterLoadOptions popup = new frmParameterLoadOptions();
                popup.ShowDialog();
                SelectedOption = popup.SelectedOption;
                popup.Close();
                popup.Dispose();
            }

            // A cancelled popup returns before any form state changes.
            if (SelectedOption == frmParameterLoadOptions.selected_option.cancelled)
                return;
            // In compare mode the loaded file becomes the second file and the current
            // ParameterItems stay in place; any other choice makes it the first file and clears
            // the second.
            CompareMode = (SelectedOption == frmParameterLoadOptions.selected_option.compare);
            if (CompareMode)
            {
                SecondParameterFile = fileName;
            }
            else
            {
                FirstParameterFile = fileName;
                SecondParameterFile = "";
            }
            // The unmatched-values filter box only shows in compare mode, and DoFilters ignores it
            // while it is hidden.
            chkShowUnmatchedValues.Visible = CompareMode;
            // Only replace resets the title, tab tag and item list; ConcateDevice below appends
            // the device to whatever those already hold.
            if (SelectedOption == frmParameterLoadOptions.selected_option.replace)
            {
                tabParams.Tag = "[" + Path.GetFileName(fileName) + "]";
                Text = FormHeader + " " + fileName;
                ParameterItems = new List<ParameterItem>();
            }
            // Counts down the header lines to skip. The first line decides the device: a line
            // containing AGY sets the count to 1, so only that top line is skipped; otherwise the
            // count stays 3 and three lines are skipped, matching the three-line header
            // EncodeParams writes ahead of DeviceSynergy data.
            int i = 3; //lines to ignore
            string sDefaultsLine = "";
            LineItem theseItems = null;
            foreach (string ThisFullLine in rtbRaw.Lines)
            {
                // True only for the first line, since the count is decremented below on every line
                // and never returns to 3.
                if (i == 3)
                {
                    if (ThisFullLine.Contains("AGY"))
                    {
                        // A compare file must be of the device type already loaded; on a mismatch
                        // the method reports it and returns before the grid is rebound.
                        if (CompareMode && ParamsDevice != DeviceType.DeviceAgility)
                        {
                            ErrorOverloadMismatch();
                            return;
                        }

                        // Kept so EncodeParams can write the same first line back out for
                        // DeviceAgility.
                        param_top_line = ThisFullLine;
                        ParamsDevice = DeviceType.DeviceAgility;
                        LoadAgilityParams();
                        i = 1;  //dont ignore lines
                        // Split(',')[1] needs at least one comma in the top line; the second
                        // comma-separated field is shown as the software version and in the
                        // tooltip.
                        lblParameterSoftwareVersion.Text = "Software Version : " + ThisFullLine.Split(',')[1];
                        tt.SetToolTip(lblParameterSoftwareVersion, "USB " + ThisFullLine.Split(',')[1]);
                        TransLator = AGYTranslater;
                        InfoCentre = AGYInfoCentre;
                    }
                    // Any first line without AGY is treated as DeviceSynergy, and that line then
                    // counts as the first of the three skipped header lines.
                    if (TransLator == null)
                    {
                        if (CompareMode && ParamsDevice != DeviceType.DeviceSynergy)
                        {
                            ErrorOverloadMismatch();
                            return;
                        }
                        ParamsDevice = DeviceType.DeviceSynergy;
                        LoadSynergyParams();
                        TransLator = SGYTranslater;
                        InfoCentre = SGYInfoCentre;
                    }

                    //let UI know there is params
                    tabParams.Tag = ConcateDevice(tabParams.Tag.ToString(), ParamsDevice);
                    Text = (ConcateDevice(Text, ParamsDevice));

                    TransLator.OriginalLanguageID = -1;
                    //hide the data grid until the params are built
                    Cursor.Current = Cursors.WaitCursor;
                    // The grid is hidden and the wait cursor set while items are built; both are
                    // restored after rebinding at the end. Refreshing lblLoading paints it now,
                    // before the loop below keeps the UI thread busy.
                    dgvParams.Visible = false;
                    lblLoading.Refresh();
                }


                // Post-decrement: the test uses the count before it drops, so a line is processed
                // only once the count has reached 0; starting from 3 the fourth line is the first
                // processed, starting from 1 the second.
                if (i-- <= 0)
                {
                    // Lines are paired: a pending value line waits in sDefaultsLine until the next
                    // line shows whether it has a Defaults partner.
                    if (sDefaultsLine == "")
                        sDefaultsLine = ThisFullLine;
                    else
                    {
                        // A following line containing Defaults completes the pair, both go into
                        // one LineItem, and nothing stays pending.
                        if (ThisFullLine.Contains("Defaults"))
                        {
                            string defaultsLine = ThisFullLine;
                            theseItems = new LineItem(ref sDefaultsLine, ref defaultsLine, ParamsDevice, ref TransLator, ref InfoCentre);
                            sDefaultsLine = "";
                        }
                        else
                        {
                            // Otherwise the pending line is built on its own with an empty
                            // defaults line and the current line becomes the new pending one.
                            // Example: lines V1, D1, V2, V3 give LineItems (V1, D1) and (V2,
                            // empty) here, and V3 is left pending for after the loop.
                            theseItems = new LineItem(ref sDefaultsLine, ref dummy, ParamsDevice, ref TransLator, ref InfoCentre);
                            sDefaultsLine = ThisFullLine;
                        }
                        // Replace appends items in file order; every other choice only fills
                        // CompareSet.
                        if (SelectedOption == frmParameterLoadOptions.selected_option.replace)
                        {
                            ParameterItems.AddRange(theseItems.Items);
                        }
                        else
                        {
                            foreach (ParameterItem pi in theseItems.Items)
                            {
                                if (!CompareSet.ContainsKey(pi.Modbus))
                                    CompareSet.Add(pi.Modbus, pi);
                            }
                        }
                    }
                }
            }
            // Flushes a final value line that had no Defaults line after it, building it with an
            // empty defaults line.
            if (sDefaultsLine != "")
            {
                theseItems = new LineItem(ref sDefaultsLine, ref dummy, ParamsDevice, ref TransLator, ref InfoCentre);
                if (SelectedOption == frmParameterLoadOptions.selected_option.replace)
                    ParameterItems.AddRange(theseItems.Items);
                else
                {
                    foreach (ParameterItem pi in theseItems.Items)
                    {
                        if (!CompareSet.ContainsKey(pi.Modbus))
                            CompareSet.Add(pi.Modbus, pi);
                    }
                }

            }
            // Copies each compare value onto the current item with the same Modbus number; current
            // items with no match keep their existing compare value, and second-file numbers
            // absent from the current set are dropped.
            if (CompareSet.Count > 0)
            {
                foreach (ParameterItem pi in ParameterItems)
                {
                    if (CompareSet.ContainsKey(pi.Modbus))
                        pi.Value_in_compare_file = CompareSet[pi.Modbus].Value;
                }
            }
            // For DeviceSynergy, values of items whose Modbus number divided by 64 is 200 (12800
            // to 12863) are appended to the serial text in list order until the
            // SGY_PNU_FIRMWARE200VER item is reached; the label is written only when that item
            // exists, and only values before it appear.
            string serNo = "  Serial : ";
            if (ParamsDevice == DeviceType.DeviceSynergy)
            {
                foreach (ParameterItem pi in ParameterItems)
                {
                    if (pi.Modbus == SGY_PNU_FIRMWARE200VER)
                    {
                        lblParameterSoftwareVersion.Text = "Software Version (PCB2) : " + pi.Value + serNo;
                        // The tooltip converts the first space-separated word of the firmware
                        // value with Helper.CnvVer200toVerUSB.
                        tt.SetToolTip(lblParameterSoftwareVersion, "USB " + Helper.CnvVer200toVerUSB(pi.Value.Split(' ')[0]));
                        break;
                    }
                    if (pi.Modbus / 64 == 200)
                        serNo += pi.Value;
                }
            }

            // Unbinding first means the new list binds from scratch. blockCellEnter stops
            // dgvParams_RowEnter from opening details while rows are rebound, and lastDetailedRow
            // = -1 makes the next ShowParameterDetail call rebuild even for the same row index.
            dgvParams.DataSource = null;
            blockCellEnter = true;
            lastDetailedRow = -1;
            // ToList gives the grid a new list holding the same ParameterItem objects.
            dgvParams.DataSource = ParameterItems.ToList();
            // Filters run on the fresh rows, since newly bound rows start visible.
            DoFilters();
            dgvParams.Visible = true;
            dgvParams.Columns[COL_HIDE_1].Visible = false;  //hide this column
            dgvParams.Columns[COL_HIDE_2].Visible = false;  //hide this column
            dgvParams.Columns[COL_HIDE_3].Visible = false;  //hide this column
            dgvParams.Columns[COL_BYTES].Visible = false;  //hide this column
            if (dgvParams.Columns.Contains(COL_PDETAILS)) dgvParams.Columns[COL_PDETAILS].Visible = false;  //hide this column (Mono generates no column for it)
            // The compare column shows only in compare mode, with the compare file name as its
            // tooltip and underscores in its header turned into spaces.
            dgvParams.Columns[COL_VAL2].Visible = CompareMode;
            dgvParams.Columns[COL_VAL2].ToolTipText = Path.GetFileName(fileName);
            dgvParams.Columns[COL_VAL2].HeaderText = dgvParams.Columns[COL_VAL2].HeaderText.Replace("_", " ");

            dgvParams.Refresh();

            dgvParams.ClearSelection();
            dgvParams.AllowUserToResizeColumns = true;
            Cursor.Current = Cursors.Default;
            blockCellEnter = false;
            // Export and print buttons are enabled once a set has been shown.
            btnParamEmail.Enabled = true;
            btnParamPDF.Enabled = true;
            btnParamsPrint.Enabled = true;
            btnPrintPreview.Enabled = true;
        }

        /// <summary>
        /// Rebuilds file text from ParameterItems in list order. DeviceAgility items each add their
        /// rendered value line plus their default line when it is not empty. DeviceSynergy items
        /// are grouped by Modbus number divided by 64: the first item of each run becomes the group
        /// head, every item in the run, head included, is rendered into the head, and the head's
        /// value line and RawDefaults are written when the run ends.
        /// </summary>
        private string EncodeParams()
        {
            ParameterItem CurrentGroupHead = null;
            string sDefaultsLine = "";
            // Fixed header used unless the device is DeviceAgility, whose output instead starts
            // with the stored top line; DecodeParams skips three lines before DeviceSynergy data.
            string str = "\n(null),1,5,00\nDefaults,1,5,00\n";
            if (ParamsDevice == DeviceType.DeviceAgility)
                str = param_top_line + "\n";
            foreach (ParameterItem par in ParameterItems)
            {
                if (par.DevType == DeviceType.DeviceSynergy)
                {
                    // A new group starts when the Modbus group changes, e.g. 130 and 140 share
                    // group 2 (128 to 191) while 192 starts group 3. Grouping follows list order,
                    // so items of one group separated by another group's items form two groups.
                    if (CurrentGroupHead == null || par.Modbus / 64 != CurrentGroupHead.Modbus / 64)
                    {
                        // Before switching heads, the finished group's line and its raw defaults
                        // are written out.
                        if (CurrentGroupHead != null)
                        {
                            str += CurrentGroupHead.EncodedValueLine + "\n";
                            if (CurrentGroupHead.RawDefaults != "")
                                str += CurrentGroupHead.RawDefaults + "\n";
                        }
                        sDefaultsLine = par.EncodedDefaultLine;
                        last_pnu = par.Modbus;
                        CurrentGroupHead = par;
                    }
                    CurrentGroupHead.RenderLine(par);
                }
                else
                {
                    par.RenderLine();
                    str += par.EncodedValueLine + "\n";
                    if (par.EncodedDefaultLine != "")
                        str += par.EncodedDefaultLine + "\n";
                }
            }
            // The last group is written after the loop without a trailing newline; an empty list
            // returns only the header.
            if (CurrentGroupHead != null)
            {
                str += CurrentGroupHead.EncodedValueLine;
                if (CurrentGroupHead.RawDefaults != "")
                    str += "\n" + CurrentGroupHead.RawDefaults;
            }
            return str;
        }

        /// <summary>
        /// Colours one row by comparing trimmed text: the default cell turns light green when a
        /// default exists (not "-") and differs from the value, and both value cells turn red when
        /// a compare value exists and differs. Example: value "5 " against default "5" stays white,
        /// value "5" against compare "6" goes red. A null cell value throws from ToString, which
        /// dgvParams_CellFormatting catches.
        /// </summary>
        private void ColourRow(DataGridViewRow Myrow)
        {
            if (Myrow.Cells[COL_DEFAULT].Value.ToString() != "-" &&
                Myrow.Cells[COL_VAL].Value.ToString().Trim() != Myrow.Cells[COL_DEFAULT].Value.ToString().Trim())
                Myrow.Cells[COL_DEFAULT].Style.BackColor = Color.LightGreen;
            else
                Myrow.Cells[COL_DEFAULT].Style.BackColor = Color.White;

            if (Myrow.Cells[COL_VAL2].Value.ToString() != "-"
                && Myrow.Cells[COL_VAL].Value.ToString().Trim() != Myrow.Cells[COL_VAL2].Value.ToString().Trim())
            {
                Myrow.Cells[COL_VAL].Style.BackColor = Color.Red;
                Myrow.Cells[COL_VAL2].Style.BackColor = Color.Red;
            }
            else
            {
                Myrow.Cells[COL_VAL].Style.BackColor = Color.White;
                Myrow.Cells[COL_VAL2].Style.BackColor = Color.White;
            }
        }

        /// <summary>
        /// Recolours every row, hidden ones included.
        /// </summary>
        private void ColourValues()
        {
            foreach (DataGridViewRow r in dgvParams.Rows)
            {
                ColourRow(r);
            }
        }


        /// <summary>
        /// Runs for every cell the grid formats. For the name column it looks up details by the
        /// Modbus number in column 0, keeps them in the cell's Tag and shows the name entry's
        /// description as tooltip; a parse failure, missing entry or lookup error just leaves the
        /// cell as it is.
        /// </summary>
        private void dgvParams_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataGridViewCell cell = dgvParams.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (e.ColumnIndex == dgvParams.Columns[COL_NAME].Index)
            {
                try
                {
                    int mb = int.Parse(dgvParams.Rows[e.RowIndex].Cells[0].Value.ToString());
                    var ParamAdditionalDetails = ParamsDevice == DeviceType.DeviceAgility ? AGYInfoCentre.LookUpToList((ushort)mb) : SGYInfoCentre.LookUpToList((ushort)mb);
                    if (ParamAdditionalDetails != null && ParamAdditionalDetails.Count > 0)
                    {
                        cell.ToolTipText = ParamAdditionalDetails[COL_NAME].Description;
                        cell.Tag = ParamAdditionalDetails;
                    }
                }
                catch
                {
                }
            }
            // DeviceSynergy Modbus cells get a tooltip built by ModToProfibus from the Modbus
            // number and the hidden bytes column.
            if (ParamsDevice == DeviceType.DeviceSynergy)
            {
                if (e.ColumnIndex == dgvParams.Columns[COL_MODBUS].Index)
                {
                    DataGridViewCell cellBytes = dgvParams.Rows[e.RowIndex].Cells[COL_BYTES];
                    cell.ToolTipText = ModToProfibus(cell.Value.ToString(), cellBytes.Value.ToString());
                }
            }
            // Row colours are reapplied on each formatting call; failures such as a null cell
            // value are ignored.
            try
            {
                ColourRow(dgvParams.Rows[e.RowIndex]);
            }
            catch { }
        }

        /// <summary>
        /// Maps a file type to the registry value name holding its last-used folder; unlisted types
        /// share LastUnknown.
        /// </summary>
        private string GetFilePathRegName(FileType ft)
        {
            string result = "LastUnknown";
            switch (ft)
            {
                case FileType.FileInstrumentLog:
                    result = "LastLogPath";
                    break;
                case FileType.FileParam:
                    result = "LastParamPath";
                    break;
                case FileType.FileModbusLog:
                    result = "LastModbusLogPath";
                    break;
                case FileType.FileModbusCommandList:
                    result = "LastModbusCommandList";
                    break;
                default:
                    result = "LastUnknown";
                    break;
            }
            return result;
        }

        private string GetPathForFileType(FileType ft)
        {
            string newInstall = (string)Microsoft.Win32.Registry.GetValue(regKey, "newInstall1", "0.0.0.0");
            string subdir = @"\stellarLink\Docs";
            string result = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + subdir;
            if (newInstall != thisVersion || !Directory.Exists(result))
            {
                if (!Directory.Exists(result))
                    Directory.CreateDirectory(result);
                DirectoryInfo di = null;
                List<string> dirs = new List<string>(new[] { "SR35", "SR55" });
                foreach(string dir in dirs)
                {
                    string location = Path.Combine(result,dir);
                    if (!Directory.Exists(location))
                        Directory.CreateDirectory(location);
                    di = new DirectoryInfo(Application.StartupPath + "\\examples\\"+dir+"\\");
                    FileInfo[] fil = di.GetFiles();
                    foreach (FileInfo f in fil)
                    {
                        string filepath = Path.Combine(location, f.Name);
                        try
                        {
                            // Existing copies are deleted so CopyTo, called without overwrite, can
                            // replace them; a file that fails is skipped without stopping the
                            // others.
                            if (File.Exists(filepath))
                            {
                                File.Delete(filepath);
                            }
                            f.CopyTo(filepath, false);
                        }
                        catch { }
                    }
                }
                // Recording the version means later calls skip the copy until the version changes
                // or the folder disappears.
                Microsoft.Win32.Registry.SetValue(regKey, "newInstall1", thisVersion);
                return result;
            }
            else
            {
                string rkey = (string)Microsoft.Win32.Registry.GetValue(regKey, GetFilePathRegName(ft), result);
                if (!Directory.Exists(rkey))
                    rkey = result;
                return rkey;
            }
        }

        /// <summary>
        /// Serves both open menu items: a sender whose text contains Log opens instrument logs,
        /// anything else parameter files. All selected names go to OpenSelectedFile, and the folder
        /// of the first selected file is saved as the type's last path for GetPathForFileType.
        /// </summary>
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool isLog = ((ToolStripMenuItem)sender).Text.Contains("Log");
            FileType ft = isLog ? FileType.FileInstrumentLog : FileType.FileParam;
            //  read path from the Registry
            OpenFileDialog MyDialog = new OpenFileDialog();
            MyDialog.Title = "Open " + (isLog ? "Log File" : "One or two parameter file(s)");
            // The log filter matches any extension beginning with 0 as well as .LOG.
            if (isLog)
                MyDialog.Filter = "Log Files (*.0xx;*.LOG)|*.0*;*.LOG|All Files (*.*)|*.*";
            else
                MyDialog.Filter = "Param Files (*.csv)|*.csv|All Files (*.*)|*.*";
            MyDialog.Multiselect = true;
            MyDialog.FilterIndex = 1;

            MyDialog.InitialDirectory = GetPathForFileType(ft);
            DialogResult result = MyDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                OpenSelectedFile(MyDialog.FileNames);
                Microsoft.Win32.Registry.SetValue(regKey, GetFilePathRegName(ft), Path.GetDirectoryName(MyDialog.FileName));
            }
            Cursor.Current = Cursors.Default;
            if (dgvLog.Visible)
                dgvLog.ClearSelection();
        }
        #endregion

        /// <summary>
        /// Highlights, case-insensitively, every visible row whose column 1 text contains the
        /// search text, paints non-matching visible rows white and makes the first match the
        /// current cell; hidden rows keep their old colour. The cyan colour is also the match
        /// marker PositionForSearchIndex reads; the search position resets to 0 and Down is enabled
        /// only for two or more matches.
        /// </summary>
        void GridSearchParam(string searchValue)
        {
            dgvParams.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvParams.ClearSelection();
            btnSearchUp.Enabled = false;
            btnSearchDown.Enabled = false;

            // An empty search paints every row white, hidden ones too, and leaves both navigation
            // buttons disabled.
            if (searchValue == "")
            {
                foreach (DataGridViewRow r in dgvParams.Rows)
                    r.DefaultCellStyle.BackColor = Color.White;
            }
            else
            {
                searchValue = searchValue.ToUpper();
                try
                {
                    int visibleCount = 0;
                    int thisrow = 0;
                    foreach (DataGridViewRow r in dgvParams.Rows)
                    {
                        if (r.Visible)
                        {
                            string parName = r.Cells[1].Value.ToString().ToUpper();
                            if (parName.Contains(searchValue))
                            {
                                r.DefaultCellStyle.BackColor = Color.Cyan;
                                if (visibleCount == 0)
                                {
                                    if (r.Displayed)
                                        dgvParams.FirstDisplayedScrollingRowIndex = thisrow;
                                    dgvParams.CurrentCell = r.Cells[0];
                                }
                                visibleCount++;
                            }
                            else
                                r.DefaultCellStyle.BackColor = Color.White;
                        }
                        // thisrow counts every row, hidden ones included, so it equals the row's
                        // index for FirstDisplayedScrollingRowIndex.
                        thisrow++;
                    }
                    btnSearchDown.Enabled = visibleCount > 1;
                    currentSearchPos = 0;
                    currentSearchCount = visibleCount;
                }
                catch (Exception er)
                {
                    MessageBox.Show(er.Message);
                }
            }
        }

        private void txtParamSearch_TextChanged(object sender, EventArgs e)
        {
            GridSearchParam(txtParamSearch.Text);
        }

        /// <summary>
        /// Moves to the match numbered currentSearchPos, counting only cyan visible rows from 0,
        /// and enables each button that still has a match beyond it. Since thisPos counts matches,
        /// first is 0 and last is count - 1; e.g. with three matches and position 2, Up stays
        /// enabled and Down turns off. With no matches first and last keep their extreme start
        /// values, so both buttons turn off.
        /// </summary>
        void PositionForSearchIndex()
        {
            int thisPos = 0;
            int first = int.MaxValue;
            int last = int.MinValue;
            bool hasDone = false;
            foreach (DataGridViewRow r in dgvParams.Rows)
            {
                if (r.DefaultCellStyle.BackColor == Color.Cyan && r.Visible)
                {
                    first = thisPos < first ? thisPos : first;
                    last = thisPos > last ? thisPos : last;
                    if (thisPos == currentSearchPos && !hasDone)
                    {
                        // Scrolls only when the row is off screen.
                        if (!r.Displayed)
                            dgvParams.FirstDisplayedScrollingRowIndex = r.Index;
                        dgvParams.CurrentCell = r.Cells[0];
                        hasDone = true;
                    }
                    thisPos++;
                }

            }
            btnSearchDown.Enabled = currentSearchPos < last;
            btnSearchUp.Enabled = currentSearchPos > first;
        }

        /// <summary>
        /// Steps the position; PositionForSearchIndex then moves the current cell and resets both
        /// buttons for the new position.
        /// </summary>
        private void btnSearchDown_Click(object sender, EventArgs e)
        {
            currentSearchPos++;
            PositionForSearchIndex();
        }

        private void btnSearchUp_Click(object sender, EventArgs e)
        {
            currentSearchPos--;
            PositionForSearchIndex();
        }


        /// <summary>
        /// Redisplays details for the last row event even when it is the same row, by clearing
        /// lastDetailedRow first; does nothing before any row has been entered.
        /// </summary>
        private void ShowParameterDetail()
        {
            if (last_e != null)
            {
                lastDetailedRow = -1;
                ShowParameterDetail(last_e);
            }
        }

        /// <summary>
        /// Fills the detail grid and value editor for a row; a repeat call for the row already
        /// shown returns at once. The row is selected for any non-negative index, but details are
        /// built only when the entered cell's value is not "-".
        /// </summary>
        private void ShowParameterDetail(DataGridViewCellEventArgs e)
        {
            last_e = e;
            if (e.RowIndex == lastDetailedRow) return;
            if (e.RowIndex > -1)
            {
                dgvParams.ClearSelection();
                dgvParams.Rows[e.RowIndex].Selected = true;
            }

            if (e.ColumnIndex > -1 && e.RowIndex > -1 &&
                dgvParams.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().CompareTo("-") != 0)
            {

                // Column 0 holds the Modbus number; details come from the device's info centre,
                // and when it has none a two-row set of Modbus number and name is built from the
                // grid row instead.
                int mb = int.Parse(dgvParams.Rows[e.RowIndex].Cells[0].Value.ToString());
                var ParamDetails = ParamsDevice == DeviceType.DeviceAgility ? AGYInfoCentre.LookUpToList((ushort)mb) : SGYInfoCentre.LookUpToList((ushort)mb);
                if (ParamDetails == null || ParamDetails.Count == 0)
                {
                    if (ParamDetails == null)
                        ParamDetails = new Dictionary<string, ParamDetailRow>();
                    ParamDetails.Add(COL_MODBUS, new ParamDetailRow(COL_MODBUS, dgvParams.Rows[e.RowIndex].Cells[COL_MODBUS].Value.ToString()));
                    ParamDetails.Add(COL_NAME, new ParamDetailRow(COL_NAME, dgvParams.Rows[e.RowIndex].Cells[COL_NAME].Value.ToString()));
                }

                // Read/write is true only when the details have a type entry reading Read/Write; a
                // missing entry throws, and the catch turns that into false.
                CurrentParameterReadWrite = false;
                CurrentParamDetails = ParamDetails;
                try
                {
                    if (ParamDetails[COL_TYPE].Description == "Read/Write")
                        CurrentParameterReadWrite = true;
                }
                catch { CurrentParameterReadWrite = false; }
                // The grid is hidden while it is rebound and resized, then shown again once
                // filled.
                dgvParamDetail.Visible = false;
                dgvParamDetail.DataSource = null;
                dgvParamDetail.DataSource = ParamDetails.Values.ToList();
                dgvParamDetail.Columns[PARAM_DET_COL_ITEM].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                dgvParamDetail.Columns[PARAM_DET_COL_DESCRIPTION].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                dgvParamDetail.Refresh();
                dgvParamDetail.Visible = true;
                dgvParamDetail.ClearSelection();
                // Detail rows whose item text occurs within any of these names stay visible; the
                // rest show only while chkSeeObscure is checked. The dot entries differ only in
                // their trailing spaces.
                List<string> Important = new List<string>(new[] { COL_MODBUS, COL_NAME, PARAM_DET_COL_DESCRIPTION, "..", ".. ", "..  ", "..   ", "..    ", "..     ", "Max", "Min",COL_DEFAULT});
                // With no current cell, any detail row can be hidden.
                dgvParamDetail.CurrentCell = null;
                foreach (DataGridViewRow row in dgvParamDetail.Rows)
                    SetRowVisible((CurrencyManager)BindingContext[dgvParamDetail.DataSource], row, Important.Any(nme => nme.Contains(row.Cells[PARAM_DET_COL_ITEM].Value.ToString())) || chkSeeObscure.Checked);


                dgvParams.ShowCellToolTips = true;

                // Primes the value editor with the row's column 2 value and the details just
                // chosen; ValueEditor_EditCommitted later writes its result back to that column.
                if (e.RowIndex >= 0)
                {
                    ValueEditor.Visible = true;
                    ValueEditor.Prime(dgvParams.Rows[e.RowIndex].Cells[2].Value.ToString(), CurrentParamDetails);
                    ValueEditor.Refresh();
                }
                else
                {
                    ValueEditor.Visible = false;
                }

                // Remembered so a repeat RowEnter for the same row is skipped.
                lastDetailedRow = e.RowIndex;
                dgvParamDetail.Refresh();
                dgvParamDetail.Visible = true;
                // The editor is lined up with the detail grid, and chkSeeObscure is placed 10
                // pixels below the editor.
                ValueEditor.Left = dgvParamDetail.Left;
                ValueEditor.Refresh();
                chkSeeObscure.Top = ValueEditor.Top + ValueEditor.Height + 10;
                chkSeeObscure.Left = dgvParamDetail.Left;
            }
        }

        /// <summary>
        /// blockCellEnter is set by DecodeParams while it rebinds the grid, so row entries raised
        /// then are ignored.
        /// </summary>
        private void dgvParams_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (!blockCellEnter)
            ShowParameterDetail(e);
        }

        /// <summary>
        /// Sizes the detail grid to the sum of its column widths and the height of its visible rows
        /// plus the header, capped at the first tab page's size, with scroll bars only where
        /// capped. The last size is cached and an unchanged size returns at once, since resizing
        /// repaints the grid. Example: contents 300 wide and 900 high on a 600 by 500 page give a
        /// 300 by 500 grid with a vertical bar.
        /// </summary>
        private void dgvParamDetail_Paint(object sender, PaintEventArgs e)
        {
            //adjust the size of the grid to fit the contents
            int width = dgvParamDetail.Columns.Cast<DataGridViewColumn>().Sum(c => c.Width);
            int height = dgvParamDetail.Rows.GetRowsHeight(DataGridViewElementStates.Visible);
            height += dgvParamDetail.Columns[0].HeaderCell.Size.Height;
            if (width == lastDetailedWidth && height == lastDetailedHeight)
                return;

            lastDetailedWidth = width;
            lastDetailedHeight = height;

            dgvParamDetail.ScrollBars = ScrollBars.None;

            if (width > tbcParams.TabPages[0].Size.Width)
            {
                width = tbcParams.TabPages[0].Size.Width;
                height += 15; // room for the horizontal scroll bar
                dgvParamDetail.ScrollBars |= ScrollBars.Horizontal;
            }

            // Height is checked after the horizontal bar allowance, so that allowance can itself
            // push the grid into a vertical bar.
            if (height > tbcParams.TabPages[0].Size.Height)
            {
                height = tbcParams.TabPages[0].Size.Height;
                dgvParamDetail.ScrollBars |= ScrollBars.Vertical;
            }

            dgvParamDetail.ClientSize = new System.Drawing.Size(width, height);
        }

        private void dgvParams_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            //valuecell double clicked
            if (e.ColumnIndex == 2 && e.RowIndex > 0 && CurrentParameterReadWrite)
            {
            }
        }

        /// <summary>
        /// Checking the All button resets the group filter (its CheckedChanged handler reruns
        /// DoFilters when it was not already checked) before the items are retranslated for the
        /// selected language index.
        /// </summary>
        private void lstLanguagePicker_SelectedIndexChanged(object sender, EventArgs e)
        {
            rdoGroupAll.Checked = true;
            RetranslateParams(lstLanguagePicker.SelectedIndex);
        }

        /// <summary>
        /// Sets each row's visibility from the current filters with binding suspended, resuming it
        /// at the end; an empty grid returns before the binding manager is fetched. A true
        /// COL_HIDE_3 always hides the row. Rows with no descriptor depend only on chkSeeObscure;
        /// all others must pass the group filter, the permission filter, the differ-from-default
        /// check and, in compare mode, the unmatched check.
        /// </summary>
        private void DoFilters()
        {
            if (dgvParams.Rows.Count == 0)
                return;
            CurrencyManager currencyManager1 = (CurrencyManager)this.BindingContext[dgvParams.DataSource];
            currencyManager1.SuspendBinding();
            foreach(DataGridViewRow row in dgvParams.Rows)
            {
                try
                {
                    if ((bool)row.Cells[COL_HIDE_3].Value)
                    {
                        SetRowVisible(currencyManager1, row, false);
                        continue;
                    }

                    // The Modbus cell must hold a boxed int; any other value throws, and the
                    // exception is rethrown to the caller.
                    int mb = (int)row.Cells[COL_MODBUS].Value;
                    ParameterDescriptor ParamDesc = null;
                    if (ParamsDevice == DeviceType.DeviceAgility)
                        ParamDesc = AGYInfoCentre.LookUpElement(mb);
                    else
                        ParamDesc = SGYInfoCentre.LookUpElement(mb);
                    // GroupFilter holds the checked radio button's text; an unlisted text selects
                    // every row. Other selects any group outside the six named ones,
                    // FnGrpUnAssigned included.
                    ParameterDescriptor.FuncitonGroup FuncGrp = ParameterDescriptor.FuncitonGroup.FnGrpUnAssigned;
                    if (ParamDesc != null)
                        FuncGrp = ParamDesc.FGroup;
                    bool groupSelected = true;
                    switch (GroupFilter)
                    {
                        case "All":
                            groupSelected = true;
                            break;
                        case "Auto Setup":
                            groupSelected = (FuncGrp == ParameterDescriptor.FuncitonGroup.FnAutoSetup);
                            break;
                        case "Advanced":
                            groupSelected = (FuncGrp == ParameterDescriptor.FuncitonGroup.FnGrpAdvanced);
                            break;
                        case "I/O":
                            groupSelected = (FuncGrp == ParameterDescriptor.FuncitonGroup.FnGrpIO);
                            break;
                        case "Monitor":
                            groupSelected = (FuncGrp == ParameterDescriptor.FuncitonGroup.FnGrpMonitor);

                            break;
                        case "Log":
                            groupSelected = (FuncGrp == ParameterDescriptor.FuncitonGroup.FnGrpLog);
                            break;
                        case "Device":

                            groupSelected = (FuncGrp == ParameterDescriptor.FuncitonGroup.FnGrpDevice);
                            break;
                        case "Other":

                            groupSelected = !(FuncGrp == ParameterDescriptor.FuncitonGroup.FnGrpDevice ||
                                FuncGrp == ParameterDescriptor.FuncitonGroup.FnAutoSetup ||
                                FuncGrp == ParameterDescriptor.FuncitonGroup.FnGrpAdvanced ||
                                FuncGrp == ParameterDescriptor.FuncitonGroup.FnGrpIO ||
                                FuncGrp == ParameterDescriptor.FuncitonGroup.FnGrpMonitor ||
                                FuncGrp == ParameterDescriptor.FuncitonGroup.FnGrpLog);
                            break;
                    }

                    bool permissionOK = true;
                    bool isdifferentFromDefault = true;
                    bool unmatchedValuesOnly = true;

                    // Compared as exact untrimmed strings, unlike ColourRow, so value "5" and
                    // compare "5 " count as unmatched here without being coloured red.
                    if (chkShowUnmatchedValues.Visible && chkShowUnmatchedValues.Checked)
                        unmatchedValuesOnly = (string)row.Cells[COL_VAL].Value != (string)row.Cells[COL_VAL2].Value;
                    // A default of "-" never counts as different, so such rows are hidden while
                    // this box is checked.
                    if (chkDifferentToDefault.Checked)
                        isdifferentFromDefault = (string)row.Cells[COL_VAL].Value != (string)row.Cells[COL_DEFAULT].Value &&
                            (string)row.Cells[COL_DEFAULT].Value != "-";

                    if (ParamDesc == null)
                    {
                        SetRowVisible(currencyManager1, row, chkSeeObscure.Checked);
                    }
                    else
                    {
                        // PermisionFilter is matched case-insensitively against the button texts;
                        // any other text keeps the row.
                        switch (PermisionFilter.ToUpper())
                        {
                            case "BOTH":
                                permissionOK = true;
                                break;
                            case "READ ONLY":
                                permissionOK = ParamDesc.ReadOnly;
                                break;
                            case "READ/WRITE":
                                permissionOK = !ParamDesc.ReadOnly;
                                break;
                        }

                        SetRowVisible(currencyManager1, row, groupSelected && permissionOK && isdifferentFromDefault && unmatchedValuesOnly);
                    }
                }
                catch(Exception er)
                {
                    throw er;
                }
            }
            currencyManager1.ResumeBinding();

        }

        /// <summary>
        /// A row at the binding position cannot be hidden. Windows has no position while binding is
        /// suspended; Mono keeps it, so the position is cleared (its protected listposition) first.
        /// </summary>
        private static void SetRowVisible(CurrencyManager manager, DataGridViewRow row, bool visible)
        {
            // Only a row being hidden at the manager's position needs the reset; showing a row
            // leaves the position alone.
            if (!visible && manager.Position == row.Index)
                typeof(CurrencyManager).GetField("listposition", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(manager, -1);
            row.Visible = visible;
        }

        /// <summary>
        /// Both buttons of a change raise this; only the newly checked one applies its text as the
        /// group filter. Clearing the current cell first lets DoFilters hide the row that held it.
        /// </summary>
        private void rdoGroup_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked)
            {
                dgvParams.CurrentCell = null;
                GroupFilter = ((RadioButton)sender).Text;
                DoFilters();
            }
        }

        /// <summary>
        /// Like rdoGroup_CheckedChanged, acts only for the newly checked button, whose text becomes
        /// the permission filter.
        /// </summary>
        private void rdoPermision_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked)
            {
                PermisionFilter = ((RadioButton)sender).Text;
                DoFilters();
            }
        }


        /// <summary>
        /// Rebuilds the detail grid through ShowParameterDetail() so the obscure rows are shown or
        /// hidden for the current row.
        /// </summary>
        private void chkSeeObscure_CheckedChanged(object sender, EventArgs e)
        {
            chkSeeObscure.Visible = chkSeeObscure.Checked;
            ShowParameterDetail();
        }

        private void chkDifferentToDefault_CheckedChanged(object sender, EventArgs e)
        {
            DoFilters();
        }

        private void chkShowUnmatchedValues_CheckedChanged(object sender, EventArgs e)
        {
            DoFilters();
        }


        /// <summary>
        /// Writes the editor's value into column 2 of the current row, recolours that row against
        /// its default and compare values, and enables saving.
        /// </summary>
        private void ValueEditor_EditCommitted(object sender, EventArgs e)
        {
            dgvParams.CurrentRow.Cells[2].Value = ValueEditor.NewValue;
            ColourRow(dgvParams.CurrentRow);
            saveToolStripMenuItem.Enabled = true;
        }

        /// <summary>
        /// Opens the save dialog seeded with paramFilePath; an empty returned path means nothing is
        /// saved. Write errors are shown with the target path in the caption, and the memory stick
        /// note appears only for the Stick destination after a successful save.
        /// </summary>
        private void parameterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmSaveParams s = new frmSaveParams();
            s.PathToSaveTo = paramFilePath;
            s.ShowDialog();
            string res = s.PathToSaveTo;
            if (res != "")
            {
                try
                {
                    SaveParameters(res, s.HideFolder);
                    if (s.Destination == frmSaveParams.ParamSaveDestination.Stick)
                        MessageBox.Show("You can now remove and use the Memory Stick to re-program Softstarter", "Save Success",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                catch (Exception er)
                {
                    MessageBox.Show(er.Message, "File Write Problem\n" + res, MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
        }

        //functions
        static public string CompactedPath(string pathToCompact, Font font, int maxWidth)
        {
            string[] this_bit = pathToCompact.Split('\\');
            pathToCompact = this_bit[0] + "\\...\\" + this_bit[this_bit.Length - 1];
            return pathToCompact;
        }

        public static MigraDoc.DocumentObjectModel.Color ConvertColor(Color color)
        {
            // Passes alpha, red, green and blue unchanged, in that order, into a MigraDoc colour.
            byte a = color.A;
            byte r = color.R;
            byte g = color.G;
            byte b = color.B;
            return new MigraDoc.DocumentObjectModel.Color(a, r, g, b);
        }
        private void RefreshLogCellCountLabel()
        {
            // Shows the product of visible log rows and columns, e.g. 120 rows by 8 columns reads
            // 960 Table Cells.
            lblLogCellCount.Text = (LogRowsVisible * LogColumnsVisible).ToString() + " Table Cells";
        }
    }

}
