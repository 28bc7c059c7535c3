/*
 * Drives a Windows Forms screen that prepares a USB stick from a release ZIP and then guides the
 * user through installing it on the device. On load it reads the chosen ZIP name from
 * Helper.RegedSelectedZip into lblCurrentVersion, and asks for one through frmZipSelector if no
 * version can be read. tmrTicker keeps polling for removable drives into dudStick. btnCreate_Click
 * confirms with frmCopyFormat, may format the stick through a batch file, clears its root files,
 * and passes the ZIP path and drive to bgwExtract through the BW_ fields, pumping messages until
 * the worker clears BW_Running. Success then offers the help wizard, which steps through
 * instruction texts and image-list pictures chosen by Helper.Device and Company.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using System.IO.Compression;

namespace VelvaVia
{
    public partial class cntMain : UserControl
    {
        /// <summary>
        /// Number of removable drives last listed in dudStick. Starting at -1 makes the first
        /// LookForUSBSticks call rebuild the list even when no drive is present, because 0 differs
        /// from -1.
        /// </summary>
        int stick_count = -1;

        /// <summary>
        /// Set at the end of the first cntMain_Load pass so the start-up work runs only once if
        /// Load is raised again.
        /// </summary>
        bool loadCompleted;

        /// <summary>
        /// Step texts for the SGY wizard. Entry n is shown with picture n of imageListSGY, so the
        /// order must match that image list. The lower-case product word is swapped per Company in
        /// ShowHelpItem by a case-sensitive Replace, so it must stay spelled exactly as written.
        /// </summary>
        List<string> SGYhelpInstructions = new List<string>()
            {         "Open the front of the synergy Unit.",
                      "Find the stick insertion point above the display.\r\nMake sure it is the correct way up and push home.\r\nBE CAREFULL!\r\nIf force is required then the stick maybe the wrong way up\r\nToo much force can damage the memory stick or the synergy!",
                      "From the status screen select \"HOME\".",
                      "Then from the HOME screen select \"Device\".",
                      "Select the top \"Upgrade Firmwire\" option on this Device screen to enter the upgrade screen.",
                      "Check that the upgrade version looks correct and press \"Start Upgrade\".",
                      "WARNING\r\nIf you switch off the synergy before the upgrade is complete you could damage the unit.",
                      "This active screen will show.",
                      "Followed by the 3 white screens for #1 #2 #3\r\nThis will take a few minutes." };


        /// <summary>
        /// Step texts for the AGY wizard, indexed together with imageListAGY. btnHelpNext_Click
        /// lets the user reach index imageListAGY.Images.Count - 1, so this list needs at least as
        /// many entries as that image list has pictures.
        /// </summary>
        List<string> AGYhelpInstructions = new List<string>()
            {         "Insert memory stick into the USB port on top left side of the agility front panel.\r\nMake sure it is the correct way round and push home.\r\nBE CAREFULL!\r\nIf force is required then the stick maybe the wrong way up\r\nToo much force can damage the memory stick or the agility!",
                      "Power cycle the device\r\nIf the sticks contents is has a different version\r\nThe upgade will proceed.\n\n\rN.B Pressing the middle button will force an upgrade even if versions are the same.\n\rWARNING\r\nIf you switch off the agility before the upgrade is complete you could damage the unit.",
                      "The device will boot normally.",
                      "It will show the device rating...",
                      "When the home screen is showing\n\rthe upgrade is complete",
                      "Should not show this message"
                     };



        public cntMain()
        {
            InitializeComponent();

            // Get the Version information

            Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;

            this.Text = this.Text + string.Format(" {0} Beta", version);
        }

        private void FileCompleted(object sender, AsyncCompletedEventArgs e)
        {

        }

        // Make sure we have access to the server

        private bool NetworkLikelyAvailable()
        {
            return NetworkInterface.GetAllNetworkInterfaces().Any(x => x.OperationalStatus == OperationalStatus.Up);
        }

        private void GetLatestZIP()
        {
            // Opens frmZipSelector modally. Callers run LoadLatestVersion afterwards, and that
            // call is what reads any new value of Helper.RegedSelectedZip.
            frmZipSelector zipSelector = new frmZipSelector(true,Company);
            zipSelector.ShowDialog();
        }

        private void CopyFromServer()
        {


        }

        // Get the latest versions information

        private void LoadLatestVersion()
        {
            try
            {
                // ToUpper makes the extension test case-insensitive. A null name throws here, and
                // the catch below turns that into the NOTHING_SO_PICK sentinel as well.
                if (Helper.RegedSelectedZip.ToUpper().Contains(".ZIP"))
                {
                    // The version is the text after the last hyphen and before the first dot, e.g.
                    // "USB-Release-42.zip" splits to "USB-Release-42" and then to "42". A name
                    // such as "USB-1.2.zip" yields only "1".
                    lblCurrentVersion.Text = ((Helper.RegedSelectedZip.Split(new char[] { '.' })[0]).Split(new char[] { '-' })).Last();
                }
                else
                {
                    lblCurrentVersion.Text = NOTHING_SO_PICK;
                }
            }
            catch
            {
                lblCurrentVersion.Text = NOTHING_SO_PICK;

            }
 
            if (lblCurrentVersion.Text == NOTHING_SO_PICK)
            {
                btnCreate.Enabled = false;
            }

            // Create is enabled only when a version is known and at least one stick is listed.
            // Before the first poll stick_count is -1, which also keeps it off.
            btnCreate.Enabled = lblCurrentVersion.Text != NOTHING_SO_PICK && stick_count > 0;
        }


        /// <summary>
        /// Refreshes dudStick only when the count of removable drives differs from stick_count.
        /// Returns true only when it has just rebuilt a non-empty list, and false both for an
        /// unchanged count and for no drives. Drives are compared by count alone, so swapping one
        /// stick for another between polls leaves the list as it was.
        /// </summary>
        private bool LookForUSBSticks()
        {
            DriveInfo[] allDrives = DriveInfo.GetDrives();
            int count = 0;
            foreach (DriveInfo d in allDrives)
            {
                if (d.DriveType == DriveType.Removable)
                {
                    count++;
                }
            }
            if (count != stick_count)
            {
                dudStick.Items.Clear();
                foreach (DriveInfo d in allDrives)
                {
                    if (d.DriveType == DriveType.Removable)
                    {
                        // Name is a root such as "E:\"; the first two characters keep "E:", the
                        // form that the format check in btnCreate_Click requires.
                        dudStick.Items.Add(d.Name.Substring(0, 2));
                    }
                }

                stick_count = dudStick.Items.Count;

                if (stick_count == 0)
                {
                    dudStick.Text = "No Available Drives";
                    lblSelectStick.Text = "No Drive(s) Connected, insert into USB port";
                    return false;

                }

                lblSelectStick.Text = stick_count.ToString() +
                     " Drive" + (stick_count > 1 ? "s Connected. Select using spinner here -->" : " Connected. Drive letter shown here -->");
                // Setting index 0 on the freshly cleared list raises dudStick_SelectedItemChanged,
                // which relabels the Create button.
                dudStick.SelectedIndex = 0;

                 return true;

            }

            return false;
        }

        /// <summary>
        /// Each tick polls the drives again. btnCreate_Click stops this timer while it works so the
        /// spinner's list cannot change under it.
        /// </summary>
        private void tmrTicker_Tick(object sender, EventArgs e)
        {
            LookForUSBSticks();
         }

        /// <summary>
        /// BW_source and BW_dest carry the ZIP path and drive to bgwExtract_DoWork. They must be
        /// set before RunWorkerAsync because the worker is started without an argument.
        /// </summary>
        private string BW_source;
        private string BW_dest;
        /// <summary>
        /// Set true on the UI thread before the worker starts and cleared by the worker as its last
        /// step. It is volatile so the UI wait loop sees the change.
        /// </summary>
        private volatile bool BW_Running = false;
        /// <summary>
        /// Reset and set by the worker. The UI thread reads it only after BW_Running has gone
        /// false.
        /// </summary>
        private bool BW_Error = false;

 

        private void btnCreate_Click(object sender, EventArgs e)
        {
            bool fatal_err = false;

            // The timer, button and spinner stay disabled for the whole operation and are
            // re-enabled at the end, whether or not the user confirmed.
            tmrTicker.Enabled = false;
            btnCreate.Enabled = false;
            dudStick.Enabled = false;

            frmCopyFormat frm = new frmCopyFormat() 
            { 
                Text = (radFormatCopy.Checked ? "Format and copy files to " : "Are you sure you want copy files to ") + dudStick.Text,
                Drive = dudStick.Text, 
            };

            frm.ShowDialog();

            // Continue is true only after a Yes click. Any other way of closing the dialog skips
            // straight to re-enabling the controls.
            if (frm.Continue)
            {

                tmrProgress.Enabled = true;

                Cursor.Current = Cursors.WaitCursor;


                lblWaitForExtracting.Visible = true;

                // Format option
                string destination = dudStick.Text;

                // Formatting runs only for the format option and only when the drive text is a
                // bare letter and colon such as "E:". Any other text is copied to without a
                // format.
                if (radFormatCopy.Checked && Regex.IsMatch(dudStick.Text, @"^[A-Za-z]:$"))
                {
                // The commands go into a batch file in the working directory, which is run hidden
                // and deleted once it has exited.
                string batchFileName = "formStick.bat";
                        StreamWriter batch = File.CreateText(batchFileName);
                        batch.WriteLine("format " + dudStick.Text + " /Y /Q /fs:FAT32");
                        batch.WriteLine("soltenex FS");
                        batch.Close();
                        Process format = new Process();
                        format.StartInfo.FileName = batchFileName;
                        format.StartInfo.UseShellExecute = false;
                        format.StartInfo.CreateNoWindow = true;
                        format.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                        format.Start();
                        tmrProgress.Enabled = true;

                        // Waits for the format to finish while Application.DoEvents keeps the
                        // window painting and tmrProgress ticking.
                        while (format.HasExited == false)
                        {
                            Application.DoEvents();
                        }
                        format.Dispose();

                        File.Delete(batchFileName);
                }
                // The ZIP is looked for in ReleaseZips under the current directory. If it is
                // missing, the same name with "USB-" changed to "SDC-" is tried, e.g.
                // "USB-Rel-42.zip" becomes "SDC-Rel-42.zip".
                string ZIPfile = Directory.GetCurrentDirectory() + "\\ReleaseZips\\" + Helper.RegedSelectedZip;
                string OtherZIPfile;

                if (!File.Exists(ZIPfile))
                {
                    OtherZIPfile = Helper.RegedSelectedZip.Replace("USB-", "SDC-");
                    string otherPath = Directory.GetCurrentDirectory() + "\\ReleaseZips\\" + OtherZIPfile;

                    // Check for the existance of a file in the project directory

                    if (!File.Exists(otherPath))
                    {

                        MessageBox.Show(Helper.RegedSelectedZip + "\r\nOr\r\n" + OtherZIPfile + "\r\nDo not exist\r\nSelect another ZIP file by selecting \"Manage Zips\"", "Source File Missing Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // fatal_err skips the clear-out, the extraction and the success prompt,
                        // but the controls are still re-enabled at the end.
                        fatal_err = true;
                    }
                    ZIPfile = otherPath;
                }

                if (!fatal_err)
                {

                    // The bar starts at half way; tmrProgress then adds 1 per tick up to 99. The
                    // slow-copy warning below therefore appears after 49 ticks.
                    progressBar1.Value = 50;

                    // Clear out the directory ready for the copy

                    DirectoryInfo d = new DirectoryInfo(destination);

                    // Deletes the files in the stick's root except .exe and .zip ones. ReadOnly is
                    // cleared first because FileInfo.Delete fails on read-only files. A failure on
                    // one file is ignored so the rest are still removed. Folders are left for the
                    // worker to replace.
                    foreach (var file in d.GetFiles())
                    {
                        try
                        {
                            FileAttributes attributes = file.Attributes;
                            attributes = RemoveAttribute(attributes, FileAttributes.ReadOnly);
                            File.SetAttributes(file.FullName, attributes);
                            if (file.Extension.ToLower() != ".exe" && file.Extension.ToLower() != ".zip")
                            {
                                file.Delete();
                            }
                       }
                        catch { }

                        Application.DoEvents();
                    }

                    BW_source = ZIPfile;
                    BW_dest = destination;
                    // BW_Running must be true before RunWorkerAsync so the wait loop below cannot
                    // exit before the worker has begun.
                    BW_Running = true;
                    bgwExtract.RunWorkerAsync();

                    // tmrProgress moves the bar while the window keeps answering; the worker's own result decides the outcome
                    bool warned = false;
                    while (BW_Running)
                    {
                        Thread.Sleep(50);
                        Application.DoEvents();
                        // The warning is shown once; after it the loop keeps waiting for the
                        // worker.
                        if (progressBar1.Value >= 99 && !warned)
                        {
                            MessageBox.Show(ZIPfile + "Taking to long to copy!\r\nIs it seated correctly?", "USB stick Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            warned = true;
                        }
                    }

                    bgwExtract.Dispose();
                }

                lblWaitForExtracting.Visible = false;
                Cursor.Current = Cursors.Default;
                tmrProgress.Enabled = false;
                progressBar1.Value = 0;

                // BW_Error is only looked at when the worker ran, because fatal_err is tested
                // first.
                if (!fatal_err && !BW_Error)
                {

                    if (MessageBox.Show(@"Your Stick is now ready to install." + "\r\nWould you like to be guided through" + "\r\nthe rest of the installation", "Copy Complete", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        HelpWizard(true, Helper.Device == DeviceType.DevAgility);
                    }

                }
            }
            btnCreate.Enabled = true;
            tmrTicker.Enabled = true;
            dudStick.Enabled = true;
        }

        /// <summary>
        /// Clears the given flags with a bitwise AND of their complement, e.g. ReadOnly | Archive
        /// with ReadOnly removed leaves Archive. Flags that were not set are unaffected.
        /// </summary>
        private static FileAttributes RemoveAttribute(FileAttributes attributes, FileAttributes attributesToRemove)
        {
            return attributes & ~attributesToRemove;
        }
        private void dudStick_SelectedItemChanged(object sender, EventArgs e)
        {
            // With no drives the button reads plain "Create" and stays off. Otherwise it names the
            // drive, e.g. "Create in E:", and is enabled only when a version is known.
            if (dudStick.Items.Count == 0)
            {
                btnCreate.Text = "Create";
                btnCreate.Enabled = false;
            }
            else
            {
                btnCreate.Text = "Create in " + dudStick.Text;
                btnCreate.Enabled = lblCurrentVersion.Text != NOTHING_SO_PICK;
            }
        }

        /// <summary>
        /// Chooses the product names and wizard pictures and is passed to frmZipSelector, so it
        /// should be set before the control loads.
        /// </summary>
        public CompanyType Company;

        private void cntMain_Load(object sender, EventArgs e)
        {
            // Lets the control paint before the blocking start-up work that follows.
            Application.DoEvents();

            if (loadCompleted == false)
            {
                tmrProgress.Enabled = true;

                // change the cursor to an hour glass
                Cursor.Current = Cursors.WaitCursor;

                CopyFromServer();

                LoadLatestVersion();

                // If the stored ZIP name gives no version, the user is asked for one at once, and
                // the label is read again after the dialog closes.
                if (lblCurrentVersion.Text == NOTHING_SO_PICK)
                {
                    GetLatestZIP();
                    LoadLatestVersion();
                }

                LookForUSBSticks();


                loadCompleted = true;

                Cursor.Current = Cursors.Default;
                lblLoadingPleaseWait.Visible = false;

                tmrProgress.Enabled = false;
                progressBar1.Value = 0;
                // Same rule as in LoadLatestVersion, applied again now that the drive list is
                // known.
                btnCreate.Enabled = lblCurrentVersion.Text != NOTHING_SO_PICK && stick_count > 0;
                dudStick.Enabled = true;
            }
        }

        private void tmrProgress_Tick(object sender, EventArgs e)
        {
            // Caps the bar at 99 so it never shows full while work is still running. Reaching 99
            // is also what triggers the slow-copy warning.
            if (progressBar1.Value < 99)
            {
                progressBar1.Value += 1;

            }
        }

        int hideHelpSize;

        /// <summary>
        /// Showing saves the current height and grows the control to 550 pixels to reveal the help
        /// area, starting at step 0 with Back disabled. Hiding restores the saved height.
        /// </summary>
        private void HelpWizard(bool show, bool Agility)
        {
            if (show)
            {
                hideHelpSize = this.Height;
                this.Height = 550;
                helpPos = 0;
                ShowHelpItem(helpPos);
                btnHelpNext.Text = "Next>";
                btnHelpLast.Enabled = false;
            }
            else
            {

                this.Height = hideHelpSize;
            }
        }
        int helpPos;

        /// <summary>
        /// Text and picture share the index, except that for CompanyTypeStellar on the SGY path
        /// step 0 shows picture 9 instead of picture 0.
        /// </summary>
        private void ShowHelpItem(int item)
        {
            int map = item;
            if (Helper.Device == DeviceType.DevAgility)
            {
                picHelp.Image = imageListAGY.Images[map];
                txtHelp.Text = AGYhelpInstructions[item];
            }
            else
            {
                if (Company == CompanyType.CompanyTypeStellar)
                {
                    if (map == 0)
                    {
                        map = 9;
                    }
                }
                txtHelp.Text = SGYhelpInstructions[item];
                picHelp.Image = imageListSGY.Images[map];
            }
            // Change the product names for the company
            switch (Company)
            {
                // Replace is case-sensitive, so only the lower-case product words in the step
                // texts change. Any other Company keeps the texts as written.
                case CompanyType.CompanyTypeStellar:
                    txtHelp.Text = txtHelp.Text.Replace("agility", "SR35");
                    txtHelp.Text = txtHelp.Text.Replace("synergy", "SR55");
                    break;
                case CompanyType.CompanyTypeGaldadex:
                    txtHelp.Text = txtHelp.Text.Replace("agility", "VMX-agility");
                    txtHelp.Text = txtHelp.Text.Replace("synergy", "VMX-synergy");
                    break;
            }
        }

        private void btnHelpNext_Click(object sender, EventArgs e)
        {
            // The last reachable step is max - 1. For SGY that is the picture count minus 2, so
            // the final picture is left out of the walk: ten pictures give steps 0 to 8 for the
            // nine SGY texts, and picture 9 is used only as Stellar's first image. For AGY every
            // picture is reached.
            int max = imageListSGY.Images.Count - 1;
            if (Helper.Device == DeviceType.DevAgility)
            {
                max = imageListAGY.Images.Count;
            }
            // When the last step is already showing, the click finishes: the help area closes, and
            // answering No to the follow-up question exits the application.
            if (helpPos < max - 1)
            {
                ShowHelpItem(++helpPos);
                btnHelpLast.Enabled = helpPos > 0;
                btnHelpNext.Text = helpPos < (max - 1) ? "Next>" : "Finish";
            }
            else
            {
                HelpWizard(false, false);
                if (MessageBox.Show("Process Complete\nWould you like to create another Stick?", "Install Complete", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    Application.Exit();
                }
            }

        }


        private void btnHelpLast_Click(object sender, EventArgs e)
        {
            if (helpPos > 0)
            {
                ShowHelpItem(--helpPos);
                btnHelpLast.Enabled = helpPos > 0;
                btnHelpNext.Text = "Next>";
            }
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            // Lets the user pick another ZIP, then refreshes the version label and the Create
            // button from the result.
            frmZipSelector f = new frmZipSelector(true,Company);
            f.ShowDialog();
            LoadLatestVersion();
        }

        // a moment ago I was struggling to get the extract to work... so I use a background worker
        // Problem is, that when you use this.invoke this turns back into a serial process.

       private void bgwExtract_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. It extracts the ZIP into a t_zip folder on the stick,
            // moves that folder's top-level files and folders into the stick's root, and then
            // removes it.
            bool downloaded = false;
            string dir = BW_dest + "\\t_zip\\";
            // A leftover t_zip is removed first because ExtractToDirectory fails when a file it
            // would write already exists.
            if (Directory.Exists(dir))
            {
                Directory.Delete(dir, true);
            }

            BW_Error = false;
            try
            {
                System.IO.Compression.ZipFile.ExtractToDirectory(BW_source, dir);
                downloaded = true;
            }
            catch (Exception Ex)
            {
                MessageBox.Show("ZIP Extract Error\n" + Ex.Message, "Files Extraction Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                BW_Error = true;
            }

            // After a failed extraction both the move step and the removal of t_zip are skipped.
            if (downloaded)
            {
                try
                {
                    string[] fileList = Directory.GetFiles(dir);
                    foreach (string file in fileList)
                    {
                        string fileName = Path.GetFileName(file);
                        string target = Path.Combine(BW_dest, fileName);

                        // Overwrite the existing file to ensure that it is replaced
                        File.Delete(target);
                        // File.Move will not overwrite an existing file, so the Delete above must
                        // come first. Delete does nothing when the target is absent.
                        File.Move(file, target);
                    }
                    // and each folder, replacing the one of the same name
                    foreach (string folder in Directory.GetDirectories(dir))
                    {
                        string target = Path.Combine(BW_dest, Path.GetFileName(folder));
                        // Folders are replaced whole: an existing folder of the same name is
                        // deleted with all its contents before the move.
                        if (Directory.Exists(target))
                            Directory.Delete(target, true);
                        Directory.Move(folder, target);
                    }
                }
                catch (Exception Ex)  
                {
                    MessageBox.Show("Extracted files will not copy\r\nTo "+BW_dest+"\r\nDetail\r\n" + Ex.Message, "Files Extraction Error");
                    BW_Error = true;
                }
                

                Directory.Delete(dir, true);
            }

            // This must stay the last statement. The wait loop in btnCreate_Click exits as soon as
            // it sees false and then reads BW_Error.
            BW_Running =false;

        }

        /// <summary>
        /// Gives "??" for any Company not listed. AgyName then also gives "??", so the radio-button
        /// swaps below change nothing.
        /// </summary>
        string SgyName
        {
            get
            {
                string ret = "??";
                switch (Company)
                {
                    case CompanyType.CompanyTypeSoltenex:
                        ret = "synergy";
                        break;
                    case CompanyType.CompanyTypeGaldadex:
                        ret = "VMX-synergy";
                        break;
                    case CompanyType.CompanyTypeStellar:
                        ret = "SR55";
                        break;
                }

                return ret;
            }

        }
        string AgyName
        {
            get
            {
                string ret = "??";
                switch (Company)
                {
                    case CompanyType.CompanyTypeSoltenex:
                        ret = "agility";
                        break;
                    case CompanyType.CompanyTypeGaldadex:
                        ret = "VMX-agility";
                        break;
                    case CompanyType.CompanyTypeStellar:
                        ret = "SR35";
                        break;
                }

                return ret;
            }

        }
        /// <summary>
        /// Sentinel text in lblCurrentVersion meaning no usable ZIP is chosen. Enabling Create
        /// compares against it, so the label must hold exactly this text when nothing is picked.
        /// </summary>
        public const string NOTHING_SO_PICK = "Pick -->";

        private void radSynergy_CheckedChanged(object sender, EventArgs e)
        {
            // Replaces every occurrence of the AGY name in the instructions with the SGY name;
            // radAgility does the reverse.
            txInstructions.Text = txInstructions.Text.Replace(AgyName, SgyName);
        }

        private void radAgility_CheckedChanged(object sender, EventArgs e)
        {
            txInstructions.Text = txInstructions.Text.Replace(SgyName, AgyName);
        }
    }
}
