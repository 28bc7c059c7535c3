namespace StarterView
{
    partial class cntValueEditor
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.btnSave = new System.Windows.Forms.Button();
            this.txtEditBox = new System.Windows.Forms.TextBox();
            this.lblUnit = new System.Windows.Forms.Label();
            this.grpValue = new System.Windows.Forms.GroupBox();
            this.clstSelector = new System.Windows.Forms.CheckedListBox();
            this.dtpDateTime = new System.Windows.Forms.DateTimePicker();
            this.grpValue.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(219, 15);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(72, 27);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "Commit";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txtEditBox
            // 
            this.txtEditBox.Location = new System.Drawing.Point(13, 19);
            this.txtEditBox.Name = "txtEditBox";
            this.txtEditBox.Size = new System.Drawing.Size(143, 20);
            this.txtEditBox.TabIndex = 3;
            this.txtEditBox.TextChanged += new System.EventHandler(this.txtEditBox_TextChanged);
            this.txtEditBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEditBox_KeyPress);
            // 
            // lblUnit
            // 
            this.lblUnit.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.lblUnit.Location = new System.Drawing.Point(162, 20);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(48, 18);
            this.lblUnit.TabIndex = 4;
            // 
            // grpValue
            // 
            this.grpValue.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpValue.Controls.Add(this.clstSelector);
            this.grpValue.Controls.Add(this.dtpDateTime);
            this.grpValue.Controls.Add(this.lblUnit);
            this.grpValue.Controls.Add(this.txtEditBox);
            this.grpValue.Controls.Add(this.btnSave);
            this.grpValue.Location = new System.Drawing.Point(1, -2);
            this.grpValue.Name = "grpValue";
            this.grpValue.Size = new System.Drawing.Size(296, 152);
            this.grpValue.TabIndex = 6;
            this.grpValue.TabStop = false;
            this.grpValue.Text = "Value";
            // 
            // clstSelector
            // 
            this.clstSelector.FormattingEnabled = true;
            this.clstSelector.Location = new System.Drawing.Point(13, 19);
            this.clstSelector.Name = "clstSelector";
            this.clstSelector.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.clstSelector.Size = new System.Drawing.Size(143, 64);
            this.clstSelector.TabIndex = 7;
            this.clstSelector.ThreeDCheckBoxes = true;
            this.clstSelector.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clstSelector_ItemCheck);
            this.clstSelector.Click += new System.EventHandler(this.clstSelector_Click);
            // 
            // dtpDateTime
            // 
            this.dtpDateTime.CustomFormat = "dd/MM/yyyy hh:mm:ss";
            this.dtpDateTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpDateTime.Location = new System.Drawing.Point(13, 19);
            this.dtpDateTime.Name = "dtpDateTime";
            this.dtpDateTime.Size = new System.Drawing.Size(143, 20);
            this.dtpDateTime.TabIndex = 6;
            this.dtpDateTime.Visible = false;
            this.dtpDateTime.ValueChanged += new System.EventHandler(this.dtpDateTime_ValueChanged);
            // 
            // cntValueEditor
            // 
            this.Controls.Add(this.grpValue);
            this.Name = "ValueEditor";
            this.Size = new System.Drawing.Size(300, 152);
            this.grpValue.ResumeLayout(false);
            this.grpValue.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TextBox txtEditBox;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.GroupBox grpValue;
        private System.Windows.Forms.DateTimePicker dtpDateTime;
        private System.Windows.Forms.CheckedListBox clstSelector;
    }
}
