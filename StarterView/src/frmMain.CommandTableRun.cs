/*
 * Loads an XML command table into the Modbus grid, runs its rows once or on a repeating timer,
 * logs decoded values as comma-separated lines and plots graph-checked rows on a ZedGraph scope.
 * LoadCommandTableFile fills dgvMobusTalk and rebuilds GraphXData, which maps a row name to its
 * decoded-value cell. The one-shot button handler and tmrRepeaterTick both walk the grid rows.
 * CommandInstruction handles CMD rows, while other rows go to RefreshModbusRow or PostModbusRow.
 * Each timer tick adds decoded values to logLine and feeds graph rows to RefreshGraph, which sends
 * numbers to AddPointToTrace and other text to AddToStates. Shared state includes
 * row_item/row_count, logLine, AbortRun, skip_tick, skipAxisChangeEvent, curve_data, state_data
 * and start_tick, and myPane must be set by SetUpOscilloscope before any trace, state label or
 * axis handler uses it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net.Sockets;
using System.Data;
using ZedGraph;
using System.Drawing;
using Microsoft.Win32;
using System.Drawing.Printing;
using System.Diagnostics;
using System.DirectoryServices.AccountManagement;

namespace StarterView
{
    public partial class frmMain : Form
    {

        #region Command Table Loading

        private void LoadCommandTableFile(string fileName)
        {
            // The table is named after the connected device type, which ties the read to that
            // type. When ReadXml yields no rows, the file is reported as not fitting the current
            // device.
            DataTable dt = new DataTable(ModbusConnectDevice.ToString());

            foreach (DataGridViewColumn col in dgvMobusTalk.Columns)
            {
                // One string column is created per grid column, in grid order and named by header
                // text, so the DataTable columns can later be indexed with the same MODBUS_COL_*
                // constants as the grid.
                dt.Columns.Add(col.HeaderText, typeof(string));
                col.DataPropertyName = col.HeaderText;
            }
            dt.ReadXml(fileName);
            if (dt.Rows.Count == 0)
            {
                MessageBox.Show("Command Table file will not work with currently connected Device Type", "Load Command Table", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {

                lblCommandTableName.Text = fileName;
                mruCommandTables.AddRecentFile(fileName);

                dgvMobusTalk.Rows.Clear();
                foreach (DataRow r in dt.Rows)
                {
                    // Each field is read by the grid's column index constant, which works only
                    // because the DataTable columns were created in grid column order above.
                    string pnu = r.ItemArray[MODBUS_COL_PNU].ToString();
                    string name = r.ItemArray[MODBUS_COL_NAME].ToString();
                    string hexValue = r.ItemArray[MODBUS_COL_HEX_VALUE].ToString();
                    string decoded = r.ItemArray[MODBUS_COL_DECODE_VALUE].ToString();
                    string read = r.ItemArray[MODBUS_COL_READ_CHK].ToString();
                    string write = r.ItemArray[MODBUS_COL_WRITE_CHK].ToString();
                    string action = r.ItemArray[MODBUS_COL_ACTION_BTN].ToString();
                    string repeat = r.ItemArray[MODBUS_COL_ACTIVE_CHK].ToString();
                    string graph = r.ItemArray[MODBUS_COL_GRAPH_CHK].ToString();
                    string test = r.ItemArray[MODBUS_COL_TEST_CHK].ToString();
                    string minimum = r.ItemArray[MODBUS_COL_MIN_VALUE].ToString();
                    string maximum = r.ItemArray[MODBUS_COL_MAX_VALUE].ToString();
                    string result = r.ItemArray[MODBUS_COL_RESULT_REPORT].ToString();
                    string timeTo = r.ItemArray[MODBUS_COL_TIME_TO_CHK].ToString();
                    string timeOut = r.ItemArray[MODBUS_COL_TIME_TO_TIME_OUT].ToString();
                    string timeTaken = r.ItemArray[MODBUS_COL_TIME_TO_TIME_TAKEN].ToString();
                    // An empty test value is treated as unchecked ("0"), and its minimum, maximum
                    // and result are blanked so the row has consistent test cells.
                    if (test == "")
                    {
                        test = "0";
                        minimum = "";
                        maximum = "";
                        result = "";
                    }
                    // An empty time-to value likewise becomes unchecked, with a timeout of "0 ms"
                    // and no time taken.
                    if (timeTo == "")
                    {
                        timeTo = "0";
                        timeOut = "0 ms";
                        timeTaken = "";
                    }
                    // The array order must match the grid's column order, because Rows.Add fills
                    // cells by position.
                    dgvMobusTalk.Rows.Add(new object[] { pnu, name, hexValue, decoded, read, write, action, repeat, graph, test, minimum, maximum, result, timeTo, timeOut, timeTaken });
                }
                dgvMobusTalk.Refresh();

                // GraphXData is rebuilt on every load and keyed by row name. Two graph-checked
                // rows with the same name make Dictionary.Add throw.
                GraphXData = new Dictionary<string, DataGridViewCell>();

                foreach (DataGridViewRow r in dgvMobusTalk.Rows)
                {
                    // CMD rows get their own cell setup. Every other row must hold a PNU that
                    // uint.Parse accepts, or the parse below throws.
                    if (r.Cells[MODBUS_COL_PNU].Value.ToString() == "CMD")
                    {
                        SetCommandRowProperties(r);
                    }
                    else
                    {
                        DataGridViewButtonCell cell = r.Cells[MODBUS_COL_ACTION_BTN] as DataGridViewButtonCell;
                        // The action button is captioned "Get" when the read box is checked and
                        // "Set" otherwise.
                        cell.Value = ColumnCellChecked(r, MODBUS_COL_READ_CHK) ? "Get" : "Set";

                        //Set ReadOnly / Write Enable
                        bool ReadOnly=IsPNUReadOnly(uint.Parse(r.Cells[MODBUS_COL_PNU].Value.ToString()));
                        // The write checkbox state is set from whether the PNU is read-only.
                        SetCheckColumnState(r, MODBUS_COL_WRITE_CHK, ReadOnly);

                        // A limit cell may hold two parts joined by "McmrM": the text before it
                        // stays as the shown value and the text after it moves into the cell Tag.
                        // For example "5 VMcmrM0x0032" shows "5 V" with Tag "0x0032".
                        if (r.Cells[MODBUS_COL_MIN_VALUE].Value.ToString().Contains("McmrM"))
                        {
                            r.Cells[MODBUS_COL_MIN_VALUE].Tag = r.Cells[MODBUS_COL_MIN_VALUE].Value.ToString().Split(new string[] { "McmrM" }, StringSplitOptions.None)[1];
                            r.Cells[MODBUS_COL_MIN_VALUE].Value = r.Cells[MODBUS_COL_MIN_VALUE].Value.ToString().Split(new string[] { "McmrM" }, StringSplitOptions.None)[0];
                        }

                        if (r.Cells[MODBUS_COL_MAX_VALUE].Value.ToString().Contains("McmrM"))
                        {
                            r.Cells[MODBUS_COL_MAX_VALUE].Tag = r.Cells[MODBUS_COL_MAX_VALUE].Value.ToString().Split(new string[] { "McmrM" }, StringSplitOptions.None)[1];
                            r.Cells[MODBUS_COL_MAX_VALUE].Value = r.Cells[MODBUS_COL_MAX_VALUE].Value.ToString().Split(new string[] { "McmrM" }, StringSplitOptions.None)[0];
                        }

                        // This runs after the split above, so only limit cells that still lack a
                        // "0x" tag get one built from their value.
                        CorrectLegacyTag(r, MODBUS_COL_MAX_VALUE);
                        CorrectLegacyTag(r, MODBUS_COL_MIN_VALUE);

                        // Only non-CMD rows with the graph box checked are registered. The
                        // dictionary holds the cell itself, so RefreshGraph later reads its
                        // current text.
                        if (ColumnCellChecked(r, MODBUS_COL_GRAPH_CHK))
                            GraphXData.Add(r.Cells[MODBUS_COL_NAME].Value.ToString(), r.Cells[MODBUS_COL_DECODE_VALUE]);
                    }
                }
                // The progress bar maximum equals the row count, so the repeater loop can step it
                // once per row visited.
                prgRepeater.Value = 0;
                prgRepeater.Maximum = dgvMobusTalk.Rows.Count;

                // The file's folder is stored under the command-list registry name. The open
                // dialog starts in the folder that GetPathForFileType returns for the same file
                // type.
                Registry.SetValue(regKey, GetFilePathRegName(FileType.FileModbusCommandList), Path.GetDirectoryName(fileName));
                ManageEnableStateOfAllButtons();
            }
        }

        /// <summary>
        /// Loading needs a connected device, because LoadCommandTableFile names its DataTable after
        /// ModbusConnectDevice.
        /// </summary>
        private void commandTableToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if(ModbusConnectDevice== DeviceType.DeviceNone)
            {
                MessageBox.Show("Device needs to be connected before Command Table can be selected to load", "Load Command Table", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.Filter = "Command Table Files (*.xsv)|*.xsv";
                dialog.InitialDirectory = GetPathForFileType(FileType.FileModbusCommandList);
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    LoadCommandTableFile(dialog.FileName);
                }
                // Button states are re-evaluated even when the dialog is cancelled.
                ManageEnableStateOfAllButtons();
            }
        }

        /// <summary>
        /// A limit cell whose Tag is null, or does not contain "0x", gets its Tag rebuilt by
        /// PutRawValueIntoTag. Tags already in "0x" form are left as they are.
        /// </summary>
        private void CorrectLegacyTag(DataGridViewRow row, int cellIdx)
        {
            if (row.Cells[cellIdx].Tag == null || !row.Cells[cellIdx].Tag.ToString().Contains("0x"))
            {
                PutRawValueIntoTag(row, cellIdx);
            }
        }

        #endregion

        #region Logging

        /// <summary>
        /// Builds the CSV heading in logLine: "Seconds from start" followed by one name per grid
        /// row, in grid order, including CMD rows. It replaces the log text box with that single
        /// line.
        /// </summary>
        private void DoLogHeading()
        {
            logLine = "Seconds from start";
            for (int i = 0; i < dgvMobusTalk.Rows.Count; i++)
            {
                DataGridViewRow r = dgvMobusTalk.Rows[i];
                logLine += ("," + r.Cells[MODBUS_COL_NAME].Value.ToString());
            }
            txtModbusLog1.Text = logLine;
            txtModbusLog1.Refresh();
            // After a fresh heading, the copy-to-log-tab button is hidden and disabled.
            btnModbusLogToLogTab.Visible = false;
            btnModbusLogToLogTab.Enabled = false;
        }

        /// <summary>
        /// When logging is checked, this writes the heading and starts the first data line at time
        /// "0.000". It always resets the row cursor to the first row with a full row count, so the
        /// next timer tick begins a new pass. It then marks the log as running and always returns
        /// true.
        /// </summary>
        private bool StartModbusLog()
        {
            if (chkLogModbus.Checked == true)
            {
                DoLogHeading();
                logLine = "0.000";
            }
            row_item = 0;
            row_count = dgvMobusTalk.Rows.Count;
            ModLogRunning = true;
            return true;
        }

        /// <summary>
        /// Returns false when the dialog is cancelled, leaving nothing written. On OK it writes the
        /// whole log text with CRLF line ends and stores the chosen folder for the next save.
        /// </summary>
        private bool SaveLogToCSV()
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Command Log Files (*.LOG)|*.LOG|Excel CSV Files (*.CSV)|*.CSV";
            dialog.InitialDirectory = GetPathForFileType(FileType.FileModbusLog);
            
            DialogResult result = dialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                File.WriteAllText(dialog.FileName, txtModbusLog1.Text.Replace(Environment.NewLine, "\r\n"));
                Registry.SetValue(regKey, GetFilePathRegName(FileType.FileModbusLog), Path.GetDirectoryName(dialog.FileName));
            }
            else return false;
            return true;
        }

        private void btnSaveAsLog_Click(object sender, EventArgs e)
        {
            // Nothing is offered for saving while the log is empty.
            if (txtModbusLog1.Text != "")
            {
                SaveLogToCSV();
            }
        }
        #endregion

        #region Graphing

        /// <summary>
        /// Finds the graph cell registered under name and splits its text on spaces. A parsable
        /// first token becomes a trace point, using the second token as the unit, so "12.5 V" plots
        /// 12.5 with unit "V". Any other first token, such as "Running", is passed on as a state
        /// label at the same tick. Because dictionary keys are unique, at most one entry matches,
        /// and nothing happens before a table has been loaded.
        /// </summary>
        private void RefreshGraph(string name, double time_base_tick)
        {
            float fVal;
            int i = 0;
            if (GraphXData == null) return;
            foreach (KeyValuePair<string, DataGridViewCell> kvp in GraphXData)
            {
                if (name != kvp.Key) continue;
                
                string[] split = kvp.Value.Value.ToString().Split(' ');
                if (float.TryParse(split[0], out fVal))
                {
                    string unit = "";
                    if (split.Length > 1)
                        unit = split[1];

                    AddPointToTrace(name, time_base_tick, fVal, unit);
                }
                else
                {
                    AddToStates(name, time_base_tick, split[0]); //state
                }

                i++;
            }
        }

        /// <summary>
        /// Prepares the scope pane: it hooks the axis-change handler, empties the curve list and
        /// sets a 0–30 s X window with major steps of 5 and minor steps of 1. The Y2 axis stays
        /// hidden until AddPointToTrace adds a second trace. It always returns true.
        /// </summary>
        private bool SetUpOscilloscope()
        {
            // Get a reference to the GraphPane
            myPane = zgModbusOscil.GraphPane;

            // This handler keeps the X window width inside the time-base control's range whenever
            // the axes change.
            myPane.AxisChangeEvent += new GraphPane.AxisChangeEventHandler(myPane_AxisChangeEvent);

            // Set the Title
            myPane.Title.Text = "Scope";
            myPane.XAxis.Title.Text = "Time s";

            // Create curves of data
            myPane.CurveList = new CurveList();

            // This initial 30 s width is what AddPointToTrace keeps when it slides the window.
            myPane.XAxis.Scale.Min = 0;
            myPane.XAxis.Scale.Max = 30;
            myPane.XAxis.Scale.MinorStep = 1;
            myPane.XAxis.Scale.MajorStep = 5;
            myPane.XAxis.MajorGrid.IsVisible = true;

            // Move the Y tics and labels off of the chart rect
            myPane.YAxis.Scale.FontSpec.FontColor = Color.Black;
            myPane.YAxis.Title.FontSpec.FontColor = Color.Black;
            myPane.YAxis.MajorTic.IsOpposite = false;
            myPane.YAxis.MinorTic.IsOpposite = false;

            myPane.YAxis.MajorGrid.IsZeroLine = false;
            // Align the Y axis labels so they are flush to the axis
            myPane.YAxis.Scale.Align = AlignP.Inside;
            myPane.YAxis.Scale.Align = AlignP.Outside;

            // Hide the Y2 axis until a second trace is added
            myPane.Y2Axis.IsVisible = false;
            myPane.Y2Axis.Scale.FontSpec.FontColor = Color.Black;
            myPane.Y2Axis.Title.FontSpec.FontColor = Color.Black;
            myPane.Y2Axis.MajorTic.IsOpposite = false;
            myPane.Y2Axis.MinorTic.IsOpposite = false;
            // Display the Y2 axis grid lines
            myPane.Y2Axis.MajorGrid.IsVisible = true;
            // Align the Y2 axis labels so they are flush to the axis
            myPane.Y2Axis.Scale.Align = AlignP.Inside;

            // Fill the axis background with a gradient
            myPane.Chart.Fill = new Fill(Color.White, Color.LightGray, 45.0f);

            // Show the legend
            myPane.Legend.IsVisible = true;

            zgModbusOscil.IsShowHScrollBar = true;
            zgModbusOscil.IsShowVScrollBar = true;
            zgModbusOscil.IsAutoScrollRange = true;

            //this makes the scroll bar on the y axis (normally the x axis - as set above) but it does not get drawn
            zgModbusOscil.IsScrollY2 = true;

            zgModbusOscil.IsShowPointValues = true;

            // Make sure the Y axis is rescaled to accommodate actual data
            zgModbusOscil.AxisChange();
            // Force a redraw
            zgModbusOscil.Invalidate();
            return true;
        }

        /// <summary>
        /// Returns the position of key in curve_data's key enumeration, or -1 when the key is
        /// absent. The simulation branch of AddPointToTrace uses this position to choose a value
        /// range.
        /// </summary>
        int getIndexOfKey(string key)
        {
            int i = -1;
            foreach (string k in curve_data.Keys)
            {
                i++;
                if (key == k) return i;
            }
            return -1;
        }

        /// <summary>
        /// Keeps one list of (tick, state) pairs per name and records an entry only when the state
        /// differs from the last one stored. A repeated state therefore adds nothing. Each recorded
        /// change also places a text label on the chart at that tick and triggers a rescale and
        /// redraw.
        /// </summary>
        private void AddToStates(string StateBagName, double tick, string state)
        {
            var AddingStateChange = false;
            Tuple<double, string> state_tuple = new Tuple<double, string>(tick, state);

            if (!state_data.ContainsKey(StateBagName))
            {
                state_data.Add(StateBagName, new List<Tuple<double, string>>());
                state_data[StateBagName].Add(state_tuple);
                AddingStateChange = true;
            }
            else
            {
                Tuple<double, string> tup_curr_last = state_data[StateBagName].Last();
                if (state_tuple.Item2 != tup_curr_last.Item2)
                {
                    state_data[StateBagName].Add(state_tuple);
                    AddingStateChange = true;
                }
            }
            if (AddingStateChange)
            {
                // The X position is given in scale units, so the label stays at its time when the
                // axis scrolls, while Y is given as a fraction of the chart area.
                TextObj text = new TextObj(state, tick, 0, CoordType.XScaleYChartFraction, AlignH.Left, AlignV.Bottom);
                text.ZOrder = ZOrder.A_InFront;
                text.FontSpec.Border.IsVisible = true;
                text.FontSpec.Fill.IsVisible = true;
                text.FontSpec.Size = 10;
                text.FontSpec.Angle = 5;
                myPane.GraphObjList.Add(text);

                // Make sure the Y axis is rescaled to accommodate actual data
                zgModbusOscil.AxisChange();
                // Force a redraw
                zgModbusOscil.Invalidate();
            }
        }

        /// <summary>
        /// The first sighting of a trace name creates a 500-point rolling buffer, which keeps only
        /// the latest points, and a curve bound to that buffer. The first trace is red, titles the
        /// Y axis and fixes start_tick. Later traces go on the Y2 axis with a colour chosen by
        /// trace count (blue, dark cyan, purple, then teal for all further traces).
        /// </summary>
        private void AddPointToTrace(string TraceName, double tick, double value, string unit)
        {
            if (!curve_data.ContainsKey(TraceName))
            {
                curve_data.Add(TraceName, new RollingPointPairList(500));
                ZedGraph.LineItem myCurve = myPane.AddCurve(TraceName, curve_data[TraceName], Color.Blue, SymbolType.None);
                if (curve_data.Count == 1)
                {
                    myCurve.Color = Color.Red;
                    myPane.YAxis.Title.Text = TraceName + " " + unit;
                    start_tick = tick;
                }
                else
                {
                    switch (curve_data.Count)
                    {
                        case 2:
                            myCurve.Color = Color.Blue;
                            break;
                        case 3:
                            myCurve.Color = Color.DarkCyan;
                            break;
                        case 4:
                            myCurve.Color = Color.Purple;
                            break;
                        default:
                            myCurve.Color = Color.Teal;
                            break;
                    }

                    myCurve.IsY2Axis = true;
                    myCurve.Label = new ZedGraph.Label(TraceName, null);

                    // The Y2 title is appended to: the second trace adds its name and unit with no
                    // comma, and each later trace adds a comma first. For example "Speed rpm" then
                    // ",Torque Nm".
                    myPane.Y2Axis.Title.Text += (curve_data.Count == 2 ? "" : ",") + TraceName + " " + unit;
                    myPane.Y2Axis.IsVisible = true;
                }
            }

            if (OscilloscopeSimulation)
            {
                // In simulation the real value is replaced by a random one chosen by the trace's
                // position, then divided by 100. Position 0 gives 20.00–39.99, position 1 gives
                // 0.00–0.99, position 2 gives -2.00 to -0.01, and any later position gives
                // 2.00–3.99.
                switch (getIndexOfKey(TraceName))
                {
                    case 0: value = rnd.Next(2000, 4000); break;
                    case 1: value = rnd.Next(0, 100); break;
                    case 2: value = rnd.Next(-200, 0); break;
                    default: value = rnd.Next(200, 400); break;
                }
                value /= 100;
            }

            //subtract start tick from all we add is all things subsequenly added
            //this is so things remain in view
            tick -= start_tick;

            // Points are stored relative to start_tick, the tick of the first trace's first point.
            curve_data[TraceName].Add(tick, value);

            // Make sure the Y axis is rescaled to accommodate actual data and time window fixed
            Scale x = zgModbusOscil.GraphPane.XAxis.Scale;

            // When a point passes the right edge, the window slides while keeping its width. For
            // example, with Min 0, Max 30, MajorStep 5 and tick 31, Max becomes 36 and Min becomes
            // 6.
            if (tick > x.Max)
            {
                var time_window = x.Max - x.Min;
                x.Max = tick + x.MajorStep;
                x.Min = x.Max - time_window;
            }

            // Force a redraw
            zgModbusOscil.Invalidate();
        }

        /// <summary>
        /// Removes the curve whose label matches Name, if present, and drops its point buffer from
        /// curve_data.
        /// </summary>
        private void RemoveTraceFromOsilloscope(string Name)
        {
            int indx = myPane.CurveList.IndexOf(Name);
            if (indx != -1)
            {
                myPane.CurveList.RemoveAt(indx);
            }
            if (curve_data.ContainsKey(Name))
                curve_data.Remove(Name);
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// While skipAxisChangeEvent is set, the handler only records the current bounds. Otherwise
        /// a window strictly between the control's minimum and maximum milliseconds is accepted and
        /// copied into nudScopeTimeBase. Setting that value fires nudScopeTimeBase_ValueChanged
        /// with a zero width difference, so the bounds stay put. An out-of-range window is rolled
        /// back to the last bounds and, if that is narrower than the maximum, widened to it. For
        /// example, with a 60000 ms maximum, a rejected zoom from 0–30 s ends at 0–60 s.
        /// </summary>
        private void myPane_AxisChangeEvent(GraphPane pane)
        {
            if(skipAxisChangeEvent)
            {
                lastXMin = pane.XAxis.Scale.Min;
                lastXMax = pane.XAxis.Scale.Max;
                return;
            }
            // The flag is set before any axis or control changes, so the re-entrant calls they
            // cause only record bounds.
            skipAxisChangeEvent = true;
            int windowMs = Convert.ToInt32((pane.XAxis.Scale.Max - pane.XAxis.Scale.Min) * 1000);//in ms
            int maxWindowMs = Convert.ToInt32(nudScopeTimeBase.Maximum);
            int minWindowMs = Convert.ToInt32(nudScopeTimeBase.Minimum);
            if (windowMs < maxWindowMs && windowMs > minWindowMs)
            {
                nudScopeTimeBase.Value = windowMs;
                lastXMin = pane.XAxis.Scale.Min;
                lastXMax = pane.XAxis.Scale.Max;
            }
            else
            {
                pane.XAxis.Scale.Min = lastXMin;
                pane.XAxis.Scale.Max = lastXMax;
                if ((pane.XAxis.Scale.Max - pane.XAxis.Scale.Min) * 1000 < maxWindowMs)
                {
                    lastXMax = (lastXMin + (Convert.ToDouble(maxWindowMs) / 1000));
                    pane.XAxis.Scale.Max = lastXMax;
                }
            }
            skipAxisChangeEvent = false;
        }   

        /// <summary>
        /// Resizes the X window to the control's value in milliseconds, using the radio buttons to
        /// choose the fixed point. With a 0–30 s window and a new value of 40000, the difference is
        /// 10000 ms. End moves Min to -10 s, Centre gives -5 to 35 s, and Start moves Max to 40 s.
        /// The skip flag stops the axis-change handler from reverting the new window.
        /// </summary>
        private void nudScopeTimeBase_ValueChanged(object sender, EventArgs e)
        {
            int StartTimeMs = Convert.ToInt32(myPane.XAxis.Scale.Min * 1000);
            int EndTimeMs = Convert.ToInt32(myPane.XAxis.Scale.Max * 1000);
            int TimeWindow = EndTimeMs - StartTimeMs;
            int CentreTimeMs = StartTimeMs + (TimeWindow / 2);
            int WindowDiff = Convert.ToInt32(nudScopeTimeBase.Value) - TimeWindow;
            skipAxisChangeEvent = true;
            if (rdbTBEnd.Checked)
            {
                myPane.XAxis.Scale.Min = Convert.ToDouble((StartTimeMs - WindowDiff)) / 1000;
            }
            if (rdbTBCentre.Checked)
            {
                myPane.XAxis.Scale.Min = Convert.ToDouble((StartTimeMs - (WindowDiff/2))) / 1000;
                myPane.XAxis.Scale.Max = Convert.ToDouble((EndTimeMs + (WindowDiff / 2))) / 1000;
            }
            if (rdbTBStart.Checked)
            {
                myPane.XAxis.Scale.Max = Convert.ToDouble((EndTimeMs + WindowDiff)) / 1000;
            }
            zgModbusOscil.AxisChange();
            zgModbusOscil.Refresh();
            skipAxisChangeEvent = false;
        }

        /// <summary>
        /// Turns auto-scaling on for both Y axes for one AxisChange so they fit the data, then
        /// turns it off again. This freezes the fitted range for later rescaling calls until the
        /// next fit.
        /// </summary>
        private void btnFitGraph_Click(object sender, EventArgs e)
        {
            myPane.YAxis.Scale.MinAuto = true;
            myPane.YAxis.Scale.MaxAuto = true;
            myPane.Y2Axis.Scale.MinAuto = true;
            myPane.Y2Axis.Scale.MaxAuto = true;
            myPane.IsBoundedRanges = false;
            zgModbusOscil.AxisChange();
            zgModbusOscil.Invalidate();
            myPane.YAxis.Scale.MinAuto = false;
            myPane.YAxis.Scale.MaxAuto = false;
            myPane.Y2Axis.Scale.MinAuto = false;
            myPane.Y2Axis.Scale.MaxAuto = false;
        }

        /// <summary>
        /// Does the same one-time fit for the X axis.
        /// </summary>
        private void btnFitGraphX_Click(object sender, EventArgs e)
        {
            myPane.XAxis.Scale.MinAuto = true;
            myPane.XAxis.Scale.MaxAuto = true;
            myPane.IsBoundedRanges = false;
            zgModbusOscil.AxisChange();
            zgModbusOscil.Invalidate();
            myPane.XAxis.Scale.MinAuto = false;
            myPane.XAxis.Scale.MaxAuto = false;
        }
        #endregion

        #region Command Table Sequencing
        /// <summary>
        /// When col is Color.Empty, the row is marked by three leading spaces in the decoded value
        /// and unmarked by trimming leading whitespace. Any other colour leaves the text alone and
        /// sets the row background only when it differs.
        /// </summary>
        private void ModbusRowFlash(DataGridViewRow row, bool on, Color col)
        {
            if (on)
            {
                if (col == Color.Empty)
                    row.Cells[MODBUS_COL_DECODE_VALUE].Value = "   " + row.Cells[MODBUS_COL_DECODE_VALUE].Value;
            }
            else
            {
                if (col == Color.Empty)
                    row.Cells[MODBUS_COL_DECODE_VALUE].Value = row.Cells[MODBUS_COL_DECODE_VALUE].Value.ToString().TrimStart();
            }
            if (col != Color.Empty && row.DefaultCellStyle.BackColor != col)
                row.DefaultCellStyle.BackColor = col;
        }

        /// <summary>
        /// Reads two bytes from holding register PNU repeatedly, combining them low byte first, so
        /// bytes 0x34 and 0x12 give 0x1234 (4660). The loop ends only on a match or when AbortRun
        /// is set, and it pumps messages on every pass. It returns the elapsed time in
        /// milliseconds.
        /// </summary>
        private int PollUntilMatch(int PNU, int value_to_match)
        {
            List<byte> ret = new List<byte>();
            int value=0;
            Stopwatch sw = new Stopwatch();//For command table time taken
            sw.Start();

            do
            {
                ret = mbclient.GetHoldingRegisterByteList(PNU, 2);
                value = ret[0] + (ret[1] << 8);
                System.Windows.Forms.Application.DoEvents();//So Abort can end the wait
            } while (value != value_to_match && !AbortRun);
            sw.Stop();
            return Convert.ToInt32(sw.Elapsed.TotalMilliseconds);
        }

        /// <summary>
        /// Returns false for non-CMD rows so callers treat them as register rows. For a CMD row,
        /// the keyword is the name text before the first '.', so "X.1" gives "X". The row is tinted
        /// bisque while it runs and white afterwards. Keywords not handled below only flash the
        /// row.
        /// </summary>
        private bool CommandInstruction(DataGridViewRow row)
        {
            if (row.Cells[MODBUS_COL_PNU].Value.ToString() == "CMD")
            {
                ModbusRowFlash(row, true, Color.Bisque);
                System.Windows.Forms.Application.DoEvents();//So FLASH row is seen

                int delay = 1000;
                Stopwatch st = new Stopwatch();
                st.Start();
                string CMD = row.Cells[MODBUS_COL_NAME].Value.ToString().Split('.')[0];
                switch (CMD)
                {
                    case cnstDelayms:
                    case cnstWaitOn:
                    case cnstWaitOff:
                        // The decoded value is the delay in milliseconds and must parse as an int.
                        // During the wait the cell shows the remaining time, and the wait ends
                        // early on abort, or when the client reports alive (WaitOn) or not alive
                        // (WaitOff).
                        delay = int.Parse(row.Cells[MODBUS_COL_DECODE_VALUE].Value.ToString());
                        bool to = false;
                        while (st.ElapsedMilliseconds < delay && !AbortRun)
                        {
                            System.Windows.Forms.Application.DoEvents();
                            row.Cells[MODBUS_COL_DECODE_VALUE].Value = (delay - st.ElapsedMilliseconds);
                            switch (CMD)
                            {
                                case cnstWaitOff:
                                    if (!mbclient.IsAlive()) to = true;
                                    break;
                                case cnstWaitOn:
                                    if (mbclient.IsAlive()) to = true;
                                    break;
                            }
                            if (to) break;
                        }
                        // The original delay is written back so the row parses the same value on
                        // its next run.
                        row.Cells[MODBUS_COL_DECODE_VALUE].Value = delay;
                        break;
                    // A user prompt shows the decoded text in a message box titled with the row
                    // name and blocks until it is dismissed.
                    case cnstUserPrompt:
                        MessageBox.Show(row.Cells[MODBUS_COL_DECODE_VALUE].Value.ToString(), row.Cells[MODBUS_COL_NAME].Value.ToString());
                        break;
                }
                ModbusRowFlash(row, false, Color.White);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// The clicked button's Tag selects the mode: "Get" reads every read-checked row, "Set"
        /// writes every write-checked row, and "Do" does both in row order. This is refused while
        /// the loop timer runs.
        /// </summary>
        private void btnMobusTriggerSetsOrGets_Click(object sender, EventArgs e)
        {
            Button button = sender as Button;
            int GetCount = 0;
            int SetCount = 0;

            if(tmrRepeaterTick.Enabled)
            {
                MessageBox.Show("Running loop mode, so one shot " + button.Tag.ToString() + "s are not allowed", "One shot error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                btnModbusAbort.Enabled = true;
                // AbortRun is cleared here and checked before each row. When it is found set, it
                // is cleared again and the pass stops.
                AbortRun = false;
                foreach (DataGridViewRow r in dgvMobusTalk.Rows)
                {
                    if (AbortRun)
                    {
                        AbortRun = false;
                        break;
                    }

                    //DEAL WITH "CMD" and continue with next row
                    if (CommandInstruction(r)) continue;

                    DataGridViewCheckBoxCell cell_set = r.Cells[MODBUS_COL_WRITE_CHK] as DataGridViewCheckBoxCell;
                    DataGridViewCheckBoxCell cell_get = r.Cells[MODBUS_COL_TEST_CHK] as DataGridViewCheckBoxCell;
                    if (((button.Tag.ToString() == "Get") || (button.Tag.ToString() == "Do")) && ColumnCellChecked(r, MODBUS_COL_READ_CHK))
                    {
                        RefreshModbusRow(r);
                        DataGridViewCheckBoxCell cell_graph = r.Cells[MODBUS_COL_GRAPH_CHK] as DataGridViewCheckBoxCell;
                        GetCount++;
                    }

                    if (((button.Tag.ToString() == "Set") || button.Tag.ToString() == "Do") && ColumnCellChecked(r, MODBUS_COL_WRITE_CHK))
                    {
                        // A row being written is made read-only before its value is posted.
                        r.ReadOnly = true;
                        PostModbusRow(r);
                        SetCount++;
                    }
                }
                // The no-row warnings apply only to the "Get" and "Set" modes, never to "Do".
                if(button.Tag.ToString() == "Get" && GetCount < 1)
                {
                    MessageBox.Show("No parameters in table with get selected", "One shot error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                if ((button.Tag.ToString() == "Set" && SetCount < 1))
                {
                    MessageBox.Show("No parameters in table with set selected", "One shot error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                btnModbusAbort.Enabled = false;
            }
        }
        #endregion

        #region Command Table Looping
        /// <summary>
        /// skip_tick stops a tick from re-entering while an earlier one is still pumping messages
        /// inside CommandInstruction. The first tick starts ticker, which timestamps every log line
        /// and graph point. Later ticks count themselves in the timer Tag.
        /// </summary>
        private void tmrRepeaterTick_Tick(object sender, EventArgs e)
        {
            if (skip_tick) return;

            skip_tick = true;
            int real_progress = prgRepeater.Value;

            if (tmrRepeaterTick.Tag == null)
            {
                tmrRepeaterTick.Tag = 0;
                //Main row index zero
                ticker = new Stopwatch();
                ticker.Start();
            }
            else
            {
                int i = (int)tmrRepeaterTick.Tag;
                i++;
                tmrRepeaterTick.Tag = i;
            }

            // row_item + row_count always equals the row count, so each tick resumes at the
            // cursor. A tick ends after one active non-CMD row unless that row is the last. CMD
            // rows run inline, and each inactive row adds "-" to the line.
            while (row_count-->0)
            {
                //update progress bar
                if (prgRepeater.Value < prgRepeater.Maximum)
                    prgRepeater.Value++;
                else
                    prgRepeater.Value = prgRepeater.Minimum;

                DataGridViewRow r = dgvMobusTalk.Rows[row_item++];

                //DEAL WITH "CMD" rows without logging them
                if (!CommandInstruction(r))
                {
                    if (ColumnCellChecked(r, MODBUS_COL_ACTIVE_CHK))
                    {
                        //not for CMD Rows so set row back
                        prgRepeater.Value = real_progress;

                        // An active row is either written, when its write box is checked, or read
                        // and then plotted if graphed, never both.
                        if (ColumnCellChecked(r, MODBUS_COL_WRITE_CHK))//Set
                            PostModbusRow(r);
                        else
                        {
                            RefreshModbusRow(r);

                            //Poke Graph
                            if (ColumnCellChecked(r, MODBUS_COL_GRAPH_CHK))
                            {
                                RefreshGraph(r.Cells[MODBUS_COL_NAME].Value.ToString(), Convert.ToDouble(ticker.ElapsedMilliseconds) / 1000);
                            }
                        }

                        // For example, "Overtemp : 42" logs only "Overtemp", and other values are
                        // logged trimmed.
                        if (r.Cells[MODBUS_COL_DECODE_VALUE].Value.ToString().Contains(" :"))//assuming enum Alarms generations for logging by "alarm_type : alarm_data"
                            logLine += ("," + r.Cells[MODBUS_COL_DECODE_VALUE].Value.ToString().Split(' ')[0]);
                        else
                            logLine += ("," + r.Cells[MODBUS_COL_DECODE_VALUE].Value.ToString().Trim());
                        if (row_item < dgvMobusTalk.Rows.Count)
                            break;
                    }
                    else
                        logLine += (",-");
                }
                // At the end of the table the cursor wraps to the first row. When logging, the
                // finished line is appended, or, if the log is empty, the heading is written and
                // that line is dropped. A new line is then started with the elapsed seconds, for
                // example 1234 ms gives "1.234".
                if (row_item >= dgvMobusTalk.Rows.Count)
                {
                    row_item = 0;
                    row_count = dgvMobusTalk.Rows.Count;

                    if (chkLogModbus.Checked && ModLogRunning)
                    {
                        if (txtModbusLog1.Text == "")
                        {
                            DoLogHeading();
                        }
                        else
                            txtModbusLog1.AppendText(Environment.NewLine + logLine);
                        logLine = (Convert.ToDouble(ticker.ElapsedMilliseconds) / 1000).ToString("0.000");
                        lblLogCount.Text = logLine;
                    }
                    else
                        logLine = (Convert.ToDouble(ticker.ElapsedMilliseconds) / 1000).ToString("0.000");
                    break;
                }
            }
            skip_tick = false;
        }

        /// <summary>
        /// The new interval applies straight away, even while the loop is running.
        /// </summary>
        private void nudRepeaterTick_ValueChanged(object sender, EventArgs e)
        {
            tmrRepeaterTick.Interval = (int)nudRepeaterTick.Value;
        }

        /// <summary>
        /// The loop starts only if at least one row has its active box checked. A fresh start calls
        /// StartModbusLog, which resets the cursor and heading. A resume after a pause skips that
        /// call, so the row cursor and the partly built log line carry on.
        /// </summary>
        private void btnStartMBCycle_Click(object sender, EventArgs e)
        {
            bool any_selected = false;
            foreach(DataGridViewRow r in dgvMobusTalk.Rows)
            {
                if (ColumnCellChecked(r, MODBUS_COL_ACTIVE_CHK))
                {
                    any_selected = true;
                    break;
                }
            }
            if (any_selected)
            {
                tmrRepeaterTick.Interval = (int)nudRepeaterTick.Value;
                tmrRepeaterTick.Enabled = true;
                if (!LoggerPaused) StartModbusLog();
                btnStartMBCycle.Enabled = false;
                btnPauseMBCycle.Enabled = true;
                btnStopMBCycle.Enabled = true;
                LoggerPaused = false;
            }
            else
            {
                MessageBox.Show("No commands selected to be included in loop", "Command Table Loop Run Error");
            }
        }

        /// <summary>
        /// Pausing only stops the timer and leaves the row cursor and logLine untouched.
        /// LoggerPaused makes the next start resume instead of restarting the log.
        /// </summary>
        private void btnPauseMBCycle_Click(object sender, EventArgs e)
        {
            tmrRepeaterTick.Enabled = false;
            btnStartMBCycle.Enabled = true;
            btnPauseMBCycle.Enabled = false;
            btnStopMBCycle.Enabled = true;
            LoggerPaused = true;
        }
        #endregion

    }
}
