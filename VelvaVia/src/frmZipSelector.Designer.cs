namespace VelvaVia
{
   partial class frmZipSelector
   {
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         this.btnExit = new System.Windows.Forms.Button();
         this.btnSelect = new System.Windows.Forms.Button();
         this.lstImport = new System.Windows.Forms.ListBox();
         this.btnRemoveSelected = new System.Windows.Forms.Button();
         this.picTrashGrey = new System.Windows.Forms.PictureBox();
         this.picTrash = new System.Windows.Forms.PictureBox();
         this.rdbDownload = new System.Windows.Forms.RadioButton();
         this.rdbUserFolder = new System.Windows.Forms.RadioButton();
         this.grpDirectorySource = new System.Windows.Forms.GroupBox();
         this.grpUserFolder = new System.Windows.Forms.GroupBox();
         this.txtOtherSourcePath = new System.Windows.Forms.TextBox();
         this.btnSelectFolder = new System.Windows.Forms.Button();
         this.lblReleaseListHeader = new System.Windows.Forms.Label();
         this.lblImporterHeader = new System.Windows.Forms.Label();
         this.lblCurrentlySelectedZIP = new System.Windows.Forms.Label();
         this.lblCurrentFileName = new System.Windows.Forms.Label();
         this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
         this.clstZipSelected = new System.Windows.Forms.CheckedListBox();
         this.grpDeviceType = new System.Windows.Forms.GroupBox();
         this.radDeviceAGY = new System.Windows.Forms.RadioButton();
         this.radDeviceSGY = new System.Windows.Forms.RadioButton();
         this.radDeviceAll = new System.Windows.Forms.RadioButton();
         ((System.ComponentModel.ISupportInitialize)(this.picTrashGrey)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.picTrash)).BeginInit();
         this.grpDirectorySource.SuspendLayout();
         this.grpUserFolder.SuspendLayout();
         this.grpDeviceType.SuspendLayout();
         this.SuspendLayout();
         // 
         // btnExit
         // 
         this.btnExit.Location = new System.Drawing.Point(340, 404);
         this.btnExit.Name = "btnExit";
         this.btnExit.Size = new System.Drawing.Size(51, 52);
         this.btnExit.TabIndex = 7;
         this.btnExit.Text = "Finish";
         this.btnExit.UseVisualStyleBackColor = true;
         this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
         // 
         // btnSelect
         // 
         this.btnSelect.Enabled = false;
         this.btnSelect.Location = new System.Drawing.Point(170, 162);
         this.btnSelect.Name = "btnSelect";
         this.btnSelect.Size = new System.Drawing.Size(50, 238);
         this.btnSelect.TabIndex = 6;
         this.btnSelect.Text = ">>>";
         this.btnSelect.UseVisualStyleBackColor = true;
         this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
         // 
         // lstImport
         // 
         this.lstImport.FormattingEnabled = true;
         this.lstImport.Location = new System.Drawing.Point(7, 162);
         this.lstImport.Name = "lstImport";
         this.lstImport.Size = new System.Drawing.Size(151, 238);
         this.lstImport.TabIndex = 8;
         this.toolTip1.SetToolTip(this.lstImport, "Select zip files you want to Import and so make known to the Stick Builder");
         this.lstImport.SelectedIndexChanged += new System.EventHandler(this.lstImport_SelectedIndexChanged);
         // 
         // btnRemoveSelected
         // 
         this.btnRemoveSelected.Enabled = false;
         this.btnRemoveSelected.Location = new System.Drawing.Point(235, 403);
         this.btnRemoveSelected.Name = "btnRemoveSelected";
         this.btnRemoveSelected.Size = new System.Drawing.Size(52, 55);
         this.btnRemoveSelected.TabIndex = 9;
         this.btnRemoveSelected.Text = ">>>";
         this.toolTip1.SetToolTip(this.btnRemoveSelected, "Remove selected Imported release");
         this.btnRemoveSelected.UseVisualStyleBackColor = true;
         this.btnRemoveSelected.EnabledChanged += new System.EventHandler(this.btnRemoveSelected_EnabledChanged);
         this.btnRemoveSelected.Click += new System.EventHandler(this.btnRemoveSelected_Click);
         // 
         // picTrashGrey
         // 
         this.picTrashGrey.Enabled = false;
         this.picTrashGrey.Image = global::VelvaVia.Properties.Resources.Bin_f_icon_grey;
         this.picTrashGrey.Location = new System.Drawing.Point(291, 405);
         this.picTrashGrey.Name = "picTrashGrey";
         this.picTrashGrey.Size = new System.Drawing.Size(47, 52);
         this.picTrashGrey.TabIndex = 11;
         this.picTrashGrey.TabStop = false;
         // 
         // picTrash
         // 
         this.picTrash.Enabled = false;
         this.picTrash.Image = global::VelvaVia.Properties.Resources.Bin_f_icon;
         this.picTrash.Location = new System.Drawing.Point(289, 404);
         this.picTrash.Name = "picTrash";
         this.picTrash.Size = new System.Drawing.Size(47, 52);
         this.picTrash.TabIndex = 10;
         this.picTrash.TabStop = false;
         // 
         // rdbDownload
         // 
         this.rdbDownload.Appearance = System.Windows.Forms.Appearance.Button;
         this.rdbDownload.Checked = true;
         this.rdbDownload.Location = new System.Drawing.Point(12, 17);
         this.rdbDownload.Name = "rdbDownload";
         this.rdbDownload.Size = new System.Drawing.Size(117, 22);
         this.rdbDownload.TabIndex = 12;
         this.rdbDownload.TabStop = true;
         this.rdbDownload.Text = "Download Folder";
         this.toolTip1.SetToolTip(this.rdbDownload, "This is the Windows download folder for the current user.");
         this.rdbDownload.UseVisualStyleBackColor = true;
         this.rdbDownload.CheckedChanged += new System.EventHandler(this.rdbSource_CheckedChanged);
         // 
         // rdbUserFolder
         // 
         this.rdbUserFolder.Appearance = System.Windows.Forms.Appearance.Button;
         this.rdbUserFolder.Location = new System.Drawing.Point(12, 46);
         this.rdbUserFolder.Name = "rdbUserFolder";
         this.rdbUserFolder.Size = new System.Drawing.Size(117, 22);
         this.rdbUserFolder.TabIndex = 13;
         this.rdbUserFolder.Text = "User Selected Folder";
         this.toolTip1.SetToolTip(this.rdbUserFolder, "Allows selection of any folder where there maybe install zips");
         this.rdbUserFolder.UseVisualStyleBackColor = true;
         this.rdbUserFolder.CheckedChanged += new System.EventHandler(this.rdbSource_CheckedChanged);
         // 
         // grpDirectorySource
         // 
         this.grpDirectorySource.Controls.Add(this.rdbUserFolder);
         this.grpDirectorySource.Controls.Add(this.grpUserFolder);
         this.grpDirectorySource.Controls.Add(this.rdbDownload);
         this.grpDirectorySource.Location = new System.Drawing.Point(7, 33);
         this.grpDirectorySource.Name = "grpDirectorySource";
         this.grpDirectorySource.Size = new System.Drawing.Size(151, 104);
         this.grpDirectorySource.TabIndex = 14;
         this.grpDirectorySource.TabStop = false;
         this.grpDirectorySource.Text = "Import Location";
         // 
         // grpUserFolder
         // 
         this.grpUserFolder.Controls.Add(this.txtOtherSourcePath);
         this.grpUserFolder.Controls.Add(this.btnSelectFolder);
         this.grpUserFolder.Location = new System.Drawing.Point(4, 38);
         this.grpUserFolder.Name = "grpUserFolder";
         this.grpUserFolder.Size = new System.Drawing.Size(374, 60);
         this.grpUserFolder.TabIndex = 17;
         this.grpUserFolder.TabStop = false;
         this.grpUserFolder.Visible = false;
         // 
         // txtOtherSourcePath
         // 
         this.txtOtherSourcePath.Enabled = false;
         this.txtOtherSourcePath.Location = new System.Drawing.Point(7, 34);
         this.txtOtherSourcePath.Name = "txtOtherSourcePath";
         this.txtOtherSourcePath.Size = new System.Drawing.Size(327, 20);
         this.txtOtherSourcePath.TabIndex = 16;
         this.txtOtherSourcePath.TextChanged += new System.EventHandler(this.txtOtherSourcePath_TextChanged);
         // 
         // btnSelectFolder
         // 
         this.btnSelectFolder.Enabled = false;
         this.btnSelectFolder.Location = new System.Drawing.Point(340, 32);
         this.btnSelectFolder.Name = "btnSelectFolder";
         this.btnSelectFolder.Size = new System.Drawing.Size(28, 23);
         this.btnSelectFolder.TabIndex = 15;
         this.btnSelectFolder.Text = "...";
         this.btnSelectFolder.UseVisualStyleBackColor = true;
         this.btnSelectFolder.Click += new System.EventHandler(this.btnSelectFolder_Click);
         // 
         // lblReleaseListHeader
         // 
         this.lblReleaseListHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         this.lblReleaseListHeader.Location = new System.Drawing.Point(235, 141);
         this.lblReleaseListHeader.Name = "lblReleaseListHeader";
         this.lblReleaseListHeader.Size = new System.Drawing.Size(156, 18);
         this.lblReleaseListHeader.TabIndex = 15;
         this.lblReleaseListHeader.Text = "Imported Releases";
         // 
         // lblImporterHeader
         // 
         this.lblImporterHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         this.lblImporterHeader.Location = new System.Drawing.Point(7, 140);
         this.lblImporterHeader.Name = "lblImporterHeader";
         this.lblImporterHeader.Size = new System.Drawing.Size(151, 18);
         this.lblImporterHeader.TabIndex = 16;
         this.lblImporterHeader.Text = "Zip Files in Selected Folder";
         // 
         // lblCurrentlySelectedZIP
         // 
         this.lblCurrentlySelectedZIP.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         this.lblCurrentlySelectedZIP.Location = new System.Drawing.Point(14, 9);
         this.lblCurrentlySelectedZIP.Name = "lblCurrentlySelectedZIP";
         this.lblCurrentlySelectedZIP.Size = new System.Drawing.Size(176, 20);
         this.lblCurrentlySelectedZIP.TabIndex = 17;
         this.lblCurrentlySelectedZIP.Text = "Currently selected ZIP";
         // 
         // lblCurrentFileName
         // 
         this.lblCurrentFileName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         this.lblCurrentFileName.Location = new System.Drawing.Point(214, 9);
         this.lblCurrentFileName.Name = "lblCurrentFileName";
         this.lblCurrentFileName.Size = new System.Drawing.Size(176, 20);
         this.lblCurrentFileName.TabIndex = 18;
         this.lblCurrentFileName.Text = "None";
         this.toolTip1.SetToolTip(this.lblCurrentFileName, "Double Click on Imported Releases to change.");
         // 
         // clstZipSelected
         // 
         this.clstZipSelected.FormattingEnabled = true;
         this.clstZipSelected.Location = new System.Drawing.Point(233, 164);
         this.clstZipSelected.Name = "clstZipSelected";
         this.clstZipSelected.Size = new System.Drawing.Size(156, 229);
         this.clstZipSelected.TabIndex = 19;
         this.clstZipSelected.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clstZipSelected_ItemCheck);
         this.clstZipSelected.SelectedIndexChanged += new System.EventHandler(this.clstZipSelected_SelectedIndexChanged);
         // 
         // grpDeviceType
         // 
         this.grpDeviceType.Controls.Add(this.radDeviceAGY);
         this.grpDeviceType.Controls.Add(this.radDeviceSGY);
         this.grpDeviceType.Controls.Add(this.radDeviceAll);
         this.grpDeviceType.Location = new System.Drawing.Point(214, 40);
         this.grpDeviceType.Name = "grpDeviceType";
         this.grpDeviceType.Size = new System.Drawing.Size(170, 84);
         this.grpDeviceType.TabIndex = 20;
         this.grpDeviceType.TabStop = false;
         this.grpDeviceType.Text = "Device Type";
         // 
         // radDeviceAGY
         // 
         this.radDeviceAGY.Appearance = System.Windows.Forms.Appearance.Button;
         this.radDeviceAGY.Location = new System.Drawing.Point(11, 59);
         this.radDeviceAGY.Name = "radDeviceAGY";
         this.radDeviceAGY.Size = new System.Drawing.Size(153, 23);
         this.radDeviceAGY.TabIndex = 2;
         this.radDeviceAGY.Text = "Agility";
         this.radDeviceAGY.UseVisualStyleBackColor = true;
         this.radDeviceAGY.CheckedChanged += new System.EventHandler(this.radDeviceAll_CheckedChanged);
         // 
         // radDeviceSGY
         // 
         this.radDeviceSGY.Appearance = System.Windows.Forms.Appearance.Button;
         this.radDeviceSGY.Location = new System.Drawing.Point(11, 37);
         this.radDeviceSGY.Name = "radDeviceSGY";
         this.radDeviceSGY.Size = new System.Drawing.Size(153, 22);
         this.radDeviceSGY.TabIndex = 1;
         this.radDeviceSGY.Text = "Synergy";
         this.radDeviceSGY.UseVisualStyleBackColor = true;
         this.radDeviceSGY.CheckedChanged += new System.EventHandler(this.radDeviceAll_CheckedChanged);
         // 
         // radDeviceAll
         // 
         this.radDeviceAll.Appearance = System.Windows.Forms.Appearance.Button;
         this.radDeviceAll.Checked = true;
         this.radDeviceAll.Location = new System.Drawing.Point(11, 16);
         this.radDeviceAll.Name = "radDeviceAll";
         this.radDeviceAll.Size = new System.Drawing.Size(153, 21);
         this.radDeviceAll.TabIndex = 0;
         this.radDeviceAll.TabStop = true;
         this.radDeviceAll.Text = "All";
         this.radDeviceAll.UseVisualStyleBackColor = true;
         this.radDeviceAll.CheckedChanged += new System.EventHandler(this.radDeviceAll_CheckedChanged);
         // 
         // frmZipSelector
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(407, 470);
         this.ControlBox = false;
         this.Controls.Add(this.grpDeviceType);
         this.Controls.Add(this.clstZipSelected);
         this.Controls.Add(this.lblCurrentFileName);
         this.Controls.Add(this.lblCurrentlySelectedZIP);
         this.Controls.Add(this.lblImporterHeader);
         this.Controls.Add(this.lblReleaseListHeader);
         this.Controls.Add(this.grpDirectorySource);
         this.Controls.Add(this.picTrashGrey);
         this.Controls.Add(this.picTrash);
         this.Controls.Add(this.btnRemoveSelected);
         this.Controls.Add(this.lstImport);
         this.Controls.Add(this.btnExit);
         this.Controls.Add(this.btnSelect);
         this.Name = "frmZipSelector";
         this.Tag = " ";
         this.Text = "Release ZIP File Manager";
         this.Shown += new System.EventHandler(this.frmZipSelector_Shown);
         ((System.ComponentModel.ISupportInitialize)(this.picTrashGrey)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.picTrash)).EndInit();
         this.grpDirectorySource.ResumeLayout(false);
         this.grpUserFolder.ResumeLayout(false);
         this.grpUserFolder.PerformLayout();
         this.grpDeviceType.ResumeLayout(false);
         this.ResumeLayout(false);

      }

      #endregion

      private System.Windows.Forms.Button btnExit;
      private System.Windows.Forms.Button btnSelect;
      private System.Windows.Forms.ListBox lstImport;
      private System.Windows.Forms.Button btnRemoveSelected;
      private System.Windows.Forms.PictureBox picTrash;
      private System.Windows.Forms.PictureBox picTrashGrey;
      private System.Windows.Forms.RadioButton rdbDownload;
      private System.Windows.Forms.RadioButton rdbUserFolder;
      private System.Windows.Forms.GroupBox grpDirectorySource;
      private System.Windows.Forms.Button btnSelectFolder;
      private System.Windows.Forms.Label lblReleaseListHeader;
      private System.Windows.Forms.Label lblImporterHeader;
      private System.Windows.Forms.Label lblCurrentlySelectedZIP;
      private System.Windows.Forms.Label lblCurrentFileName;
      private System.Windows.Forms.ToolTip toolTip1;
      private System.Windows.Forms.TextBox txtOtherSourcePath;
      private System.Windows.Forms.CheckedListBox clstZipSelected;
      private System.Windows.Forms.GroupBox grpUserFolder;
      private System.Windows.Forms.GroupBox grpDeviceType;
      private System.Windows.Forms.RadioButton radDeviceAGY;
      private System.Windows.Forms.RadioButton radDeviceSGY;
      private System.Windows.Forms.RadioButton radDeviceAll;
   }
}
