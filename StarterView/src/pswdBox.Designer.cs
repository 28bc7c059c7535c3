namespace StarterView
{
  partial class pswdBox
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
      this.txtPasssword = new System.Windows.Forms.TextBox();
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnProceed = new System.Windows.Forms.Button();
      this.lblDescribePassword = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // txtPasssword
      // 
      this.txtPasssword.Location = new System.Drawing.Point(12, 87);
      this.txtPasssword.Name = "txtPasssword";
      this.txtPasssword.PasswordChar = '*';
      this.txtPasssword.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.txtPasssword.Size = new System.Drawing.Size(266, 20);
      this.txtPasssword.TabIndex = 0;
      // 
      // btnCancel
      // 
      this.btnCancel.Location = new System.Drawing.Point(176, 113);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(103, 24);
      this.btnCancel.TabIndex = 1;
      this.btnCancel.Text = "&Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click_1);
      // 
      // btnProceed
      // 
      this.btnProceed.Location = new System.Drawing.Point(12, 113);
      this.btnProceed.Name = "btnProceed";
      this.btnProceed.Size = new System.Drawing.Size(103, 24);
      this.btnProceed.TabIndex = 2;
      this.btnProceed.Text = "&Proceed";
      this.btnProceed.UseVisualStyleBackColor = true;
      this.btnProceed.Click += new System.EventHandler(this.btnProceed_Click);
      // 
      // lblDescribePassword
      // 
      this.lblDescribePassword.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.lblDescribePassword.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.lblDescribePassword.Location = new System.Drawing.Point(12, 9);
      this.lblDescribePassword.Name = "lblDescribePassword";
      this.lblDescribePassword.Size = new System.Drawing.Size(266, 67);
      this.lblDescribePassword.TabIndex = 3;
      this.lblDescribePassword.Text = "label1";
      // 
      // pswdBox
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(290, 144);
      this.ControlBox = false;
      this.Controls.Add(this.lblDescribePassword);
      this.Controls.Add(this.btnProceed);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.txtPasssword);
      this.Name = "pswdBox";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.TextBox txtPasssword;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnProceed;
    private System.Windows.Forms.Label lblDescribePassword;
  }
}
