/*
 * Handles the Modbus tab of the main form. One part uploads the device's event log through a
 * window of holding registers into a text box as CSV lines. Another part edits the Modbus command
 * grid by moving, duplicating and saving rows. The rest drives a file-system protocol on the
 * device: FatCommand writes a command block and polls a status block, GetFatStatus decodes that
 * block, and GetFatData fetches the data frame. The SD test button chains these calls as mount,
 * change drive, then read or list, then unmount.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.IO.Ports;
using System.Diagnostics;
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Tables;
using MigraDoc.DocumentObjectModel.Shapes;
using MigraDoc.DocumentObjectModel.Fields;
using MigraDoc.Rendering;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using PdfSharp.Drawing;

namespace StarterView
{
    public partial class frmMain : Form
    {
        private void btnUploadLog_Click(object sender, EventArgs e)
        {
            // A second click during an upload lands here while the loop below is pumping messages
            // through Application.DoEvents. It only raises the abort flag, which the running loop
            // checks after each record.
            if (UploadingLog)
            {
                UploadLogAborted = true;
                return;
            }

            string strLine = "";
            UploadingLog = true;
            btnModbusLogToLogTab.Visible = false;
            btnClearModbusLog.Enabled = false;
            btnSaveAsLog.Enabled = false;
            txtModbusLog1.Clear();

            // The "-Vnnn" placeholder in this header is overwritten after each record with the
            // version taken from the most recent event record.
            txtModbusLog1.AppendText("GALLALIX-200-Log-File-Vnnn,Format TimeStamp:,dd/mm/yyyy hh:mm:ss.000" + Environment.NewLine);
            txtModbusLog1.AppendText("Entry,TimeStamp,log1,log2,log3,log4,log5,log6,log7,log8,log9,log10,log11,log12,log13,log14,log15,log16,log17");


            // The caller's timeout is saved so the finally block can restore it after the longer
            // 5000 ms upload timeout.
            short ModbusTimeout = mbclient.TimeOutms;
            try
            {
                List<Int16> HoldReg;
                mbclient.TimeOutms = 5000;

                // Selects the log view and the report code, then reads the report window to get
                // the last record index. That index is split across a high and a low register and
                // joined into TotalLogs.
                mbclient.SetHoldingRegisterS16(AGY_PNU_WINDOW_VIEW, AGY_WINDOW_VIEW_LOG);
                mbclient.SetHoldingRegisterS16(AGY_PNU_WINDOW_CODE, AGY_WINDOW_CODE_REPORT);
                HoldReg = mbclient.GetHoldingRegisterWordList(AGY_PNU_WINDOW_DATA, AGY_PNU_WINDOW_SIZE_REPORT);
                ulong TotalLogs = ((ulong)HoldReg[AGY_REPORT_ITEM_LAST_RECORD_IDEX_HI] << 16) + (ulong)HoldReg[AGY_REPORT_ITEM_LAST_RECORD_IDEX_LO];

                // REWIND followed by AUTO_INC sets the read position back to the first record.
                // Each window read after that then returns the next record.
                mbclient.SetHoldingRegisterS16(AGY_PNU_WINDOW_CODE, AGY_WINDOW_CODE_REWIND);
                mbclient.SetHoldingRegisterS16(AGY_PNU_WINDOW_CODE, AGY_WINDOW_CODE_AUTO_INC);
                ulong Count = TotalLogs;

                btnUploadLog.Text = "Abort"; 
                // In practice the loop ends when a record's date word (HoldReg[2]) is zero, when
                // an abort is seen, or when an IOException leaves the try block.
                while (Count-- >= 0)
                {
                    HoldReg = mbclient.GetHoldingRegisterWordList(AGY_PNU_WINDOW_DATA, AGY_PNU_WINDOW_SIZE_ALL);
                    if (HoldReg[2] == 0)
                        break;

                    // The entry number is HoldReg[0] as the high word and HoldReg[1] as the low
                    // word. The values are cast to ushort first so negative Int16 values are not
                    // sign-extended. For example, [1, -1] gives 65536 + 65535 = 131071.
                    strLine = ((((ulong)((ushort)HoldReg[0])) << 16) + ((ushort)HoldReg[1])).ToString();
                    // Date word layout: day in bits 0-4, month in bits 5-8, two-digit year from
                    // bit 9. For example, 11983 = (23<<9) + (6<<5) + 15 prints "15/6/2023".
                    strLine += string.Format(",{0}/{1}/20{2}", HoldReg[2] & 0x1f, (HoldReg[2] >> 5) & 0x0f, HoldReg[2] >> 9);
                    // HoldReg[4] holds the hour in bits 6-11 and the minute in bits 0-5.
                    // HoldReg[3] holds the seconds in bits 10-15 and the milliseconds in bits 0-9.
                    // For example, 877 and 30970 print " 13:45:30.250".
                    strLine += String.Format(" {0:00}:{1:00}:{2:00}.{3:000}", ((HoldReg[4] >> 6) & 0x3f), HoldReg[4] & 0x3f, ((HoldReg[3] >> 10) & 0x3f), HoldReg[3] & 0x3ff);

                    string strVersion = "001";

                    for (int i = AGY_REPORT_ITEM_LOG_1; i < AGY_REPORT_ITEMS; i++)
                    {
                        // An event-type item equal to 1 is written together with the following
                        // item as "a,b-vvv". The inner i++ consumes that next item so the loop
                        // does not print it again. vvv is HoldReg[7] >> 9 in three digits, with
                        // 000 shown as 001.
                        if (i == AGY_REPORT_ITEM_LOG_EVENT_TYPE && HoldReg[AGY_REPORT_ITEM_LOG_EVENT_TYPE] == 1)
                        {
                            strVersion = (HoldReg[7] >> 9).ToString("000");
                            if(strVersion == "000")
                                strVersion = "001";

                            strLine += "," + ((ushort)HoldReg[i++]).ToString() + "," + ((ushort)HoldReg[i]).ToString() +
                                "-" + strVersion;
                        }
                        else
                            strLine += "," + ((ushort)HoldReg[i]).ToString();
                    }

                    txtModbusLog1.AppendText(Environment.NewLine + strLine);
                    // Pumps UI messages so the text box repaints and an Abort click can set
                    // UploadLogAborted before it is checked.
                    Application.DoEvents();
                    if (UploadLogAborted)
                        break;
                    
                    // Replacing the placeholder rewrites the whole text box for every record.
                    // After an abort this step is skipped for the record just added.
                    txtModbusLog1.Text = txtModbusLog1.Text.Replace("-Vnnn", "-V" + strVersion);
                }
            }
            catch (System.IO.IOException exc)
            {
                // Only IOException is handled here. The flag and button resets below run only when
                // the try ends normally or through this catch.
                MessageBox.Show(exc.Message, "Modbus connection problem", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                mbclient.TimeOutms = ModbusTimeout;
            }

            UploadLogAborted = false;
            UploadingLog = false;
            btnModbusLogToLogTab.Visible = true;
            btnModbusLogToLogTab.Enabled = true;
            btnClearModbusLog.Enabled = true;
            btnSaveAsLog.Enabled = true;
            btnUploadLog.Text = "Upload";
        }

        private void btnClearModbusLog_Click(object sender, EventArgs e)
        {
            // Hides the transfer button as well, so an empty log cannot be sent to the log viewer.
            txtModbusLog1.Clear();
            btnModbusLogToLogTab.Visible = false;
            btnModbusLogToLogTab.Enabled = false;
        }

        private void btnModbusLogToLogTab_Click(object sender, EventArgs e)
        {
            // Stays disabled until an upload finishes, which re-enables it.
            btnModbusLogToLogTab.Enabled = false;
            rtbRaw.Text = txtModbusLog1.Text;
            // Tags the second tab page and names the source so the viewer shows the log as coming
            // from Modbus rather than from a file.
            tabControl1.TabPages[1].Tag = "[Uploaded File]";
            Helper.LogFileName = "From Modbus";
            PrepareLogFileLoadProgress("Transfering and Decoding " + Helper.LogFileName);
            ShowLogViewer(true, true);
        }

        private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (e.TabPage.Text == COL_MODBUS)
            {
                // Runs before the Modbus tab is shown. When no serial ports are found, the tab
                // still opens but the user is warned.
                if (!RefreshCommPortList())
                {
                    MessageBox.Show("No FTDI Modbus cables detected\n\rModbus tab will not work", "Modbus Tab - Warning", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        private void btnItemUp_Click(object sender, EventArgs e)
        {
            DataGridView dgView = dgvMobusTalk;

            try
            {
                int totalRowCount = dgView.Rows.Count;
                // With no selected cell, SelectedCells[0] throws, and the empty catch below turns
                // the click into a no-op.
                int rowindex = dgView.SelectedCells[0].OwningRow.Index;
                if (rowindex == 0)
                    return;

                int ColCounter = dgView.SelectedCells[0].OwningColumn.Index;
                // The row is removed and reinserted one place higher. The selection is then
                // restored on the same column so repeated clicks keep moving the same row.
                DataGridViewRow temp = dgView.Rows[rowindex];
                dgView.Rows.Remove(temp);
                dgView.Rows.Insert(rowindex - 1, temp);
                dgView.ClearSelection();
                dgView.Rows[rowindex - 1].Cells[ColCounter].Selected = true;
            }
            catch
            { }

        }

        private void btnItemDown_Click(object sender, EventArgs e)
        {
            DataGridView dgView = dgvMobusTalk;

            try
            {
                int totalRowCount = dgView.Rows.Count;
                int rowindex = dgView.SelectedCells[0].OwningRow.Index;
                // The last row cannot move down and returns unchanged. Moving one row down is done
                // by removing it and reinserting it one index higher.
                if (rowindex == totalRowCount - 1)
                    return;

                int ColCounter = dgView.SelectedCells[0].OwningColumn.Index;
                DataGridViewRow temp = dgView.Rows[rowindex];
                dgView.Rows.Remove(temp);
                dgView.Rows.Insert(rowindex + 1, temp);
                dgView.ClearSelection();
                dgView.Rows[rowindex + 1].Cells[ColCounter].Selected = true;
            }
            catch
            { }

        }

        private void btnDuplicateRow_Click(object sender, EventArgs e)
        {
            // These four columns hold the read value, decoded value, test result and time taken.
            // They are not copied to the duplicate by the loop below.
            List<int> ColToIgnore = new List<int>() { MODBUS_COL_HEX_VALUE, MODBUS_COL_DECODE_VALUE, MODBUS_COL_RESULT_REPORT, MODBUS_COL_TIME_TO_TIME_TAKEN };
            DataGridView dgView = dgvMobusTalk;
            int rowindex = dgView.SelectedCells[0].OwningRow.Index;
            DataGridViewRow SelectedRow = dgView.Rows[rowindex];
            // Values and tags are set explicitly per cell below rather than taken from the clone.
            DataGridViewRow newRow = (DataGridViewRow)SelectedRow.Clone();

            int i = 0;
            while (i < SelectedRow.Cells.Count)
            {
                if (!ColToIgnore.Contains(i))
                {
                    newRow.Cells[i].Value = SelectedRow.Cells[i].Value;
                    newRow.Cells[i].Tag = SelectedRow.Cells[i].Tag;
                }
                i++;
            }

            // For a write row or a "CMD" row, the hex and decoded values are what gets sent, so
            // they are copied too. Read rows leave them for the next run to fill.
            if (ColumnCellChecked(SelectedRow, MODBUS_COL_WRITE_CHK) || SelectedRow.Cells[MODBUS_COL_PNU].Value.ToString() == "CMD")
            {
                newRow.Cells[MODBUS_COL_HEX_VALUE].Value = SelectedRow.Cells[MODBUS_COL_HEX_VALUE].Value;
                newRow.Cells[MODBUS_COL_HEX_VALUE].Tag = SelectedRow.Cells[MODBUS_COL_HEX_VALUE].Tag;

                newRow.Cells[MODBUS_COL_DECODE_VALUE].Value = SelectedRow.Cells[MODBUS_COL_DECODE_VALUE].Value;
                newRow.Cells[MODBUS_COL_DECODE_VALUE].Tag = SelectedRow.Cells[MODBUS_COL_DECODE_VALUE].Tag;
            }

            // The copy is placed directly below the source row.
            dgView.Rows.Insert(rowindex + 1, newRow);
        }

        private void btnModbusAbort_Click(object sender, EventArgs e)
        {
            // The run that checks this flag decides when to stop; this handler only requests it.
            AbortRun = true;
        }

        private void commandTableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dgvMobusTalk.Rows.Count == 0)
                MessageBox.Show("Nothing is the table to Save", "Save Command Table", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            else
                SaveCommandTable();
        }

        private void chkTestMode_CheckedChanged(object sender, EventArgs e)
        {
            // The seven test-mode columns are shown or hidden together. The PNU chooser is then
            // refilled because its content depends on the test-mode state.
            dgvMobusTalk.Columns[MODBUS_COL_TEST_CHK].Visible = chkTestMode.Checked;
            dgvMobusTalk.Columns[MODBUS_COL_MIN_VALUE].Visible = chkTestMode.Checked;
            dgvMobusTalk.Columns[MODBUS_COL_MAX_VALUE].Visible = chkTestMode.Checked;
            dgvMobusTalk.Columns[MODBUS_COL_RESULT_REPORT].Visible = chkTestMode.Checked;
            dgvMobusTalk.Columns[MODBUS_COL_TIME_TO_CHK].Visible = chkTestMode.Checked;
            dgvMobusTalk.Columns[MODBUS_COL_TIME_TO_TIME_OUT].Visible = chkTestMode.Checked;
            dgvMobusTalk.Columns[MODBUS_COL_TIME_TO_TIME_TAKEN].Visible = chkTestMode.Checked;


            FillPNUChooser(connectedParamsDevice);
        }

        private void dgvLog_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {

        }

        private void tabModbusComms_SelectedIndexChanged(object sender, EventArgs e)
        {
            TabControl tabSetting = sender as TabControl;
            // The selected sub-tab index is stored under the control's name, and the Connect
            // button is moved to suit the layout of that sub-tab.
            PutRegistry(tabSetting.Name, tabSetting.SelectedIndex);
            btnConnect.Top = tabModbusComms.SelectedIndex == 0? 60 : lblModbusSlaveAddress.Top;
        }

        async void MSDelay(int ms)
        { 
        }

        /// <summary>
        /// Builds the command block with the command code as the first word followed by its
        /// arguments, and writes it at FatPNU.COMMAND. It then polls status until it is no longer
        /// CHUNKING. The whole cycle repeats while the device reports BUSY, for at most 1001
        /// passes. Write and poll times are appended to rtbFileContense as "tim=(write,poll)".
        /// </summary>
        private FATState FatCommand(FatFSCommands com, object data)
        {
            FATState ret;
            List<Int16> list = new List<Int16>();
            string name = "";
            int j = 0;
            byte[] pair = new byte[2];

            list.Add((short)com);
            int tries = 0;

            // The stopwatch is a shared field created on first use and reset after each
            // measurement.
            if (timer == null)
                timer = new Stopwatch();
           
            do
            {
                switch (com)
                {
                    // MOUNT sends the drive and a flag. FatMount passes 1 and FatUnMount passes 0.
                    case FatFSCommands.IPC_FATFS_COMMAND_MOUNT:
                        {
                            list.Add(((Tuple<short, short>)data).Item1);
                            list.Add(((Tuple<short, short>)data).Item2);
                        }
                        break;
                    // CHDIR, CLOSE and NONE send only the command word, as does READDIR, which has
                    // no case here.
                    case FatFSCommands.IPC_FATFS_COMMAND_CHDIR:
                        break;
                    case FatFSCommands.IPC_FATFS_COMMAND_CHDRIVE:
                        list.Add((short)data);
                        break;
                    case FatFSCommands.IPC_FATFS_COMMAND_CLOSE:
                        break;
                    case FatFSCommands.IPC_FATFS_COMMAND_LSEEK:
                        {
                            list.Add(((Tuple<short, long>)data).Item1);
                            long val = ((Tuple<short, long>)data).Item2;
                            // The position is sent as its low 16 bits and then bits 16-31. For
                            // example, 70000 (0x11170) becomes 4464, 1.
                            list.Add((Int16)(val & 0xffff));
                            list.Add((Int16)(val >> 16));
                        }
                        break;
                    case FatFSCommands.IPC_FATFS_COMMAND_NONE:
                        break;
                    // OPEN sends the open flags and then the path packed two characters per word.
                    // An odd-length name is padded with '$', which is sent as a zero byte. For
                    // example, "a.txt" becomes "a.txt$" and gives the words 0x2E61, 0x7874, 0x0074
                    // on a little-endian host.
                    case FatFSCommands.IPC_FATFS_COMMAND_OPEN:
                        list.Add(((Tuple<short, string>)data).Item1);
                        name = ((Tuple<short, string>)data).Item2;
                        if (name.Length % 2 == 1)
                            name += "$";
                        foreach (char c in name)
                        {
                            if (j++ % 2 == 1)
                            {

                                if (c == '$')
                                    pair[1] = 0;
                                else
                                    pair[1] = (byte)c;
                                // BitConverter follows host byte order, so on a little-endian PC
                                // pair[0] becomes the low byte of the word.
                                Int16 val = (Int16)BitConverter.ToUInt16(pair, 0);
                                list.Add(val);
                            }
                            else
                            {
                                pair[0] = (byte)c;
                            }
                        }

                        break;
                    case FatFSCommands.IPC_FATFS_COMMAND_FSIZE:
                        list.Add(((Tuple<short, short>)data).Item1);
                        break;
                    case FatFSCommands.IPC_FATFS_COMMAND_READ:
                        list.Add(((Tuple<short, short>)data).Item1);
                        list.Add(((Tuple<short, short>)data).Item2);
                        break;
                    // OPENDIR packs the path exactly as OPEN does, without a flags word in front.
                    case FatFSCommands.IPC_FATFS_COMMAND_OPENDIR:
                        name = ((Tuple<string, short>)data).Item1;
                        if (name.Length % 2 == 1)
                            name += "$";
                        foreach (char c in name)
                        {
                            if (j++ % 2 == 1)
                            {

                                if (c == '$')
                                    pair[1] = 0;
                                else
                                    pair[1] = (byte)c;
                                Int16 val = (Int16)BitConverter.ToUInt16(pair, 0);
                                list.Add(val);
                            }
                            else
                            {
                                pair[0] = (byte)c;
                            }
                        }

                        break;
                }


                timer.Start();
                ReportDebug("SetHoldingRegistersArr16");
                mbclient.SetHoldingRegistersArr16((int)FatPNU.COMMAND, list);
                ReportDebug("poll status");
                // Gives the device time to act on the command before the first status read.
                System.Threading.Thread.Sleep(10);
                timer.Stop();
                rtbFileContense.AppendText("\ttim=(" + timer.ElapsedMilliseconds.ToString());
                timer.Reset();

                timer.Start();

                // CHUNKING means the device is still working through the request. Polling
                // continues until it reports another state.
                do
                {
                    ret = GetFatStatus();
                    //poll for the status
                } while (ret.status == FatFSStatus.IPC_FATFS_STATUS_CHUNKING);  //depends if reading not writing

                if (ret.status == FatFSStatus.IPC_FATFS_STATUS_ERROR)
                {
                    ReportDebug("Error " + ret.errorCode.ToString());
                }

                //don't know why but think that the device is so busy with the file system it sometimes can't do anything else            
                if (ret.status == FatFSStatus.IPC_FATFS_STATUS_BUSY)
                    ReportDebug("Busy retry " + tries.ToString());

                timer.Stop();

                rtbFileContense.AppendText("," + timer.ElapsedMilliseconds.ToString() + ") ");
                timer.Reset();

            } while (ret.status == FatFSStatus.IPC_FATFS_STATUS_BUSY && tries++ < 1000);

            // A retry count is printed only when the command needed more than two retries.
            if (tries > 2)
                rtbFileContense.AppendText("(" + tries.ToString() + ")");

            return ret;
        }

        /// <summary>
        /// Reads the 6-byte status block. Byte 0 is the status and byte 1 is the error code. Only
        /// on OK are bytes 2-3 read as val (high byte first) and bytes 2-5 as the 32-bit lval. For
        /// example, 00 01 02 03 gives val 1 and lval 66051. On OK the error code is forced to
        /// FR_OK.
        /// </summary>
        private FATState GetFatStatus()
        {

            List<byte> list = mbclient.GetHoldingRegisterByteList((int)FatPNU.STATUS, 6);

            FATState ret = new FATState();

            ret.status = (FatFSStatus)list[0];
            ret.errorCode = (FatFSSErrors)list[1];

            if (ret.status == FatFSStatus.IPC_FATFS_STATUS_OK)
            {
                UInt32 val = list[2];
                val <<= 8;
                val |= list[3];
                ret.val = (short)val;

                ret.lval = (val << 16) + ((UInt32)list[4] << 8) + (UInt32)list[5];

                ret.errorCode = FatFSSErrors.FR_OK;
            }

            return ret;

        }


        /// <summary>
        /// Reads bytes bytes from the data frame, then reads status, whose val is the number of
        /// valid bytes. The two bytes of each register word are swapped within that count, and the
        /// list is cut to val entries. For example, with bytes 240 and val 5, pairs (0,1) and (2,3)
        /// are swapped and 235 bytes are removed from index 5. The list must hold at least bytes
        /// entries for the removal to succeed.
        /// </summary>
        private short GetFatData(ref List<byte> ByteBuffer, short bytes)
        {


            ByteBuffer = mbclient.GetHoldingRegisterByteList((int)FatPNU.DATA_FRAME, bytes);
            FATState ret = GetFatStatus();
            short i = ret.val;

            //Word swap the returned values
            for (i = 0; i < ret.val - 1; i += 2)
            {
                if (i + 2 > ByteBuffer.Capacity)
                    btnAbortMBRead.Text = "??";

                byte bb = ByteBuffer[i];
                ByteBuffer[i] = ByteBuffer[i + 1];
                ByteBuffer[i + 1] = bb;
            }

            if (ret.val < bytes)
            {
                if (ret.val == 0)
                    ByteBuffer.RemoveRange(0, bytes);
                else
                    ByteBuffer.RemoveRange(ret.val, bytes - ret.val);
            }
            return ret.val;
        }

        private void FatMount(SGYDrive drive)
        {
            // The trailing 1 selects mount; FatUnMount sends the same command with 0.
            FatCommand(FatFSCommands.IPC_FATFS_COMMAND_MOUNT, new Tuple<short, short>((short)drive, (short)1));
        }

        private void FatChangeDrive(SGYDrive drive)
        {
            FatCommand(FatFSCommands.IPC_FATFS_COMMAND_CHDRIVE, (short)drive);
        }

        private void FatUnMount(SGYDrive drive)
        {
            FatCommand(FatFSCommands.IPC_FATFS_COMMAND_MOUNT, new Tuple<short, short>((short)drive, (short)0));
        }

        private short FatOpen(string path, short flags)
        {
            // On OK with FR_OK, val is the file handle used by FatSize, FatRead, FatSeek and
            // FatCloseFile. BUSY here means FatCommand gave up retrying. Every other outcome
            // raises IOException with the error code.
            FATState ret = FatCommand(FatFSCommands.IPC_FATFS_COMMAND_OPEN, new Tuple<short, string>(flags, path));

            if (ret.status == FatFSStatus.IPC_FATFS_STATUS_OK && ret.errorCode == FatFSSErrors.FR_OK)
                return ret.val;
            else
            {
                if (ret.status == FatFSStatus.IPC_FATFS_STATUS_BUSY)
                    throw new System.IO.IOException("Open Error [" + path + "] Starter is BUSY for much too long");
                	
                throw new System.IO.IOException("Open Error [" + path + "] error = " + ret.errorCode.ToString());
            }

        }

        private UInt32 FatSize(short FileID)
        {
            // The second tuple item is a placeholder; FSIZE sends only the file id. The size comes
            // back in lval as a 32-bit value.
            FATState ret = FatCommand(FatFSCommands.IPC_FATFS_COMMAND_FSIZE, new Tuple<short, short>(FileID, (short)0));

            while (ret.status == FatFSStatus.IPC_FATFS_STATUS_BUSY)
            {
                ret = GetFatStatus();
                if (ret.status == FatFSStatus.IPC_FATFS_STATUS_ERROR)
                    ReportDebug("status error = " + ret.errorCode.ToString());
            }

            return ret.lval;
        }

        private short FatRead(short FileID, ref List<byte> ByteBuffer, short ByteCount)
        {
            ReportDebug("call read " + FileID);
            // The returned length is the number of valid bytes. The SD read loop treats a value
            // below the requested count as the end of the file.
            FATState ret = FatCommand(FatFSCommands.IPC_FATFS_COMMAND_READ, new Tuple<short, short>(FileID, ByteCount));

            while (ret.status == FatFSStatus.IPC_FATFS_STATUS_CHUNKING)
                ret = GetFatStatus();

            if (ret.status == FatFSStatus.IPC_FATFS_STATUS_ERROR)
                throw new System.IO.IOException("Read Error = " + ret.errorCode.ToString());

            ReportDebug("Ask for data"); //Poll for the read

            short length = GetFatData(ref ByteBuffer, ByteCount);
            return length;
        }

        private short FatOpenDir(string path)
        {
            FATState ret = FatCommand(FatFSCommands.IPC_FATFS_COMMAND_OPENDIR, new Tuple<string, short>(path, (short)0));

            if (ret.status == FatFSStatus.IPC_FATFS_STATUS_OK && ret.errorCode == FatFSSErrors.FR_OK)
                return ret.val;
            else
            {
                if (ret.status == FatFSStatus.IPC_FATFS_STATUS_BUSY)
                    throw new System.IO.IOException("Open Dir Error [" + path + "] Starter is BUSY for much too long");

                throw new System.IO.IOException("Open Dir Error [" + path + "] error = " + ret.errorCode.ToString());
            }

        }

        /// <summary>
        /// Each READDIR returns one entry. Its length in status val is used to fetch the data, and
        /// each byte becomes one char. The listing loops stop when this returns an empty string.
        /// </summary>
        private string FatNextDirEntry()
        {
            string row = "";
            FATState ret;
            short length;
            List<byte> dataRead = new List<byte>();
            ret = FatCommand(FatFSCommands.IPC_FATFS_COMMAND_READDIR, new Tuple<short, short>(0, 0));

            if (ret.status == FatFSStatus.IPC_FATFS_STATUS_ERROR)
                throw new System.IO.IOException("Read Dir Error = " + ret.errorCode.ToString());

            length = GetFatData(ref dataRead, ret.val);

            foreach (byte c in dataRead)
            {

                row += (char)c;
            }

            return row;
        }

        private void FatSeek(short FileID, long Pos)
        {
            ReportDebug("call read " + FileID);
            // After sending LSEEK, status is polled until it is no longer BUSY. No status is
            // returned to the caller.
            FatCommand(FatFSCommands.IPC_FATFS_COMMAND_LSEEK, new Tuple<short, long>(FileID, Pos));
            FATState ret;

             do
            {
                ret = GetFatStatus();
                ReportDebug("status = " + ret.status.ToString());
            } while (ret.status == FatFSStatus.IPC_FATFS_STATUS_BUSY);
        }

        private void FatCloseFile(short FileID)
        {
            FatCommand(FatFSCommands.IPC_FATFS_COMMAND_CLOSE, FileID);
        }

        private void ReportDebug(string message)
        {
        }




        /// <summary>
        /// Shared by several buttons, with the button text choosing the action. The SD card is
        /// mounted and made current, then one of three actions runs: "Read" reads a file, "Dir Raw"
        /// lists raw directory entries, or "Dir" lists formatted entries. The card is unmounted at
        /// the end. The mounted and opened flags tell the catch block what to clean up.
        /// </summary>
        private void btnSDFileCommand_Click(object sender, EventArgs e)
        {
            short fd = 99;
            UInt32 FileSize;
            bool mounted = false;
            bool opened = false;
            string strRow;

            string strPathToLocal = txtFileToTest.Text;

            try
            {

                List<byte> Buffer = new List<byte>();

                ReportDebug("Mount");
                rtbFileContense.AppendText("\nMount");
                FatMount(SGYDrive.SD);
                mounted = true;

                ReportDebug("Change Drive");
                rtbFileContense.AppendText("\nChange Drive");
                FatChangeDrive(SGYDrive.SD);


                ReportDebug("Read");
                switch ((sender as Button).Text)
                {
                    case "Read":
                        fd = FatOpen(strPathToLocal, (short)FatFSOpenFlags.FA_READ);
                        opened = true;
                        rtbFileContense.AppendText("\nOpen " + strPathToLocal + " ID= " + fd.ToString());
                        FileSize = FatSize(fd);
                        rtbFileContense.AppendText(" FileSize=" + FileSize.ToString());
                        prgFileTest.Minimum = 0;
                        // The progress maximum is the full file size, and the value grows by the
                        // bytes each read returns.
                        prgFileTest.Maximum = (int)FileSize;
                        prgFileTest.Value = 0;
                        // Reading starts from byte offset 10 of the file.
                        FatSeek(fd, 10);

                        int RecvCount = 0;
                        ReportDebug("Read" + fd.ToString());
                        if (chkShowFileData.Checked)
                            rtbFileContense.AppendText("\nRead Loop\n");

                        // Replaces the whole box with the path, dropping the timing text written
                        // so far.
                        if(chkShowFileData.Checked)
                            rtbFileContense.Text = strPathToLocal;


                        // Each read asks for 240 bytes. A shorter reply ends the loop.
                        short ChunkSize = 240;
                        Stopwatch stopWatch = new Stopwatch();
                        stopWatch.Start();
                        long PreviousElapsedTime = 0;
                        // Clicking Abort disables this button, and the loop condition treats that
                        // as a stop request. DoEvents below is what lets that click be handled.
                        btnAbortMBRead.Enabled = true;
                        mbclient.StartRetryRecord();
                        do  
                        {
                            RecvCount = FatRead(fd, ref Buffer, ChunkSize);

                            if (RecvCount > 0)
                            {
                                prgFileTest.Value += RecvCount;

                                if(stopWatch.ElapsedMilliseconds - PreviousElapsedTime >500)
                                {
                                    // Speed is total bytes divided by elapsed seconds, refreshed
                                    // at most every 500 ms. For example, 12000 bytes after 4000 ms
                                    // shows "3000.00 Byte/s".
                                    float ByesPerSec = prgFileTest.Value / (stopWatch.ElapsedMilliseconds / 1000F);
                                    txtFileSpeed.Text = ByesPerSec.ToString("0.00") + " Byte/s";
                                    PreviousElapsedTime = stopWatch.ElapsedMilliseconds;

                                    System.Windows.Forms.Application.DoEvents();
                                }

                                if (chkShowFileData.Checked)
                                {
                                    string strLine = "";
                                    // Zero bytes are dropped and every other byte is shown as a
                                    // char.
                                    foreach (byte b in Buffer)
                                    {
                                        if (b != 0)
                                            strLine += ((char)b).ToString();
                                    }
                                    rtbFileContense.AppendText(strLine);
                                }
                            }
                        } while (RecvCount == ChunkSize && btnAbortMBRead.Enabled == true);
                        stopWatch.Stop();
                        ReportDebug("Close");
                        rtbFileContense.AppendText("Close  ID= " + fd.ToString());
                        FatCloseFile(fd);
                        opened = false;
                        rtbFileContense.AppendText("\nFinished " + txtFileSpeed.Text + " bytes=" + prgFileTest.Value.ToString()
                            + "time = " + stopWatch.Elapsed.ToString() + mbclient.RetryRport());
                        break;
                    case "Dir Raw":
                        FatOpenDir("0:/");
                        while (true)
                        {
                            strRow = FatNextDirEntry();
                            rtbFileContense.AppendText("\n" + strRow);
                            if (strRow == "")
                                    break;
                        }
                        break;
                    case "Dir":
                        FatOpenDir("0:/");
                        while (true)
                        {
                            strRow = FatNextDirEntry();
                            if (strRow == "")
                                break;
                            string[] entry = strRow.Split(',');
                            // Entries are comma-separated. An entry is skipped when field 5
                            // contains "HID" or field 6 contains "SYS". When field 8 contains
                            // "DIR", "<DIR>" is shown with a blank size; otherwise field 2 is
                            // shown as the size.
                            if (!entry[5].Contains("HID") && !entry[6].Contains("SYS"))
                            {
                                string name;
                                string size;
                                name = "";
                                size = "           ";
                                if (entry[8].Contains("DIR"))
                                    name += "<DIR>";
                                else
                                    size = entry[2];
                                // Fields 0 and 1 are right-aligned in widths 12 and 10. They are
                                // followed by the marker in width 6, the size in width 12, and
                                // field 3 left-aligned in width 20.
                                strRow = String.Format("{0,12} {1,10} {2,6} {3,12} {4,-20}", entry[0], entry[1], name, size, entry[3]);
                                rtbFileContense.AppendText("\n" + strRow);
                            }
                        }
                        break;


                }


                ReportDebug("Unmount");
                FatUnMount(SGYDrive.SD);
                prgFileTest.Value = 0;
            }
            catch (Exception ex)
            {
                // Cleanup closes the file and unmounts only when those steps succeeded earlier. If
                // cleanup itself throws, a separate message is shown. The finally block always
                // reports the original error, so a failed cleanup produces two message boxes.
                try
                {
                    try
                    {
                        if (opened)
                            FatCloseFile(fd);
                        opened = false;
                        if (mounted)
                            FatUnMount(SGYDrive.SD);
                        rtbFileContense.AppendText("\nError at character " + prgFileTest.Value.ToString());
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(ex.Message + "\n\r" + ex.StackTrace, "Fatfs Close and unmount");
                    }

                }
                finally
                {
                    MessageBox.Show(ex.Message + "\n\r" + ex.StackTrace, "Fatfs test error");
                }
            }
        }

        private void btnAbortMBRead_Click(object sender, EventArgs e)
        {
            // Disabling the button is the stop signal read by the SD read loop.
            btnAbortMBRead.Enabled = false;
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmAbout frmAbout = new frmAbout();
            frmAbout.ShowDialog();
        }

        private void btnRefreshSDTree_Click(object sender, EventArgs e)
        {
            if(ParamsDevice != DeviceType.DeviceSynergyPlus)
            {
                MessageBox.Show("SGP must be connected for this function to work");
                return;
            }

        }

        private void rtbFileContense_DoubleClick(object sender, EventArgs e)
        {
            rtbFileContense.Clear();
        }

        private void btnStopMBCycle_Click(object sender, EventArgs e)
        {
            // Stops the repeat timer and resets the buttons so only Start can be pressed. The
            // progress bar is also cleared.
            tmrRepeaterTick.Enabled = false;
            btnStartMBCycle.Enabled = true;
            btnPauseMBCycle.Enabled = false;
            btnStopMBCycle.Enabled = false;
            prgRepeater.Value = 0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
