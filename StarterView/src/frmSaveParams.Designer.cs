namespace StarterView
{
    partial class frmSaveParams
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpDestination = new System.Windows.Forms.GroupBox();
            this.txtExplainChoice = new System.Windows.Forms.TextBox();
            this.rdoToFolder = new System.Windows.Forms.RadioButton();
            this.rdoToStick = new System.Windows.Forms.RadioButton();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnSaveAs = new System.Windows.Forms.Button();
            this.dudSticks = new System.Windows.Forms.DomainUpDown();
            this.tmrCheckSticks = new System.Windows.Forms.Timer(this.components);
            this.grpDestination.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpDestination
            // 
            this.grpDestination.Controls.Add(this.txtExplainChoice);
            this.grpDestination.Controls.Add(this.rdoToFolder);
            this.grpDestination.Controls.Add(this.rdoToStick);
            this.grpDestination.Location = new System.Drawing.Point(17, 11);
            this.grpDestination.Name = "grpDestination";
            this.grpDestination.Size = new System.Drawing.Size(356, 65);
            this.grpDestination.TabIndex = 0;
            this.grpDestination.TabStop = false;
            this.grpDestination.Text = "Destination";
            // 
            // txtExplainChoice
            // 
            this.txtExplainChoice.Location = new System.Drawing.Point(83, 16);
            this.txtExplainChoice.Multiline = true;
            this.txtExplainChoice.Name = "txtExplainChoice";
            this.txtExplainChoice.ReadOnly = true;
            this.txtExplainChoice.Size = new System.Drawing.Size(260, 38);
            this.txtExplainChoice.TabIndex = 2;
            // 
            // rdoToFolder
            // 
            this.rdoToFolder.AutoSize = true;
            this.rdoToFolder.Location = new System.Drawing.Point(12, 38);
            this.rdoToFolder.Name = "rdoToFolder";
            this.rdoToFolder.Size = new System.Drawing.Size(54, 17);
            this.rdoToFolder.TabIndex = 1;
            this.rdoToFolder.Text = "Folder";
            this.rdoToFolder.UseVisualStyleBackColor = true;
            this.rdoToFolder.CheckedChanged += new System.EventHandler(this.rdoToFolder_CheckedChanged);
            // 
            // rdoToStick
            // 
            this.rdoToStick.AutoSize = true;
            this.rdoToStick.Checked = true;
            this.rdoToStick.Location = new System.Drawing.Point(12, 17);
            this.rdoToStick.Name = "rdoToStick";
            this.rdoToStick.Size = new System.Drawing.Size(59, 17);
            this.rdoToStick.TabIndex = 0;
            this.rdoToStick.TabStop = true;
            this.rdoToStick.Text = "Device";
            this.rdoToStick.UseVisualStyleBackColor = true;
            this.rdoToStick.CheckedChanged += new System.EventHandler(this.rdoToStick_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(289, 82);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(84, 21);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(19, 82);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(77, 21);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.Location = new System.Drawing.Point(106, 82);
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.Size = new System.Drawing.Size(77, 21);
            this.btnSaveAs.TabIndex = 3;
            this.btnSaveAs.Text = "Save As...";
            this.btnSaveAs.UseVisualStyleBackColor = true;
            this.btnSaveAs.Click += new System.EventHandler(this.btnSaveAs_Click);
            // 
            // dudSticks
            // 
            this.dudSticks.Location = new System.Drawing.Point(127, 83);
            this.dudSticks.Name = "dudSticks";
            this.dudSticks.Size = new System.Drawing.Size(156, 20);
            this.dudSticks.TabIndex = 4;
            this.dudSticks.SelectedItemChanged += new System.EventHandler(this.dudSticks_SelectedItemChanged);
            // 
            // tmrCheckSticks
            // 
            this.tmrCheckSticks.Interval = 1000;
            this.tmrCheckSticks.Tick += new System.EventHandler(this.tmrCheckSticks_Tick);
            // 
            // frmSaveParams
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.ClientSize = new System.Drawing.Size(385, 110);
            this.ControlBox = false;
            this.Controls.Add(this.dudSticks);
            this.Controls.Add(this.btnSaveAs);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grpDestination);
            this.Name = "frmSaveParams";
            this.Text = "Save Parameters";
            this.grpDestination.ResumeLayout(false);
            this.grpDestination.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpDestination;
        private System.Windows.Forms.TextBox txtExplainChoice;
        private System.Windows.Forms.RadioButton rdoToFolder;
        private System.Windows.Forms.RadioButton rdoToStick;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnSaveAs;
        private System.Windows.Forms.DomainUpDown dudSticks;
        private System.Windows.Forms.Timer tmrCheckSticks;
    }
}
