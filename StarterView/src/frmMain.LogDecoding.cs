/*
 * Loads device log files and parameter CSV files into the main form, decodes log text into LogItem
 * lists, binds them to the log grid, and drives the grid's filters, column tree and chart.
 * OpenSelectedFile sends a selection either to parameter handling or to log handling. For logs it
 * orders the numbered chunk files, loads each one into rtbRaw and calls ShowLogViewer, which runs
 * DecodeLog and finishes the view only on the last chunk. DecodeLog fills GridLogItems and
 * PreFilteredLogItems, numbers events continuously across chunks and sets the event-number and
 * date pickers; ShowList then rebuilds the column definitions and, once per load, binds the grid
 * through SortAndBind. ApplyLogRowFilters hides rows by date range and by the event types ticked
 * in clbEventSelecter, and LoadGraph plots chosen columns within the same ranges. Form fields such
 * as LogBound, EventNumber, LogDevice and stopEventSelector carry state between these steps, so
 * the order of the calls matters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.DirectoryServices.AccountManagement;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using ZedGraph;

namespace StarterView
{
    public partial class frmMain : Form
    {
        #region Private members

        // Try to load all the log file headings
        private void ShowLogViewer(bool firstChunk, bool lastChunk)
        {
            // Cleared so the ShowList call made inside DecodeLog binds the grid again on the last
            // chunk, since ShowList binds only while LogBound is false.
            LogBound = false;

            // Every chunk adds to the item lists: firstChunk makes DecodeLog start with fresh
            // lists, and lastChunk lets it bind the grid.
            DecodeLog(firstChunk, lastChunk);

            if (lastChunk)
            {
                // Wraps the comma-separated chunk file names built up in OpenSelectedFile in
                // brackets and combines them with the device; the result goes into the form title
                // below.
                tabLog.Tag = ConcateDevice("[" + tabLog.Tag + "]", LogDevice);

                // The event-type checklist is built from PreFilteredLogItems, so it is built only
                // once all chunks have been decoded.
                ConStructEventSelector();

                pgbLogPDFCreate.Visible = false;
                dgvLog.Visible = true;

                grpColumnSelection.Visible = true;
                grpEventTypeFilter.Visible = true;

                Text = FormHeader + " " + tabLog.Tag;
                btnLogEmail.Enabled = true;
                btnLogPreview.Enabled = true;
                btnLogPrint.Enabled = true;
                btnLogSavePDF.Enabled = true;
                smiRecentLogs.Enabled = true;

                // Any chart from an earlier log is removed, because its series were built from the
                // previous item list.
                CloseGraph();
            }
        }

        #region Handle files being dragged and dropped onto the application ------------------------------

        // Open file(s) selected in the OpenfileDialouge
        private void OpenSelectedFile(string[] names)
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            try
            {
                rtbRaw.Clear(); // Reset the RTB or the file append is selected

                // A first name ending in .CSV, in any letter case, is treated as a parameter file;
                // every other name goes down the log path below.
                if (names[0].ToUpper().EndsWith(".CSV"))
                {
                    rtbRaw.LoadFile(names[0], RichTextBoxStreamType.PlainText);

                    if (names.Length > 1)
                    {
                        // With two names, both paths go to DecodeParams and only the first is
                        // loaded into rtbRaw; with a single name, the overload taking a flag is
                        // used.
                        DecodeParams(names[0], names[1]);
                    }
                    else
                        DecodeParams(names[0], false);
                    tabControl1.SelectedIndex = 0;
                    txtParamSearch.Enabled = true;

                    // remember file, cannot use dgvParams.Tag becouse dgvParams already
                    // uses the row height to autosize
                    paramFilePath = FirstParameterFile;
                    saveToolStripMenuItem.Visible = true;
                    parameterToolStripMenuItem.Visible = true;
                    smiRecentParameters.Enabled = true;
                    // All selected names are recorded in the recent-parameters list, not just the
                    // ones that were decoded.
                    mruParameters.AddRecentFiles(names);
                }
                else
                {
                    // Declared outside the inner try so that the catch can use it when building
                    // its message.
                    int i = 0;

                    try
                    {
                        // Keyed by the part of the file name after the first dot, such as a chunk
                        // number, and mapped to the full path.
                        Dictionary<string, string> logPath = new Dictionary<string, string>();
                        string nameMax = "";

                        //========================
                        // now do the read
                        //========================
                        for (i = 0; i < names.Length; i++)
                        {
                            if (Path.HasExtension(names[i]))
                            {
                                string[] decomposed = Path.GetFileName(names[i]).Split('.');

                                // Only files whose name before the first dot matches the first
                                // accepted file are kept, so a multi-file selection loads one set
                                // of chunks.
                                if (nameMax == "" || nameMax == decomposed[0])
                                {
                                    // Once two entries exist, a further file is accepted only when
                                    // its second part is numeric. A repeated second part makes Add
                                    // throw, which ends the load through the catch below.
                                    if (logPath.Count > 1 && !Helper.IsNumeric(decomposed[1])) continue;

                                    logPath.Add(decomposed[1], names[i]);
                                    if (nameMax == "") nameMax = decomposed[0];
                                }
                            }
                        }

                        var keys = logPath.Keys.ToList();
                        // chunk numbers in order: a shorter number comes first, so 2 before 10
                        keys.Sort((a, b) => a.Length != b.Length ? a.Length.CompareTo(b.Length) : string.CompareOrdinal(a, b));
                        // Rebuilt below as a comma-separated list of the chunk file names, in load
                        // order.
                        tabLog.Tag = "";

                        i = 0;
                        // The list is emptied so that it names only the chunks of this load;
                        // DecodeLog reads Helper.LogFileName when it has to guess the device from
                        // a file name.
                        Helper.LogFileNames.Clear();

                        foreach (string key in keys)
                        {
                            // Each chunk is loaded into an empty box, because DecodeLog treats all
                            // of rtbRaw.Lines as one chunk.
                            rtbRaw.Clear();

                            LogFilePath = logPath[key];

                            Helper.LogFileName = Path.GetFileName(LogFilePath);

                            PrepareLogFileLoadProgress("Loading and Decoding " + Helper.LogFileName);

                            rtbRaw.LoadFile(LogFilePath, RichTextBoxStreamType.PlainText);
                            Helper.LogFileNames.Add(Helper.LogFileName);
                            tabLog.Tag += (i > 0 ? "," : "") + Helper.LogFileName;

                            // With keys 1, 2 and 3 the calls are (true,false), (false,false) and
                            // (false,true); a single file gets (true,true) and is decoded and
                            // finished in one call.
                            ShowLogViewer(i == 0, i == (keys.Count - 1));
                            i++;
                        }

                        // Reached only if every chunk decoded without throwing.
                        mruLogs.AddRecentFiles(names);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("File " + names[i] + " will not decode\n" + ex.Message + "\n" + ex.StackTrace, "File Error");
                    }

                    // Every row now in the grid is counted as visible at this point.
                    LogRowsVisible = dgvLog.Rows.Count;
                    RefreshLogCellCountLabel();
                }
            }
            catch (IOException)
            {
                // A missing or locked file returns here, which skips the splash and cursor reset
                // at the end of the method.
                MessageBox.Show("File not available to open\nEither because it does not exist\nor it is locked to another process",
                    "File Open Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                return;
            }
            catch (Exception ex)
            {
                // The grids are shown again so the form stays usable after a failed parameter or
                // log load.
                dgvLog.Visible = true;
                dgvParams.Visible = true;
                string mess = "";
                if (names.Length > 1)
                {
                    mess = "\r\nor " + names[1];
                }
                MessageBox.Show("Error in file " + names[0] + mess + "\r\n"
                                + ex.Message + "\r\n\r\n\r\n"
                                + ex, "Loading Fault",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
            }

            // Calling DoEvents on both sides of hiding the splash lets the form repaint the area
            // the splash covered.
            if (pnlSplash.Visible)
            {
                Application.DoEvents();
                pnlSplash.Visible = false;
                Application.DoEvents();
            }

            System.Windows.Forms.Cursor.Current = Cursors.Default;

            rtbRaw.Clear(); // Reset the RTB or the next file append is selected
        }

        /// <summary>
        /// Writes the text from EncodeParams to sinkPath, creating its folder first. A read-only
        /// target has that flag removed so WriteAllText can overwrite it. With HideFolder set, the
        /// containing folder is then marked hidden and its other attributes are kept.
        /// </summary>
        private void SaveParameters(string sinkPath, bool HideFolder)
        {
            string paramText = EncodeParams(); // get all the text.
            string folderPath = Path.GetDirectoryName(sinkPath);

            // CreateDirectory builds every missing level of the path.
            if (!Directory.Exists(folderPath)) Directory.CreateDirectory(folderPath);

            if (File.Exists(sinkPath))
            {
                FileAttributes attributes = File.GetAttributes(sinkPath);

                if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    attributes = attributes & ~FileAttributes.ReadOnly;
                    File.SetAttributes(sinkPath, attributes);
                }
            }

            File.WriteAllText(sinkPath, paramText);

            if (HideFolder) 
            {
                DirectoryInfo dirinfo = new DirectoryInfo(Path.GetDirectoryName(sinkPath));

                // OR-ing in Hidden leaves the folder's other attributes as they were.
                if ((dirinfo.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden) dirinfo.Attributes |= FileAttributes.Hidden;
            }
        }

        void Toggle(CheckBox checkbox)
        {
            checkbox.Checked = !checkbox.Checked;
        }

        /// <summary>
        /// Handles shortcuts for the whole form before the focused control sees them; returning
        /// true consumes the key, and any key not handled here goes to the base class.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // On the first tab, Ctrl+A flips chkSeeObscure and reapplies the parameter filters. On
            // other tabs, once a log is loaded, it swaps between the Advanced and Standard log
            // views. The key is consumed in every case.
            if (keyData == (Keys.A | Keys.Control))
            {
                if (tabControl1.SelectedIndex == 0)
                {
                    Toggle(chkSeeObscure);
                    DoFilters();
                }
                else
                {
                    if (GridLogItems != null)
                    {
                        if (rdAdvanced.Checked)
                            rdStandard.Checked = true;
                        else
                            rdAdvanced.Checked = true;
                    }
                }
                return true;
            }

            if (keyData == (Keys.S | Keys.Control))
            {
                // Ctrl+S acts only on the fourth main tab with the fourth output tab showing;
                // anywhere else it falls through to the base handler.
                if (tabControl1.SelectedIndex == 3 && tbMobusOutput.SelectedIndex == 3)
                {
                    OscilloscopeSimulation = !OscilloscopeSimulation;
                    return true;
                }
            }

            if (keyData == (Keys.T | Keys.Control))
            {
                // Ctrl+T works the same way, toggling test mode only on the fourth main tab with
                // the second output tab showing.
                if (tabControl1.SelectedIndex == 3 && tbMobusOutput.SelectedIndex == 1)
                {
                    chkTestMode.Checked = !chkTestMode.Checked;
                    return true;
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        // Processes the contents of rtbRaw.Text, loading the log entries

        private void DecodeLog(bool firstChunk, bool lastChunk)
        {
            // Passed to LogItem as true only for the very first line of the first chunk.
            bool firstRow = true;
            bool headerDecoded = true;
            // Counts decoded lines. Date checks start once it reaches 2, so the first two decoded
            // lines of a chunk skip them.
            int i = 0;

            // Later chunks keep adding to the lists and the trip count left by earlier chunks.
            if (firstChunk)
            {
                GridLogItems = new List<LogItem>();
                PreFilteredLogItems = new List<LogItem>();
                TripCount = 0;
            }

            ParameterInformation sourceTable;

            string header;

            try
            {
                // The version is the three characters starting at index 18 of the first line; a
                // missing or shorter first line throws and leads to the recovery prompt below.
                string verStr = rtbRaw.Lines[0].ToString().Substring(18, 3);

                try
                {
                    // A version that is not numeric is not treated as an error: it falls back to
                    // 0, and the header still counts as decoded.
                    LogVersion = int.Parse(verStr);
                }
                catch
                {
                    LogVersion = 0; // just for now - sometime less than '1'
                }
            }
            catch
            {
                // The message lists the opening lines of the file; if there are no lines at all, i
                // stays 0 and the load is abandoned.
                string detail = "Decodeing header line, ";

                foreach (var line in rtbRaw.Lines)
                {
                    if (i == 0)
                        detail += "missing or corrupted\n\rShowing the first ten lines of the file";
                    detail += "\n\r" + line;

                    if (i++ > 9)
                        break;
                }
                if (i == 0)
                {
                    detail += " file empty";
                    MessageBox.Show(detail,
                                    "Log File Decode Error",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Hand);
                    return;
                }

                // If the user asks for an attempt, the header is treated as unknown and lines that
                // cannot be decoded are skipped without being reported.
                DialogResult attempt = MessageBox.Show(
                    detail + "Would you like a load attempt?",
                    "Log File Decode Error",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Hand);

                if (attempt == DialogResult.Yes)
                {
                    i = 2; // start from line[0], not line[1]
                    LogVersion = 0; // just for now - sometime less than '1'

                    // With headerDecoded false, the device comes from the file name and the
                    // failure report ignores lines that fail to decode.
                    headerDecoded = false;
                }
                else
                    return;
            }

            // All Synergy CSV headings are the same 

            if (headerDecoded)
                header = rtbRaw.Lines[0].ToString().Substring(0, 3);
            else
            {
                // Without a header the device is guessed from the name: a name ending in
                // upper-case LOG is Agility, and anything else is Synergy.
                if (Helper.LogFileName.EndsWith("LOG"))
                    header = "AGY";
                else
                    header = "SGY";
            }

            // The three-character prefix picks the device and its parameter table; an unknown
            // prefix is treated as Synergy.
            switch (header)
            {
                case "AGY":
                    LogDevice = DeviceType.DeviceAgility;
                    sourceTable = AGYInfoCentre;
                    break;
                case "SGP":
                    LogDevice = DeviceType.DeviceSynergyPlus;
                    sourceTable = SGPInfoCentre;
                    break;
                case "SGY":
                default:
                    LogDevice = DeviceType.DeviceSynergy;
                    sourceTable = SGYInfoCentre;
                    break;
            }

            // only Agility supported at the moment
            string agilityHeadings = "";
            // Only Agility logs get a headings file; for every other device an empty path is
            // passed on to LogItem.
            if (LogDevice == DeviceType.DeviceAgility)
                agilityHeadings = docsFolder + "agy\\agyLogFileManual.txt";

            tabControl1.TabPages[1].Text = "Log (Version " + LogVersion + ")";

            LogItem le = null;

            DateTime dateTime = new DateTime();

            // The progress bar advances one step per line and stops at its maximum.
            pgbLogPDFCreate.Maximum = rtbRaw.Lines.Length;
            pgbLogPDFCreate.Value = 1;

            // For Agility, the headings are built from the file's lines and the headings file
            // before any item is created.
            if (LogDevice == DeviceType.DeviceAgility) LogHelper.ConstructHeadings(rtbRaw.Lines, agilityHeadings, sourceTable);

            ////////////////////////////////
            // Create failure report ///////
            ////////////////////////////////

            List<Tuple<string, string>> failureList = new List<Tuple<string, string>>();

            /////////////
            // start ////
            ////////////////////////////////

            foreach (string line in rtbRaw.Lines)
            {
                if (pgbLogPDFCreate.Value < pgbLogPDFCreate.Maximum) pgbLogPDFCreate.Value++;

                // Needed for Version 1.3.0.5
                // Otherwise it chrashes on empty lines
                //

                if (line == "")
                    continue;

                try
                {
                    // Each LogItem is built from one line; if the constructor throws, the line is
                    // recorded as a failure unless the header was unreadable.
                    le = new LogItem(line, LogVersion, firstRow && firstChunk, agilityHeadings, sourceTable);
                    // An empty Raw ends this call at once, so the picker, trip-label and ShowList
                    // steps below are not run for this chunk.
                    if (le.Raw == "") return; // the chunk has changed
                }
                catch (Exception ex)
                {
                    // In recovery mode, bad lines are expected and are simply skipped.
                    if (!headerDecoded) continue;

                    // Store errored lines
                    // Don't show now because Application refuses to respond to button clicking
                    // Show them all at the end of the log decode (below)

                    failureList.Add(new Tuple<string, string>(line, ex.Message));
                    continue;
                }

                //***************************************************************************
                //  First attempt to guess whether we have a legitimate piece of data
                //***************************************************************************


                if (i >= 2)
                {
                    // create a date time from the LogItem for read
                    string dtStr = "?";

                    try
                    {
                        // Items that leave Date_Stamp null carry their date and time on their
                        // child item instead.
                        if (le.Date_Stamp == null)
                            dtStr = le.child.Date_Stamp + " " + le.child.Time_Stamp;
                        else
                            dtStr = le.Date_Stamp + " " + le.Time_Stamp;

                        // Wrong number of elements, must be some corruption
                        if (dtStr == "- -")
                        {
                            failureList.Add(new Tuple<string, string>(line, "Wrong number of elements, must be some corruption"));
                            continue;
                        }

                        // A line whose date and time do not parse is reported and dropped before i
                        // is incremented, so it neither counts as a decoded line nor joins the
                        // lists.
                        dateTime = DateTime.Parse(dtStr);
                    }
                    catch
                    {
                        failureList.Add(new Tuple<string, string>(line, "Can't convert [" + dtStr + "] To Date/Time"));
                        continue;
                    }
                }

                ////////////////////////////////////////////
                //  Handle for the first line of log data //
                ////////////////////////////////////////////

                if (i++ == 2 && firstChunk)
                {
                    // Now setup the minimum, not all files start with 1
                    // as the log goes round and round by 0 and up to 64000 again

                    EventNumber = int.Parse(le.Event_Entry);
                    // The comparison above tests i before it is incremented. The third decoded
                    // line of the first chunk, or the first line in recovery mode, seeds the
                    // starting event number and the date range. For example, if that line's entry
                    // is 500, both spinners top out at 500 for now and numbering starts from 500.
                    nudMinEvent.Maximum = nudMaxEvent.Maximum = EventNumber;
                    nudMinEvent.Value = EventNumber;
                    nudMinEvent.Tag = nudMinEvent.Value;
                    minDateTime = dateTime;
                    maxDateTime = dateTime;

                    // Disable max/min date values
                    dTPFirst.MaxDate = DateTime.MaxValue.AddYears(-2);
                    // MaxDate is widened on both pickers so that the MinDate values set after the
                    // loop are accepted even when they lie beyond an earlier log's range; a
                    // DateTimePicker rejects a MinDate above its MaxDate.
                    dTPLast.MaxDate = DateTime.MaxValue.AddYears(-2);
                }
                else if (i > 2)
                {
                    // Ok so we can do better
                    if (DateTime.Compare(dateTime, minDateTime) < 0) minDateTime = dateTime;
                    // Lines after the seeding line widen the range in every chunk; the first two
                    // decoded lines of each chunk are never included.
                    if (DateTime.Compare(dateTime, maxDateTime) > 0) maxDateTime = dateTime;
                }

                firstRow = false;

                // Only items that have a child are listed, and it is the child that the grid shows
                // and the lists hold.
                if (le.child != null)
                {
                    // The trip count adds up across chunks and is taken from the parent's
                    // Event_Type.
                    if (le.Event_Type == "Trip") TripCount++;

                    PreFilteredLogItems.Add(le.child);

                    // In the first chunk, an entry of 1 restarts numbering at 1. Every other item
                    // is renumbered from EventNumber, so after a start of 5 the items become 5, 6,
                    // 7 whatever numbers they carried. PropertyValues[0] is overwritten as well,
                    // because the Agility grid takes its first column from it.
                    if (firstChunk && le.Event_Entry == "1")
                        EventNumber = 1;
                    else
                    {
                        le.Event_Entry = EventNumber.ToString();
                        le.child.Event_Entry = le.Event_Entry;
                        if (le.child.PropertyValues != null) le.child.PropertyValues[0] = le.Event_Entry;
                    }

                    GridLogItems.Add(le.child);

                    EventNumber++;
                }
            }

            // le is the last line decoded; if it was renumbered, its entry is the last number
            // handed out, so the spinners cover the whole load.
            nudMaxEvent.Minimum = nudMinEvent.Value;
            nudMaxEvent.Maximum = int.Parse(le.Event_Entry);
            nudMaxEvent.Value = nudMaxEvent.Maximum;
            // Each spinner's limit follows the other's value, so the minimum cannot pass the
            // maximum.
            nudMinEvent.Maximum = nudMaxEvent.Value;

            nudMaxEvent.Tag = nudMaxEvent.Value;

            // The date filter covers whole days, from midnight of the earliest day to 23:59:59 of
            // the latest; for example, an earliest reading at 14:05 puts the lower bound at 00:00
            // of that day.
            dTPLast.MinDate = new DateTime(minDateTime.Year, minDateTime.Month, minDateTime.Day, 0, 0, 0);
            dTPFirst.MinDate = dTPLast.MinDate;
            dTPFirst.Value = dTPFirst.MinDate; // Don't want to filter date below current
            dTPFirst.Tag = dTPFirst.MinDate;

            dTPLast.MaxDate = new DateTime(maxDateTime.Year, maxDateTime.Month, maxDateTime.Day, 23, 59, 59);
            dTPFirst.MaxDate = dTPLast.MaxDate;

            // dateTime now holds the last line's time; if that is earlier than the newest time
            // seen, the clock went backwards at some point, and the picker keeps its current value
            // instead.
            if (DateTime.Compare(dateTime, maxDateTime) < 0)
            {
                MessageBox.Show("The dates in this file step back in time\r\n" +
                                "If this is happening after a power cycle\r\n" +
                                "then the devices real time clock is faulty", "Log Warning",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                dateTime = dTPLast.Value;
            }
            dTPLast.Value = dateTime;
            dTPLast.Tag = dateTime;

            // Do the trip count on the unfiltered list

            if (PreFilteredLogItems.Count > 0)
            {
                // For example, 5 trips among 40 items gives 12.5%, which is above 10%, so the
                // label turns red.
                double perCent = ((double)TripCount / (double)PreFilteredLogItems.Count) * 100;

                lblFails.Text = string.Format("Trips {0} ({1:0.0}%)", TripCount, perCent);

                if (perCent > 10) // 10% is a lot of trips, there may be a problem, so make it obvious

                    lblFails.BackColor = Color.Red;
                else
                    lblFails.BackColor = Color.Transparent;
            }

            // Binding happens only on the last chunk; earlier chunks only refresh the column
            // setup.
            ShowList(false, true, lastChunk);

            // Error report

            if (failureList.Count > 0)
            {
                // Shown without blocking once decoding is done, so all failures appear together in
                // one list.
                frmErrorReportList frmErrorReportList = new frmErrorReportList(failureList);
                frmErrorReportList.Description = "The following list shows lines of log data that " +
                                                 "could not be successfully decoded.";
                frmErrorReportList.Show();
            }
        }

        /// <summary>
        /// Fills the event checklist with each distinct Event_Type in PreFilteredLogItems and ticks
        /// them all. stopEventSelector stops the ItemCheck handler from refiltering the grid on
        /// every tick. That handler still adds each ticked type to logEventsShowing, so the
        /// checklist and the dictionary end up matching.
        /// </summary>
        private void ConStructEventSelector()
        {
            stopEventSelector = true;

            // Reconstruct the event types in the list box clbEventSelecter

            clbEventSelecter.Items.Clear();
            string ttip = "";

            foreach (LogItem le in PreFilteredLogItems)
            {
                if (le.Event_Type != null)
                {
                    if (!clbEventSelecter.Items.Contains(le.Event_Type))
                    {
                        clbEventSelecter.Items.Add(le.Event_Type);
                    }
                }
            }

            tt.SetToolTip(clbEventSelecter, ttip.Trim());

            // Tick all the Event types

            for (int i = 0; i < clbEventSelecter.Items.Count; i++)
                clbEventSelecter.SetItemChecked(i, true);

            stopEventSelector = false;
        }

        #endregion ------------------------------ Table select combo box

        // Chart ---------------------- Chart -----------------------------------------

        // closes the graph pane
        private void CloseGraph()
        {
            while (chartMain.Series.Count > 0) chartMain.Series.RemoveAt(0);

            // The chosen column names are cleared along with the series, and the chart pane is
            // collapsed so the grid gets the space.
            mYDataNames.Clear();

            chartMain.Series.Clear();

            chartMain.Visible = false;

            splitContainer1.Panel2Collapsed = true;
        }

        /// <summary>
        /// Builds one line series per name in YDataNames, plotting each log item's value for that
        /// column against its date and time. Only items with a numeric value inside the
        /// event-number spinners and the date pickers are plotted, so the chart follows the grid's
        /// range filters but not its event-type filter.
        /// </summary>
        private void LoadGraph(List<string> YDataNames)
        {
            chartMain.Series.Clear();

            int j = 0;

            // Series colours repeat every ten names, so the eleventh series is blue again.
            List<Color> colors = new List<Color>()
            {
                Color.Blue,
                Color.Green,
                Color.DarkOrange,
                Color.Cyan,
                Color.DarkCyan,
                Color.Brown,
                Color.Red,
                Color.Purple,
                Color.DarkOliveGreen,
                Color.Aqua
            };

            foreach (var Yaxis in YDataNames)
            {

                Series series1 = new Series(Yaxis);

                if (PreFilteredLogItems != null)
                {
                    series1.ChartType = SeriesChartType.Line;
                    series1.IsVisibleInLegend = false;
                    series1.Legend = "Legend1";
                    series1.MarkerColor = colors[j % 10];
                    series1.Color = colors[j % 10];
                    series1.MarkerSize = 10;
                    // The marker style comes from the series position, one past j.
                    series1.MarkerStyle = (MarkerStyle)(j + 1);
                    series1.Name = Yaxis;
                    series1.SmartLabelStyle.Enabled = false;
                    series1.XValueType = ChartValueType.DateTime;
                    series1.YValueType = ChartValueType.Double;
                    series1.ChartArea = "ChartArea1";
                    series1.ChartType = SeriesChartType.Line;
                    series1.Points.Clear();

                    // The grid header text is mapped back to the column name, which is the name
                    // the items use for the property; if no header matches, the name is used as
                    // given.
                    string YaxisCSV = Yaxis;

                    foreach (DataGridViewTextBoxColumn dcol in dgvLog.Columns)
                        if (dcol.HeaderText == YaxisCSV)
                            YaxisCSV = dcol.Name;

                    foreach (LogItem lg in PreFilteredLogItems)
                    {
                        // plot points for each point
                        lg.StringPropertyByName = YaxisCSV;

                        double yAxis;

                        // StringPropertyByName is set to the column name and then read back as
                        // text; values that do not parse as a double are skipped.
                        if (double.TryParse(lg.StringPropertyByName, out yAxis))
                        {
                            // Plot only values between max and minimum event number and dates
                            DateTime dt = DateTime.Parse(lg.Date_Stamp + " " + lg.Time_Stamp);
                            int evNum = int.Parse(lg.Event_Entry);

                            // Both limits are inclusive.
                            if (evNum <= nudMaxEvent.Value && evNum >= nudMinEvent.Value &&
                                DateTime.Compare(dt, dTPLast.Value) <= 0 && DateTime.Compare(dt, dTPFirst.Value) >= 0)

                                series1.Points.AddXY(DateTime.Parse(lg.Date_Stamp + " " + lg.Time_Stamp), yAxis);
                        }
                    }

                    chartMain.Series.Add(series1);

                    // The first series titles the primary Y axis and the second titles the
                    // secondary one; later series give no axis title.
                    if (j == 0)
                        chartMain.ChartAreas[0].AxisY.Title = Yaxis;

                    if (j == 1)
                        chartMain.ChartAreas[0].AxisY2.Title = Yaxis;

                    j++;
                }

                chartMain.Visible = true;
            }

            // The pane opens only if at least one series was added.
            if (j > 0)
            {
                splitContainer1.Panel2Collapsed = false;

                DoXAxisLabels();

                selectedSeries = 0;
            }
        }

        // Grid ------------------ Grid -----------------------------------------------------

        // saves the last cell entered
        private void dgvLog_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            lastCellEnteredColIndex = e.ColumnIndex;
            lastCellEnteredRowIndex = e.RowIndex;
        }

        private void dgvLog_DragOver(object sender, DragEventArgs e)
        {
            // While something is dragged over the grid, it scrolls one row per event when the
            // pointer is within 40 pixels of its top or 10 pixels of its bottom, in screen
            // coordinates, as long as there is a row further in that direction.
            e.Effect = DragDropEffects.Move;

            if (e.Y <= PointToScreen(new Point(dgvLog.Location.X, dgvLog.Location.Y)).Y + 40 && dgvLog.FirstDisplayedScrollingRowIndex > 0)
                dgvLog.FirstDisplayedScrollingRowIndex -= 1;

            if (e.Y >= PointToScreen(new Point(dgvLog.Location.X + dgvLog.Width, dgvLog.Location.Y + dgvLog.Height)).Y - 10 && dgvLog.FirstDisplayedScrollingRowIndex < dgvLog.RowCount - 1)
                dgvLog.FirstDisplayedScrollingRowIndex += 1;
        }

        private void dgvLog_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
        }

        #region Filters - These are re-apply filters after a change has occured

        // Filter 1: Event Selector
        // Filter 2: Filter event number range
        // Filter 3: Filter date time range

        private void ApplyLogRowFilters()
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            // Binding is suspended while rows are hidden and resumed at the end; the grid is also
            // hidden and its drawing paused so the pass does not repaint row by row.
            CurrencyManager currencyManager1 = (CurrencyManager)dgvLog.BindingContext[dgvLog.DataSource];
            currencyManager1.SuspendBinding();
            // Event, date and time columns: Agility headings are spaced, Synergy properties underscored
            string sp = LogDevice == DeviceType.DeviceAgility ? " " : "_";

            dgvLog.Visible = false;
            dgvLog.SuspendDrawing();

            LogRowsVisible = 0;
            
            pgbLogPDFCreate.Heading = "Applying Event and Date/Time Filters";
            pgbLogPDFCreate.Maximum = dgvLog.Rows.Count;
            pgbLogPDFCreate.Value = 0;
            pgbLogPDFCreate.Visible = true;

            // Filter Number Three
            int sTicks = MSTicks(dTPFirst.Value);
            // Both picker values and each row's time are reduced by MSTicks to comparable counts;
            // a row outside the range is hidden whatever its type.
            int eTicks = MSTicks(dTPLast.Value);

            foreach (DataGridViewRow drow in dgvLog.Rows)
            {
                DateTime d;
                long dRowTicks;
                pgbLogPDFCreate.Value++;

                // Rows with no event type are left as they are, but they are still counted if
                // visible.
                if (drow.Cells["Event" + sp + "Type"].Value != null)
                {
                    // Check Date and Time
                    string dTime = drow.Cells["Date" + sp + "Stamp"].Value.ToString() + " " +
                                   drow.Cells["Time" + sp + "Stamp"].Value.ToString();
                    d = DateTime.Parse(dTime);

                    dRowTicks = MSTicks(d); // Ticks in ms

                    // A row inside the range is shown only when its event type is a key of
                    // logEventsShowing, meaning it is ticked in the checklist.
                    if (dRowTicks < sTicks || dRowTicks > eTicks)
                        SetRowVisible(currencyManager1, drow, false);
                    else
                        SetRowVisible(currencyManager1, drow, logEventsShowing.ContainsKey(drow.Cells["Event" + sp + "Type"].Value.ToString()));
                }

                if (drow.Visible) LogRowsVisible++;
            }

            RefreshLogCellCountLabel();

            Application.DoEvents();
            pgbLogPDFCreate.Visible = false;
            dgvLog.ResumeDrawing();
            dgvLog.Visible = true;
            currencyManager1.ResumeBinding();

            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        // A select event has had its state changed
        private void clbEventSelecter_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Recover the event type from format "CodeNumber :" = e.g. "1 : TripCount"
            string evType = clbEventSelecter.Items[e.Index].ToString().Split(':')[0].Trim();
            // ItemCheck fires before the box changes, so the new state is taken from e.NewValue
            // rather than from the list.
            bool indexSelected = e.NewValue == CheckState.Checked;

            // The dictionary holds only ticked types; the key test avoids adding a key twice or
            // removing one that is not there.
            bool hasKey = logEventsShowing.ContainsKey(evType);

            if (indexSelected)
            {
                if (!hasKey)
                    logEventsShowing.Add(evType, true);
            }
            else
            {
                if (hasKey)
                    logEventsShowing.Remove(evType);
            }

            // The dictionary is updated even during bulk ticking; only the grid refilter waits.
            if (stopEventSelector) return;

            ApplyLogRowFilters();
        }

        #endregion ------------------

        // Binds the log items to the grid and sets which columns are visible
        private void SortAndBind(bool sort, bool ShowDefaultColumns)
        {
            // Asign the headers, note that they have to be in the same order as file created

            if (LogDevice == DeviceType.DeviceAgility)
            {
                // For Agility, a DataTable is built with one string column per heading of the
                // first item, in heading order; this needs GridLogItems to hold at least one item.
                DataTable logRows = new DataTable();

                // Fetch the bastard names as they may be different
                Dictionary<string, Tuple<viewerGroup, int>> headings = GridLogItems[0].PropertyHeaders;

                // Create the columns
                foreach (KeyValuePair<string, Tuple<viewerGroup, int>> hd in headings)
                {
                    logRows.Columns.Add(hd.Key, typeof(string));
                }

                foreach (LogItem item in GridLogItems)
                {
                    DataRow drow = logRows.NewRow();
                    int i = 0;
                    foreach (string value in item.PropertyValues)

                    {
                        if (i >= headings.Count) // happens if source file contains more columns than defined structure.headings 
                            break;
                        // Values are placed by position, so the nth value fills the nth heading.
                        drow[i++] = value;

                    }

                    logRows.Rows.Add(drow);
                }

                dgvLog.AutoGenerateColumns = true;
                dgvLog.DataSource = logRows;

                // Align columns all right aligned
                dgvLog.Columns["Date Stamp"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgvLog.Columns["Time Stamp"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgvLog.Columns["Time Delta (s)"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
            else
            {
                dgvLog.DataSource = null; //Reset name right column order (list order does not guarantee this) as per heading structure
                // Synergy items are bound as objects, so the grid creates a column for each public
                // property.
                List<LogItem> logRows = GridLogItems.ToList();

                dgvLog.AutoGenerateColumns = true;

                dgvLog.DataSource = logRows;

                // Align columns all right aligned
                dgvLog.Columns["Date_Stamp"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgvLog.Columns["Time_Stamp"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgvLog.Columns["Time_Delta__s"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }

            LogColumnsVisible = 0;

            foreach (DataGridViewTextBoxColumn clm in dgvLog.Columns)
            {
                clm.SortMode = DataGridViewColumnSortMode.Programmatic;
                clm.HeaderText = clm.Name.Split('<')[0]; // strip out < so it unicode as a < will create a Htp tag

                // Synergy property names are turned into readable headers. For example,
                // Time_Delta__s becomes Time_Delta (s) and then Time Delta (s), and a name
                // containing __d ends in (°).
                if (LogDevice == DeviceType.DeviceSynergy)
                {
                    // Triple underscores become a dash before the double-underscore rule, which
                    // would otherwise match them.
                    if (clm.HeaderText.Contains("___"))
                        clm.HeaderText = clm.HeaderText.Replace("___", "-");

                    if (clm.HeaderText.Contains("__"))
                    {
                        clm.HeaderText = clm.HeaderText.Replace("__d", "__°");
                        clm.HeaderText = clm.HeaderText.Replace("__p", "__%");
                        clm.HeaderText = clm.HeaderText.Replace("__", " (") + ")";
                    }

                    clm.HeaderText = clm.HeaderText.Replace('_', ' ');
                }

                // Columns with no LogColumn entry are hidden. A known column shows when it belongs
                // to the current mask group, or always in Advanced mode, unless it is marked
                // always hidden.
                if (LogDict.ContainsKey(clm.DataPropertyName))
                {
                    LogColumn dc = LogDict[clm.DataPropertyName];
                    bool showColumn = (dc.MaskGroup == maskGroup || maskGroup == MaskGroup.MGAdvanc) && !dc.AlwayHidden;
                    clm.Visible = showColumn;
                    if (showColumn) LogColumnsVisible++;
                }
                else
                    clm.Visible = false;
            }

            dgvLog.ClearSelection();
            RefreshLogCellCountLabel();
        }

        /// <summary>
        /// Rebuilds the column definitions and the column selector tree for the current device and
        /// log version. The grid is bound through SortAndBind only when bind is set and LogBound is
        /// false. The first displayed column is remembered and restored so the view does not jump.
        /// </summary>
        private void ShowList(bool sortBefore, bool showDefaultColumns, bool bind)
        {
            // Nothing is done while the form is loading.
            if (loading) return;

            Application.DoEvents();
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            // Any device other than Agility takes its columns from the Synergy table.
            LogColumns logColumns = new LogColumns(LogDevice, LogDevice == DeviceType.DeviceAgility ? AGYInfoCentre : SGYInfoCentre);
            LogList = logColumns.ColumnList;

            // Extra columns for Synergy logs
            if (LogDevice == DeviceType.DeviceSynergy)
            {
                // Synergy service code is different
                if (LogVersion > 3)
                    LogList.Add(new LogColumn("Service_Code_Controller", false, "", MaskGroup.MGAdvanc, 10, ColHeadColours.COL_ADVAN, ref SGYInfoCentre));
                else
                    LogList.Add(new LogColumn("Start_Saving_Level", false, "", MaskGroup.MGAdvanc, 10, ColHeadColours.COL_ADVAN, ref SGYInfoCentre));

                // For example, version 4 gets Service_Code_Controller and TripDecoded, version 6
                // gets only Service_Code_Controller, and version 3 gets Start_Saving_Level and
                // TripDecoded.
                if (LogVersion < 6)
                    LogList.Add(new LogColumn("TripDecoded", false, "", MaskGroup.MGAdvanc, 10, ColHeadColours.COL_ADVAN, ref SGYInfoCentre));
            }

            LogDict = new Dictionary<string, LogColumn>();

            // Property names must be unique, because Add throws on a repeated key.
            foreach (LogColumn lc in LogList) LogDict.Add(lc.PropertyName, lc); // reindex for faster lookup


            int fc = dgvLog.FirstDisplayedScrollingColumnIndex;

            // Control which columns are displayed

            if (rdAdvanced.Checked) maskGroup = MaskGroup.MGAdvanc;
            // If neither radio button is checked, maskGroup keeps its previous value.
            if (rdStandard.Checked) maskGroup = MaskGroup.MGStanda;

            // Once the grid is bound, later calls do not rebind it even with bind true; only
            // column visibility and the tree are rebuilt.
            if (bind && !LogBound)
            {
                SortAndBind(sortBefore, showDefaultColumns);

                LogBound = true;
            }

            trvColumnSelector.Nodes.Clear();

            int shownColumns = 0;

            dgvLog.EnableHeadersVisualStyles = false;

            TreeNode groupNode = null;
            TreeNode columnNode = null;

            if (LogBound)
            {
                foreach (DataGridViewTextBoxColumn clm in dgvLog.Columns)
                {
                    string colproperty = clm.DataPropertyName;
                    if (LogDevice == DeviceType.DeviceSynergy) colproperty = colproperty.Replace(' ', '_'); // for some reason, this wants '_' before the bind
                    if (LogDict.ContainsKey(colproperty))
                    {
                        LogColumn lc = LogDict[colproperty];
                        trvColumnSelector.CheckBoxes = true;
                        // Columns are grouped in the tree by their group colour, with one top node
                        // per colour labelled with the group name.
                        if (!lc.AlwayHidden && (lc.MaskGroup == maskGroup || maskGroup == MaskGroup.MGAdvanc))
                        {
                            if (!trvColumnSelector.Nodes.ContainsKey(lc.GroupColour.ToString()))
                            {
                                groupNode = trvColumnSelector.Nodes.Add(lc.GroupColour.ToString(), lc.GroupName);
                                groupNode.BackColor = lc.GroupColour;
                                groupNode.Checked = dgvLog.Columns[clm.DataPropertyName].Visible;
                                // Groups whose name contains 2 start collapsed and unchecked.
                                if (!lc.GroupName.Contains("2")) groupNode.Expand();
                            }
                            else
                                groupNode = trvColumnSelector.Nodes[lc.GroupColour.ToString()];

                            columnNode = groupNode.Nodes.Add(clm.HeaderText);
                            columnNode.Name = clm.Name;
                            columnNode.BackColor = lc.GroupColour;
                            // The tree checks copy the visibility set by SortAndBind before the
                            // next step resets it from the LogColumn.
                            columnNode.Checked = dgvLog.Columns[clm.DataPropertyName].Visible;

                            if (lc.GroupName != null && lc.GroupName.Contains("2"))
                                groupNode.Checked = false;

                            clm.Visible = lc.Visible;
                            clm.HeaderCell.Style.BackColor = lc.GroupColour;
                            // Width is five pixels per unit, so a value of 10 gives 50.
                            clm.Width = lc.ColumnWidth * 5;
                            shownColumns++;
                        }
                        else
                            clm.Visible = false;
                    }
                }
            }

            try
            {
                // Restoring can throw if that column is now hidden or out of range, in which case
                // the scroll position is simply left where it is.
                dgvLog.FirstDisplayedScrollingColumnIndex = fc;
            }
            catch { }


            dgvLog.Refresh();

            System.Windows.Forms.Cursor.Current = Cursors.Default; // cursor was going to busy after data loaded

            Application.DoEvents();
        }

        private void dataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        // handler for tick button for event selector
        private void clbEventSelecter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A click selects an item; here the selection is turned into a toggle of its tick and
            // then cleared, so one click ticks or unticks it. The toggle raises ItemCheck, which
            // refilters the grid.
            int index = clbEventSelecter.SelectedIndex;
            if (index >= 0)
                clbEventSelecter.SetItemChecked(index, !clbEventSelecter.GetItemChecked(index)); // toggle checkbox
            clbEventSelecter.ClearSelected(); // prevent being show as selected
        }



        private void rbList_CheckedChanged(object sender, EventArgs e)
        {
            // handler for radio button for Advanced and Standard Logs
            RadioButton rbuttn = sender as RadioButton;
            if (rbuttn != null)
            {
                // Only a button that becomes checked calls ShowList; the button being cleared is
                // ignored, so the list is rebuilt once per switch.
                if (rbuttn.Checked) ShowList(true, false, true);
            }
        }



        #endregion
    }
}
