/*
 * Drives the main form's log grid, parameter language switching, log filters and the chart built
 * from log columns. A column header click toggles a "True"/"False" string in the column's Tag, and
 * the grid's "graph" menu action reads those flags, or falls back to the selected cells, to build
 * the series names passed to LoadGraph. The chart handlers share the fields selectedSeries,
 * yZoomed and leftButtonDown, while FindNearest, run on each mouse move, sets dataPosition and
 * currentGraphDT. "Show point in grid" then uses currentGraphDT to find the nearest visible log
 * row and highlights it through HighLightLogRow, which tracks one grey row and its saved colour.
 * The date pickers, event spinners and column tree keep one another and the grid columns
 * consistent.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using gfoidl.Windows.Forms;
using System.Collections.Generic;
using System.Xml.Linq;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using System.Diagnostics.Eventing.Reader;
using System.Drawing.Printing;
using System.Windows.Forms.DataVisualization.Charting;
namespace StarterView
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        #region Log Grids

        /// <summary>
        /// Toggles selection of a whole column. A Tag of "True" turns it off and "False" turns it
        /// on; a null or any other Tag leaves b true, so the first click selects. For example, Tag
        /// "True" gives b false, so every cell turns white and deselected and the Tag becomes
        /// "False". The last entered cell is deselected first.
        /// </summary>
        private void dataGridView_ColumnHeaderMouseClick_1(object sender, DataGridViewCellMouseEventArgs e)
        {
            dgvLog.Rows[lastCellEnteredRowIndex].Cells[lastCellEnteredColIndex].Selected = false;

            bool b=true;
            if ((string)dgvLog.Columns[e.ColumnIndex].Tag == true.ToString()) b = false;
            if ((string)dgvLog.Columns[e.ColumnIndex].Tag == false.ToString()) b = true;

            foreach (DataGridViewRow r in dgvLog.Rows)
            {
                r.Cells[e.ColumnIndex].Style.BackColor = b ? Color.DarkCyan : Color.White;
                r.Cells[e.ColumnIndex].Selected = b;
            }
            // Kept as bool.ToString() text because the "graph" menu action compares the Tag
            // against true.ToString().
            dgvLog.Columns[e.ColumnIndex].Tag = b.ToString();
        }

        private void lstColSelectMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowList(true, false, true);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            frmSaveScheme s = new frmSaveScheme();
            s.ShowDialog();
            // The column order is saved only when the dialog reports ToSave; the dialog is closed
            // and disposed either way.
            if(s.ToSave) dgvLog.SaveColumnOrder(s.Scheme);
            s.Close();
            s.Dispose();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // A sender whose text contains "Clear" unchecks every top-level node, and any other
            // button checks them all. Each change raises the tree's AfterCheck event.
            foreach (TreeNode tn in trvColumnSelector.Nodes)
                tn.Checked = !((Button)sender).Text.Contains("Clear");
        }

        #endregion

        #region AGY/SGY Languages

        /// <summary>
        /// Uses the Agility translator when ParamsDevice is Agility and the Synergy one for
        /// anything else. The new language is always stored, but names are retranslated only when
        /// parameters are loaded.
        /// </summary>
        private void RetranslateParams(int langID)
        {
            Languages Translater;
            switch (ParamsDevice)
            {
                case DeviceType.DeviceAgility: Translater = AGYTranslater; break;
                default: Translater = SGYTranslater; break;
            }
            int lastID = Translater.LanguageID;
            Translater.LanguageID = langID;
            if(ParameterItems!=null)
            {
                // Set before the loop, so every TranslateName call runs with the previous language
                // recorded as the original.
                Translater.OriginalLanguageID = lastID;
                foreach (ParameterItem pi in ParameterItems)
                   pi.Name = Translater.TranslateName(pi.Modbus, pi.Name);

                DoFilters();
                dgvParams.Refresh();
            }
        }
        #endregion

        #region Parameters Comparison

        /// <summary>
        /// Loads two files for comparison. ParameterItems is cleared, the first file is decoded
        /// with false, the raw text box is reloaded with the second file's plain text, and that
        /// file is decoded with true.
        /// </summary>
        private void DecodeParams(string firstFile, string secondFile) 
        {
            // clear out the warning / errors from duplicate devices
            ParameterItems = null;
            DecodeParams(firstFile, false);
            rtbRaw.Clear();
            rtbRaw.LoadFile(secondFile, RichTextBoxStreamType.PlainText);
            DecodeParams(secondFile, true);
        }

        /// <summary>
        /// Builds one translator and one information centre per device from text files under
        /// docsFolder, then links each centre back into its translator. Agility passes an empty
        /// second path and Synergy an empty third path.
        /// </summary>
        void LoadAllLookups()
        {
            //load Agility Lookups & Reference             
            AGYTranslater = new Languages(docsFolder + "agy\\agylanguage.txt", regKey, DeviceType.DeviceAgility);
            AGYInfoCentre = new ParameterInformation(docsFolder + "agy\\agyparameterdata.txt", "", docsFolder + "agy\\agyTripsManual.txt", AGYTranslater, DeviceType.DeviceAgility);
            AGYTranslater.ParametersInfo = AGYInfoCentre;

            //load Synergy Lookups & Reference             
            SGYTranslater = new Languages(docsFolder + "sgy\\sgystellanguage.txt", regKey, DeviceType.DeviceSynergy);
            SGYInfoCentre = new ParameterInformation(docsFolder + "sgy\\sgyparameterdata.txt", docsFolder + "sgy\\sgyapplications.txt", "", SGYTranslater, DeviceType.DeviceSynergy);
            SGYTranslater.ParametersInfo = SGYInfoCentre;
        }

        void LoadAgilityParams()
        {
            // Sets the device type first, so later retranslation picks the Agility translator.
            ParamsDevice = DeviceType.DeviceAgility;

            lstLanguagePicker.Items.Clear();
            foreach (string s in AGYTranslater.LanguageList)
                lstLanguagePicker.Items.Add(s);
            lstLanguagePicker.Visible = true;
            // Selects the translator's current LanguageID, which must be a valid index into the
            // list just added.
            lstLanguagePicker.SelectedIndex = AGYTranslater.LanguageID;
        }

        void LoadSynergyParams()
        {
            // Sets the device type first, so later retranslation picks the Synergy translator.
            ParamsDevice = DeviceType.DeviceSynergy;

            lstLanguagePicker.Items.Clear();
            foreach (string s in SGYTranslater.LanguageList)
                lstLanguagePicker.Items.Add(s);
            lstLanguagePicker.Visible = true;
            // Selects the translator's current LanguageID, which must be a valid index into the
            // list just added.
            lstLanguagePicker.SelectedIndex = SGYTranslater.LanguageID;
        }

        void ErrorOverloadMismatch()
        {
            MessageBox.Show("Selected file not the same type of that currently loaded",
            "Parameter Overload Not Allowed",
             MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        #endregion

        #region Charting

        private void dgvLog_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Only a column header cell has RowIndex -1 with ColumnIndex not -1. Data cells and
            // the corner cell clear the tooltip in the else branch.
            if(e.RowIndex == -1 && !(e.ColumnIndex==-1) )
            {
                bool found = false;
                string name = dgvLog.Columns[e.ColumnIndex].Name;

                // Looks up the column's Name first and takes the first LogList entry with that
                // HeaderName. If neither lookup matches, the tooltip keeps its previous text.
                foreach (LogColumn lc in LogList)
                    if (lc.HeaderName == name)
                    {
                        tt.SetToolTip(dgvLog, lc.Description);
                        found = true;
                        break;
                    }
                // workaround for syngergy which has comma followed by a space
                if(!found)
                {
                    // Falls back to the header text when the column name gave no match.
                    name = dgvLog.Columns[e.ColumnIndex].HeaderText;
                    foreach (LogColumn lc in LogList)
                        if (lc.HeaderName == name)
                        {
                            tt.SetToolTip(dgvLog, lc.Description);
                            break;
                        }
                }
            }
            else
            {
                tt.SetToolTip(dgvLog, "");
            }
        }

        private void dgvLog_MouseClick(object sender, MouseEventArgs e)
        {
             // Stored so the grid context menu opens at the last click position.
             mouseX = e.X;
             mouseY = e.Y;
        }

        // Mono narrows the selection to the clicked cell on a right-click, while Windows keeps it
        private void dgvLog_MouseDown(object sender, MouseEventArgs e)
        {
            // Captures the current selection on right-button down, so CellMouseClick can restore
            // it after the right-click has changed it.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
                selectionBeforeRightClick = dgvLog.SelectedCells.Cast<DataGridViewCell>().ToList();
        }

        private void dgvLog_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Right-clicks on column headers (RowIndex -1) are ignored.
            if (e.Button == System.Windows.Forms.MouseButtons.Right && e.RowIndex > -1)  // the Right Mouse Action
            {
                dgvLog.ClearSelection();
                // Rebuilds the selection from the captured list, so the menu acts on what was
                // selected before the right-click.
                selectionBeforeRightClick.ForEach(c => c.Selected = true);
                //show/hide the graph options 
                cmnuForDatagrid.Items[0].Enabled = dgvLog.SelectedCells.Count > 1;
                cmnuForDatagrid.Items[1].Enabled = dgvLog.SelectedCells.Count > 1;

                // show it
                cmnuForDatagrid.Show(dgvLog, new System.Drawing.Point(mouseX, mouseY));
            }
        }

        private void dgvLog_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks are ignored, so only data rows get highlighted.
            if (e.RowIndex < 0)
                return;

            HighLightLogRow(e.RowIndex);
        }

        #endregion

        #region ContextMenu for log viewer

        private void cmnuForDatagrid_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ToolStripItem ts = e.ClickedItem;

            // The clicked item's Tag names the action. Any Tag other than "copy" or "graph" does
            // nothing.
            switch (ts.Tag.ToString())
            {
                case "copy":
                    // select the log lines via the left menu and click on copy
                    Clipboard.SetDataObject(dgvLog.GetClipboardContent());
                    break;
                case "graph":
                    int grcounter = 0;
                    mYDataNames.Clear();

                    List<int> grencol = new List<int>();
                    DataGridViewColumn dataGridViewColumn = new DataGridViewColumn();
                    int column;
                    // First collects every visible column flagged "True" by a header click, in
                    // column order.
                    for (column = 0; column < dgvLog.Columns.Count; column++)
                    {
                        if ((string)dgvLog.Columns[column].Tag == true.ToString() && dgvLog.Columns[column].Visible)
                        {                            
                            grcounter++;
                            grencol.Add(column);                        
                            mYDataNames.Add(dgvLog.Columns[column].HeaderText);
                        }
                    }
                    // With no flagged column, it takes the column of each visible selected cell,
                    // each column once, in selection order. For example, cells in columns 3, 3 and
                    // 5 give grencol [3, 5] and two series names.
                    if (grcounter == 0) // ie is selected the cells
                        for (int a = 0; a < dgvLog.SelectedCells.Count; a++)
                            if (dgvLog.SelectedCells[a].Visible)
                        {
                            int iXIndex = dgvLog.SelectedCells[a].ColumnIndex;

                            if (!grencol.Contains(iXIndex))
                            {
                                grencol.Add(iXIndex);
                                mYDataNames.Add(dgvLog.Columns[iXIndex].HeaderText);
                            }
                        }
                    LoadGraph(mYDataNames);
                    // Run after LoadGraph so the labels match the new view.
                    DoXAxisLabels();
                    break;
            }
        }
        #endregion

        #region Graphs


        private void DoXAxisLabels()
        {
             // Lets pending messages run before the view bounds are read.
             Application.DoEvents();

            // Axis values are OLE Automation dates, counted in days, as the use of
            // DateTime.FromOADate below shows.
            double dMin = chartMain.ChartAreas[0].AxisX.ScaleView.ViewMinimum;
            double dMax = chartMain.ChartAreas[0].AxisX.ScaleView.ViewMaximum;
            double range = dMax - dMin;

            // Later checks override earlier ones, so they must go from widest to narrowest. A span
            // of 3 days or more keeps "yy/MM/dd", under 1 day uses HH:mm, and under 0.01 day (14.4
            // min) shows seconds. Under 0.0001 day (about 8.6 s) adds tenths, and under 0.00001
            // day (about 0.86 s) adds milliseconds. For example, a span of 0.5 gives "HH:mm".
            string Label = "yy/MM/dd";

            if (range < 3)
                Label = "yyyy/MM/dd HH";
            if (range < 1)
                Label = "HH:mm";
            if (range < 0.01)   // <<1._14  min
                Label = "HH:mm:ss";
            if (range < 0.0001)
                Label = "HH:mm:ss.f";
            if (range < 0.00001)
                Label = "HH:mm:ss.fff";

            chartMain.ChartAreas[0].AxisX.LabelStyle.Format = Label;
            chartMain.ChartAreas[0].AxisX.Title = "Time Span [" + DateTime.FromOADate(dMin).ToString("yyyy/MM/dd HH:mm:ss.fff") + " to " + DateTime.FromOADate(dMax).ToString("yyyy/MM/dd HH:mm:ss.fff") + "]";
        }

        private void ZoomGraph(bool zoomIn, bool yAxisZoom)
        {
            // Any exception from the chart is swallowed and the view is left as it was.
            try
            {
                double dMin = chartMain.ChartAreas[0].AxisX.ScaleView.ViewMinimum;
                double dMax = chartMain.ChartAreas[0].AxisX.ScaleView.ViewMaximum;
                double yMin = chartMain.ChartAreas[0].AxisY.ScaleView.ViewMinimum;
                double yMax = chartMain.ChartAreas[0].AxisY.ScaleView.ViewMaximum;
                double range = dMax-dMin;
                double yrange = yMax - yMin;
                // The scaled range is used as a half-width around the cursor. Zooming in gives a
                // window one fifth of the old span, and zooming out gives 2.2 times it. For
                // example, a view of 0 to 10 with the cursor at 5 zooms in to 4 to 6, or out to -6
                // to 16.
                if (zoomIn)
                { range /= 10.0; yrange /= 10.0; }
                else
                { range *= 1.1; yrange *= 1.1; }

                double NewMin = chartMain.ChartAreas[0].CursorX.Position - range;
                double NewMax = chartMain.ChartAreas[0].CursorX.Position + range;

                double yNewMin = chartMain.ChartAreas[0].CursorY.Position - yrange;
                double yNewMax = chartMain.ChartAreas[0].CursorY.Position + yrange;

                // Only one axis changes per call. A Y zoom sets yZoomed, so the next left click on
                // the chart does not switch series.
                if (yAxisZoom)
                {
                    yZoomed = true;
                    chartMain.ChartAreas[0].AxisY.ScaleView.Zoom(yNewMin, yNewMax);
                }
                else
                {
                    chartMain.ChartAreas[0].AxisX.ScaleView.Zoom(NewMin, NewMax);
                    DoXAxisLabels();
                }
            }
            catch
            {
            }
        }

        private void chartMain_MouseWheel(object sender, MouseEventArgs e)
        {
            // Wheel up zooms in and wheel down zooms out. The Y axis is zoomed while the left
            // button is held or Ctrl is pressed; otherwise the X axis is zoomed and its labels are
            // refreshed.
            ZoomGraph(e.Delta > 0, leftButtonDown || ModifierKeys == Keys.Control);
        }

        private void chartMain_KeyDown(object sender, KeyEventArgs e)
        {

            // Ctrl+Up and Ctrl+Down zoom the Y axis in and out, Ctrl+Right and Ctrl+Left zoom the
            // X axis in and out, and other keys are ignored.
            if (e.Modifiers == Keys.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.Up: ZoomGraph(true, true); break;
                    case Keys.Down: ZoomGraph(false, true); break;
                    case Keys.Right: ZoomGraph(true, false); break;
                    case Keys.Left: ZoomGraph(false, false); break;
                }
            }
        }

        private void chartMain_MouseEnter(object sender, EventArgs e)
        {
            // Focus moves to the chart on entry, so its KeyDown handler receives the Ctrl+arrow
            // keys.
            chartMain.Focus();
        }

        private void chartMain_MouseLeave(object sender, EventArgs e)
        {
            chartMain.Parent.Focus();
        }

        /// <summary>
        /// Binary search for the point of the selected series nearest to X, which relies on the
        /// series' X values being in ascending order. Here l is the high index and r the low one.
        /// As side effects it sets dataPosition and currentGraphDT (DateTime ticks). It returns
        /// null when there is no series or the series has no points. For example, X values 1, 2, 4,
        /// 8 with X = 5 narrow to r = 2 and l = 3. Then 8 - 5 = 3 is more than 5 - 4 = 1, so index
        /// 2 (value 4) is returned.
        /// </summary>
        private GraphPoint FindNearest(double X)
        {
            if (chartMain.Series.Count > 0)
            {
                DataPointCollection g = chartMain.Series[selectedSeries].Points;

                if (g.Count > 0)
                {
                    // binary search in O(log n)
                    int l = g.Count - 1; int r = 0; int p = 0; double Xin = 0;

                    while (true)
                    {
                        p = r + (l - r) / 2;
                        Xin = g[p].XValue;
                        if (X == Xin)
                        {
                            dataPosition = p;
                            currentGraphDT = DateTime.FromOADate(g[dataPosition].XValue).Ticks;
                            return new GraphPoint(Xin, g[p].YValues[0]);
                        }
                        else
                            if (l - r < 2)
                            {
                                // On an equal distance the higher index l wins.
                                if (g[l].XValue - X > X - g[r].XValue) dataPosition = r;
                                else dataPosition = l;
                                currentGraphDT = DateTime.FromOADate(g[dataPosition].XValue).Ticks;
                                return new GraphPoint(g[dataPosition].XValue, g[dataPosition].YValues[0]);
                            }
                            else if (X > Xin) r = p;
                            else l = p;
                    }
                }
            }
            return null;
        }

        private void chartMain_MouseMove(object sender, MouseEventArgs e)
        {
            double X = 0;
            // If the pixel cannot be converted to an axis value, nothing is updated.
            try { X = chartMain.ChartAreas[0].AxisX.PixelPositionToValue(e.X); }
            catch { return; }

            GraphPoint FoundPoint = FindNearest(X);

            if (FoundPoint != null)
            {
                // Both cursors snap to the nearest data point, not to the raw mouse position,
                // which is also the centre ZoomGraph zooms around.
                chartMain.ChartAreas[0].CursorX.Position = FoundPoint.X;
                chartMain.ChartAreas[0].CursorY.Position = FoundPoint.Y;

                // The cursor lines take the colour of the selected series' first point.
                chartMain.ChartAreas[0].CursorY.LineColor = chartMain.ChartAreas[0].CursorX.LineColor = chartMain.Series[selectedSeries].Points[0].Color;
                chartMain.ChartAreas[0].AxisY.Title = chartMain.Series[selectedSeries].Name;

                chartMain.ChartAreas[0].RecalculateAxesScale();

                // Relies on the chart having at least one Title.
                chartMain.Titles[0].Text =
                    "Time=" + FoundPoint.dtX.ToString("HH:mm:ss.fff ") + chartMain.Series[selectedSeries].Name + " = " + FoundPoint.Y.ToString();
            }
        }


        private void chartMain_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // A left click cycles selectedSeries and wraps to 0 past the last series. The
                // click right after a Y zoom only clears yZoomed and keeps the series.
                if(!yZoomed)
                { 
                    selectedSeries++;
                    if (!(selectedSeries < chartMain.Series.Count)) selectedSeries = 0;
                }
                yZoomed = false;
            }
            else
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    //store the position
                    mouseBeforeContextShownX = e.X;
                    // The stored position lets "show point in grid" return the mouse pointer here
                    // afterwards.
                    mouseBeforeContextShownY = e.Y;

                    //show/hide the hightlist menu options
                    cmnuForChart.Items[1].Enabled = chartMain.Series.Count > 1;


                    // Item 1 is enabled only with more than one series.
                    cmnuForChart.Show(chartMain, new System.Drawing.Point(e.X, e.Y));
                }
        }

        private void chartMain_MouseDown(object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                // leftButtonDown is read by the wheel handler to choose a Y-axis zoom.
                case System.Windows.Forms.MouseButtons.Left: leftButtonDown = true; break;
                case System.Windows.Forms.MouseButtons.Right:  break;
            }
        }

        private void chartMain_MouseUp(object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case System.Windows.Forms.MouseButtons.Left: leftButtonDown = false; break;
                case System.Windows.Forms.MouseButtons.Right: break;
            }
        }

        /// <summary>
        /// Finds the visible row whose ticks are closest to currentGraphDT, as set by FindNearest.
        /// Only a strictly smaller difference replaces the best, so the first row wins a tie. With
        /// no visible rows the result stays at row 0.
        /// </summary>
        private void showPointInGridToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int selectIndex = 0;
            long bestVal = long.MaxValue;
            
            foreach (DataGridViewRow row in dgvLog.Rows)
            {
                if (row.Visible)
                {
                    long r = 0;
                    // Agility rows keep ticks as text in the Helper.TicksCellIdx cell and are
                    // skipped when it is null. Other devices hold a long in the "RawTicks" cell.
                    if (LogDevice == DeviceType.DeviceAgility)
                    {
                        if (row.Cells[Helper.TicksCellIdx].Value == null) continue;
                        r = long.Parse(row.Cells[Helper.TicksCellIdx].Value.ToString());
                    }
                    else r = (long)row.Cells["RawTicks"].Value;
                    long diff = currentGraphDT - r;
                    if (diff < 0) diff *= -1;
                    if (diff < bestVal)
                    {
                        bestVal = diff;
                        selectIndex = row.Index;
                    }
                }
            }
            HighLightLogRow(selectIndex);
            dgvLog.FirstDisplayedScrollingRowIndex = selectIndex;
            Point p = new Point(mouseBeforeContextShownX, mouseBeforeContextShownY);
            // Moves the pointer back to where the chart menu was opened, converted from chart to
            // screen coordinates.
            System.Windows.Forms.Cursor.Position = chartMain.PointToScreen(p);
        }

        private void switchDataSeriesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same wraparound as a left click on the chart, but without the yZoomed check.
            selectedSeries++;
            if (!(selectedSeries < chartMain.Series.Count)) selectedSeries = 0;
        }

        private void zoomOutShowAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Resets both axes to the full data range.
            chartMain.ChartAreas[0].AxisX.ScaleView.ZoomReset();
            chartMain.ChartAreas[0].AxisY.ScaleView.ZoomReset();
        }

        private void closeGraphToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CloseGraph();
        }

        #endregion

        #region log filters

        private bool FindLogRecordDate(int evTargetID, ref DateTime ThisDT, int MinEvID, int MaxEvID)
        { return false; }

        private void nudMinEvent_ValueChanged(object sender, EventArgs e)
        {
            // Keeps min no greater than max. Raising min above max pushes max up with it, and
            // max's Minimum then follows min, so max can't be set lower.
            if (nudMinEvent.Value > nudMaxEvent.Value)
            {
                nudMaxEvent.Value = nudMinEvent.Value;
            }

            nudMaxEvent.Minimum = nudMinEvent.Value;
            DateTime dt = DateTime.Now;
            if (FindLogRecordDate((int)nudMinEvent.Value, ref dt, (int)nudMaxEvent.Minimum, (int)nudMaxEvent.Maximum))
            {
                dTPFirst.Value = dt;
            }
        }

        private void nudMaxEvent_ValueChanged(object sender, EventArgs e)
        {
            // Mirror of the min handler: lowering max below min pulls min down, and min's Maximum
            // follows max.
            if (nudMinEvent.Value > nudMaxEvent.Value)
            {
                nudMinEvent.Value = nudMaxEvent.Value;
            }
            nudMinEvent.Maximum = nudMaxEvent.Value;

            DateTime dt = DateTime.Now;
            if (FindLogRecordDate((int)nudMaxEvent.Value, ref dt, (int)nudMaxEvent.Minimum, (int)nudMaxEvent.Maximum))
            {
                dTPLast.Value = dt;
            }
        }

        /// <summary>
        /// Counts seconds with every year taken as 366 days and DayOfYear counting from 1. For
        /// example, 2013-01-01 00:00:05 gives ((1×366+1)×24×60×60)+5 = 31708805.
        /// </summary>
        private int MSTicks(DateTime mark)
        {
            int TotalMSTicks = mark.Year - 2012;
            TotalMSTicks = TotalMSTicks * 366 + mark.DayOfYear;
            TotalMSTicks = TotalMSTicks * 24 + mark.Hour;
            TotalMSTicks = TotalMSTicks * 60 + mark.Minute;
            TotalMSTicks = TotalMSTicks * 60 + mark.Second;
            return TotalMSTicks;
        }
        private void btnLogSetMaxMinWindow_Click(object sender, EventArgs e)
        {
            // Returns early while AllEventsVisable is changing the event checkboxes in bulk.
            if (stopEventSelector) return;
            ApplyLogRowFilters();
        }

        private void btnLogSetMaxMinReset_Click(object sender, EventArgs e)
        {
            // The Tags must hold a boxed DateTime or decimal, or the casts throw. Assigning the
            // values raises each control's ValueChanged handler before the filters are applied
            // again.
            dTPLast.Value = (DateTime)dTPLast.Tag;
            dTPFirst.Value = (DateTime)dTPFirst.Tag;
            nudMinEvent.Value = (decimal)nudMinEvent.Tag;
            nudMaxEvent.Value = (decimal)nudMaxEvent.Tag;
            btnLogSetMaxMinWindow_Click(sender, e);
        }
        

        #endregion

        #region Row Highlighting

        /// <summary>
        /// Restores the previous row's saved colour before saving the new row's colour. Because of
        /// that order, clicking the same row twice saves its real colour again instead of grey. A
        /// value of -1 means no row is highlighted.
        /// </summary>
        private void HighLightLogRow(int index)
        {
            if(currentHightligtedRowIdx != -1 )
                dgvLog.Rows[currentHightligtedRowIdx].DefaultCellStyle.BackColor = restoreColour;
            restoreColour = dgvLog.Rows[index].DefaultCellStyle.BackColor;
            dgvLog.Rows[index].DefaultCellStyle.BackColor = Color.LightGray;
            currentHightligtedRowIdx = index;
        }
        #endregion

        #region Log Analysis

        private void btnAnalyseLog1_Click(object sender, EventArgs e)
        {
            // Analyses all pre-filtered items over the full date range, unlike the date button
            // below.
            LogAnalyser frmLogCharts = new LogAnalyser(PreFilteredLogItems, LogDevice, DateTime.MinValue,DateTime.MaxValue);
            frmLogCharts.Show();  
        }

        private void btnAnalyseDate_Click(object sender, EventArgs e)
        {
            LogAnalyser frmLogCharts = new LogAnalyser(PreFilteredLogItems, LogDevice, dTPFirst.Value, dTPLast.Value);
            frmLogCharts.Show();
        }

        private void dTPFirst_ValueChanged(object sender, EventArgs e)
        {
            // Skipped while lastMin is still DateTime.MinValue. After that, a change of date snaps
            // the picker to midnight and makes that day the earliest dTPLast allows. Setting Value
            // raises this handler again, but its repeat assignment of the same value raises no
            // further event.
            if (lastMin.Ticks!= DateTime.MinValue.Ticks)
                if (lastMin.Date != dTPFirst.Value.Date)
                {
                    DateTime dt = new DateTime(dTPFirst.Value.Year, dTPFirst.Value.Month, dTPFirst.Value.Day, 0, 0, 0);
                    dTPFirst.Value = dt;
                    dTPLast.MinDate = dt;
                }
            lastMin = dTPFirst.Value;
        }

        private void dTPLast_ValueChanged(object sender, EventArgs e)
        {

            // Skipped while lastMax is still DateTime.MaxValue. After that, a change of date snaps
            // the picker to 23:59:59 and makes that the latest dTPFirst allows, with the same
            // single re-entry as dTPFirst.
            if ( lastMax.Ticks != DateTime.MaxValue.Ticks)
                if (lastMax.Date != dTPLast.Value.Date)
                {
                    DateTime dt = new DateTime(dTPLast.Value.Year, dTPLast.Value.Month, dTPLast.Value.Day, 23, 59, 59);
                    dTPLast.Value = dt;
                    dTPFirst.MaxDate = dt;
                }

            lastMax = dTPLast.Value;
        }

        #endregion

        #region Group Selectors       

       void AllEventsVisable(bool v)
       {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            
            // Raised while every item changes, so handlers that test stopEventSelector return
            // early. DoEvents runs queued messages while the flag is still set, and the filters
            // are applied once at the end.
            stopEventSelector = true;

            for (int i = 0; i < clbEventSelecter.Items.Count; i++)
            {
                clbEventSelecter.SetItemChecked(i, v);
            }
            Application.DoEvents();
            stopEventSelector = false;
            ApplyLogRowFilters();
        }

        private void btnClearEVS_Click(object sender, EventArgs e)
        {
            AllEventsVisable(false);
        }

        private void btnSetEVS_Click(object sender, EventArgs e)
        {
            AllEventsVisable(true);
        }

        private void trvColumnSelector_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Setting each differing child raises AfterCheck again, so the state cascades down the
            // whole subtree.
            SetChildrenChecked(e.Node, e.Node.Checked);
            if (e.Node.Parent != null)
            {
                // When every sibling now matches this node, the parent takes the same state.
                // Top-level nodes only cascade downward.
                bool chkAll = true;
                foreach (TreeNode node in e.Node.Parent.Nodes)
                    if (node.Checked != e.Node.Checked)
                    { chkAll = false; break; }
                if (chkAll) 
                {
                    e.Node.Parent.Checked = e.Node.Checked;
                }
                int index = e.Node.Index;
                if(index>=0)
                    foreach (DataGridViewColumn dc in dgvLog.Columns)
                        if(dc.Name == e.Node.Name)
                        {
                            string name = dc.DataPropertyName;
                            // workaround as Synergy has a space as _ after the comma in the headers
                            // ie Forward Current(mA, A_rms))
                            if (LogDevice == DeviceType.DeviceSynergy) name = name.Replace(' ', '_');
                            LogDict[name].Visible = dc.Visible = e.Node.Checked;
                            break;
                        }
            }
        }

        private void SetChildrenChecked(TreeNode treeNode, bool checkedState)
        {
            // Only children whose state differs are set, so matching children raise no AfterCheck.
            foreach (TreeNode tn in treeNode.Nodes)
                if (tn.Checked != checkedState)
                {
                    tn.Checked = checkedState;
                }
        }

        private void trvColumnSelector_NodeMouseHover(object sender, TreeNodeMouseHoverEventArgs e)
        {
            // Hovering over a checked node scrolls its column into view, making it visible if
            // needed, and paints it cyan while every other column turns white. Hovering over an
            // unchecked node changes nothing.
            if (e.Node.Checked)
                for (int i = 0; i < dgvLog.Columns.Count; i++)
                    if (dgvLog.Columns[i].Name == e.Node.Name)
                    {
                        if (!dgvLog.Columns[i].Displayed)
                        {
                            try
                            {
                                if (!dgvLog.Columns[i].Visible) dgvLog.Columns[i].Visible = true;
                                dgvLog.FirstDisplayedScrollingColumnIndex = i;
                            }
                            catch { dgvLog.Refresh(); }
                        }
                        dgvLog.Columns[i].DefaultCellStyle.BackColor = Color.Cyan;
                    }
                    else dgvLog.Columns[i].DefaultCellStyle.BackColor = Color.White;

        }
        #endregion

    }
}
