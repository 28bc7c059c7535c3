namespace StarterView
{
    partial class frmSaveScheme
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
            this.txtInstruct = new System.Windows.Forms.TextBox();
            this.grpSchemes = new System.Windows.Forms.GroupBox();
            this.rdoScheme8 = new System.Windows.Forms.RadioButton();
            this.rdoScheme7 = new System.Windows.Forms.RadioButton();
            this.rdoScheme6 = new System.Windows.Forms.RadioButton();
            this.rdoScheme5 = new System.Windows.Forms.RadioButton();
            this.rdoScheme4 = new System.Windows.Forms.RadioButton();
            this.rdoScheme3 = new System.Windows.Forms.RadioButton();
            this.rdoScheme2 = new System.Windows.Forms.RadioButton();
            this.rdbScheme1 = new System.Windows.Forms.RadioButton();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpSchemes.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtInstruct
            // 
            this.txtInstruct.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.txtInstruct.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtInstruct.Location = new System.Drawing.Point(13, 13);
            this.txtInstruct.Multiline = true;
            this.txtInstruct.Name = "txtInstruct";
            this.txtInstruct.Size = new System.Drawing.Size(259, 71);
            this.txtInstruct.TabIndex = 0;
            this.txtInstruct.TabStop = false;
            this.txtInstruct.Text = "Select the Scheme in which\r\nyou want to store the column order\r\nand which are selected visible";
            // 
            // grpSchemes
            // 
            this.grpSchemes.Controls.Add(this.rdoScheme8);
            this.grpSchemes.Controls.Add(this.rdoScheme7);
            this.grpSchemes.Controls.Add(this.rdoScheme6);
            this.grpSchemes.Controls.Add(this.rdoScheme5);
            this.grpSchemes.Controls.Add(this.rdoScheme4);
            this.grpSchemes.Controls.Add(this.rdoScheme3);
            this.grpSchemes.Controls.Add(this.rdoScheme2);
            this.grpSchemes.Controls.Add(this.rdbScheme1);
            this.grpSchemes.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpSchemes.Location = new System.Drawing.Point(12, 88);
            this.grpSchemes.Name = "grpSchemes";
            this.grpSchemes.Size = new System.Drawing.Size(190, 100);
            this.grpSchemes.TabIndex = 9;
            this.grpSchemes.TabStop = false;
            this.grpSchemes.Text = "Scheme";
            // 
            // rdoScheme8
            // 
            this.rdoScheme8.AutoSize = true;
            this.rdoScheme8.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdoScheme8.Location = new System.Drawing.Point(145, 53);
            this.rdoScheme8.Name = "rdoScheme8";
            this.rdoScheme8.Size = new System.Drawing.Size(36, 24);
            this.rdoScheme8.TabIndex = 16;
            this.rdoScheme8.Text = "8";
            this.rdoScheme8.UseVisualStyleBackColor = true;
            this.rdoScheme8.CheckedChanged += new System.EventHandler(this.rdbScheme_CheckedChanged);
            // 
            // rdoScheme7
            // 
            this.rdoScheme7.AutoSize = true;
            this.rdoScheme7.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdoScheme7.Location = new System.Drawing.Point(103, 53);
            this.rdoScheme7.Name = "rdoScheme7";
            this.rdoScheme7.Size = new System.Drawing.Size(36, 24);
            this.rdoScheme7.TabIndex = 15;
            this.rdoScheme7.Text = "7";
            this.rdoScheme7.UseVisualStyleBackColor = true;
            this.rdoScheme7.CheckedChanged += new System.EventHandler(this.rdbScheme_CheckedChanged);
            // 
            // rdoScheme6
            // 
            this.rdoScheme6.AutoSize = true;
            this.rdoScheme6.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdoScheme6.Location = new System.Drawing.Point(61, 53);
            this.rdoScheme6.Name = "rdoScheme6";
            this.rdoScheme6.Size = new System.Drawing.Size(36, 24);
            this.rdoScheme6.TabIndex = 14;
            this.rdoScheme6.Text = "6";
            this.rdoScheme6.UseVisualStyleBackColor = true;
            this.rdoScheme6.CheckedChanged += new System.EventHandler(this.rdbScheme_CheckedChanged);
            // 
            // rdoScheme5
            // 
            this.rdoScheme5.AutoSize = true;
            this.rdoScheme5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdoScheme5.Location = new System.Drawing.Point(20, 53);
            this.rdoScheme5.Name = "rdoScheme5";
            this.rdoScheme5.Size = new System.Drawing.Size(36, 24);
            this.rdoScheme5.TabIndex = 13;
            this.rdoScheme5.Text = "5";
            this.rdoScheme5.UseVisualStyleBackColor = true;
            this.rdoScheme5.CheckedChanged += new System.EventHandler(this.rdbScheme_CheckedChanged);
            // 
            // rdoScheme4
            // 
            this.rdoScheme4.AutoSize = true;
            this.rdoScheme4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdoScheme4.Location = new System.Drawing.Point(145, 23);
            this.rdoScheme4.Name = "rdoScheme4";
            this.rdoScheme4.Size = new System.Drawing.Size(36, 24);
            this.rdoScheme4.TabIndex = 12;
            this.rdoScheme4.Text = "4";
            this.rdoScheme4.UseVisualStyleBackColor = true;
            this.rdoScheme4.CheckedChanged += new System.EventHandler(this.rdbScheme_CheckedChanged);
            // 
            // rdoScheme3
            // 
            this.rdoScheme3.AutoSize = true;
            this.rdoScheme3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdoScheme3.Location = new System.Drawing.Point(103, 23);
            this.rdoScheme3.Name = "rdoScheme3";
            this.rdoScheme3.Size = new System.Drawing.Size(36, 24);
            this.rdoScheme3.TabIndex = 11;
            this.rdoScheme3.Text = "3";
            this.rdoScheme3.UseVisualStyleBackColor = true;
            this.rdoScheme3.CheckedChanged += new System.EventHandler(this.rdbScheme_CheckedChanged);
            // 
            // rdoScheme2
            // 
            this.rdoScheme2.AutoSize = true;
            this.rdoScheme2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdoScheme2.Location = new System.Drawing.Point(61, 23);
            this.rdoScheme2.Name = "rdoScheme2";
            this.rdoScheme2.Size = new System.Drawing.Size(36, 24);
            this.rdoScheme2.TabIndex = 10;
            this.rdoScheme2.Text = "2";
            this.rdoScheme2.UseVisualStyleBackColor = true;
            this.rdoScheme2.CheckedChanged += new System.EventHandler(this.rdbScheme_CheckedChanged);
            // 
            // rdbScheme1
            // 
            this.rdbScheme1.AutoSize = true;
            this.rdbScheme1.Checked = true;
            this.rdbScheme1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbScheme1.Location = new System.Drawing.Point(19, 23);
            this.rdbScheme1.Name = "rdbScheme1";
            this.rdbScheme1.Size = new System.Drawing.Size(36, 24);
            this.rdbScheme1.TabIndex = 9;
            this.rdbScheme1.TabStop = true;
            this.rdbScheme1.Text = "1";
            this.rdbScheme1.UseVisualStyleBackColor = true;
            this.rdbScheme1.CheckedChanged += new System.EventHandler(this.rdbScheme_CheckedChanged);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(210, 95);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(68, 23);
            this.btnSave.TabIndex = 10;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(210, 120);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(68, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmSaveScheme
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(290, 192);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.grpSchemes);
            this.Controls.Add(this.txtInstruct);
            this.Name = "frmSaveSheme";
            this.Text = "Scheme Save";
            this.grpSchemes.ResumeLayout(false);
            this.grpSchemes.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtInstruct;
        private System.Windows.Forms.GroupBox grpSchemes;
        private System.Windows.Forms.RadioButton rdoScheme8;
        private System.Windows.Forms.RadioButton rdoScheme7;
        private System.Windows.Forms.RadioButton rdoScheme6;
        private System.Windows.Forms.RadioButton rdoScheme5;
        private System.Windows.Forms.RadioButton rdoScheme4;
        private System.Windows.Forms.RadioButton rdoScheme3;
        private System.Windows.Forms.RadioButton rdoScheme2;
        private System.Windows.Forms.RadioButton rdbScheme1;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
