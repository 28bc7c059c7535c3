/*
 * Lets the user choose between writing the parameter file to a removable drive and writing it to a
 * chosen folder. The form closes (a dialog is not disposed by that), and the caller then reads Destination,
 * PathToSaveTo and HideFolder. In stick mode a timer rescans the removable drives and fills the
 * drop-down, and Save builds a fixed path on the chosen drive. In folder mode Save As picks the
 * path, and Cancel leaves the path empty.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace StarterView
{
    public partial class frmSaveParams : Form
    {

        public enum ParamSaveDestination:int
        {
            Stick,
            Folder
        }

        public ParamSaveDestination Destination;
        public frmSaveParams()
        {
            InitializeComponent();
            showDefaultMessage();
        }

        /// <summary>
        /// Runs from the constructor and whenever the Device option changes, so stick mode is both
        /// the opening state and the default Destination.
        /// </summary>
        void showDefaultMessage()
        {
            txtExplainChoice.Text = "This will place the file on a memory stick\r\nFor device upload";
            tmrCheckSticks.Enabled = true;
            dudSticks.Visible = true;
            btnSaveAs.Visible = false;
            btnSave.Text = "Save To";
            btnSave.Enabled = (dudSticks.SelectedIndex != -1);
            Destination = ParamSaveDestination.Stick;
        }

        private void rdoToStick_CheckedChanged(object sender, EventArgs e)
        {
            showDefaultMessage();
        }

        private void rdoToFolder_CheckedChanged(object sender, EventArgs e)
        {
            txtExplainChoice.Text = "This will place the file into a selected folder\r\nNot immediatly for device upload";
            // Cancel and a cancelled Save As set PathToSaveTo to the empty string, which disables
            // Save here, as does no path at all.
            btnSave.Enabled = !string.IsNullOrEmpty(PathToSaveTo);
            dudSticks.Visible = false;
            btnSaveAs.Visible = true;
            tmrCheckSticks.Enabled = false;
            btnSave.Text = "Save";
            Destination = ParamSaveDestination.Folder;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            PathToSaveTo = "";
            this.Close();
        }
        /// <summary>
        /// Starts at -1, a count no scan can produce, so the first timer tick always fills the
        /// list.
        /// </summary>
        int stick_count = -1;



        /// <summary>
        /// Returns true only on a scan where the removable-drive count changed and at least one
        /// drive is present. An unchanged count leaves the list and the selection alone and returns
        /// false.
        /// </summary>
        bool LookForUSBSticks()
        {
			DriveInfo[] drives = DriveInfo.GetDrives();
			int usbdriveCount = 0;
			foreach (DriveInfo drive in drives)
			{
				// is this a udb drive?
				if (drive.DriveType == DriveType.Removable) usbdriveCount++;
			}
			// did the count change
			if (usbdriveCount != stick_count)
				{
				dudSticks.Items.Clear();
				// Substring(0, 2) keeps the drive letter and colon, so "E:\" becomes "E:".
				foreach (DriveInfo drive in drives)
				{
					// is this a udb drive?
					if (drive.DriveType == DriveType.Removable) dudSticks.Items.Add(drive.Name.Substring(0, 2));
				}
				// reset the stick count
				stick_count = dudSticks.Items.Count;
				// are there any sticks in there?
				if (stick_count == 0)
				{
					dudSticks.Text = "No Available Drives";
					btnSave.Enabled = false;
					return false;
				}
				else
				{
					// Selecting the first drive raises SelectedItemChanged, which enables Save.
					dudSticks.SelectedIndex = 0;
					return true;
				}
            }
			return false;
        }

        private void tmrCheckSticks_Tick(object sender, EventArgs e)
        {
            LookForUSBSticks();
        }

        private void dudSticks_SelectedItemChanged(object sender, EventArgs e)
        {
            btnSave.Enabled = (dudSticks.SelectedIndex != -1);
        }

        public string PathToSaveTo { get; set; }
        public bool HideFolder { get; set; }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (Destination == ParamSaveDestination.Stick)
            {
                // With drive "E:" the path becomes E:\PARAM\PARAMS.CSV; HideFolder is true only
                // for this fixed stick path.
                PathToSaveTo = dudSticks.Text + "\\PARAM\\PARAMS.CSV";
                HideFolder = true;
            }
            else
                HideFolder = false;
            this.Close();
        }

        private void btnSaveAs_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlgSaveAs = new SaveFileDialog();
            dlgSaveAs.Filter = "Parameter files (*.csv)|*.csv|All files (*.*)|*.*";
            dlgSaveAs.FilterIndex = 1;
            // RestoreDirectory puts the process's current directory back after the dialog closes.
            dlgSaveAs.RestoreDirectory = true;

            if (dlgSaveAs.ShowDialog() == DialogResult.OK)
                PathToSaveTo = dlgSaveAs.FileName;
            else
                PathToSaveTo = "";
            dlgSaveAs.Dispose();
            HideFolder = false;
            this.Close();
        }
    }
}
