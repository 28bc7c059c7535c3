namespace StarterView
{
    partial class frmAnalysisViewer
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
            if (disposing && ( components != null ))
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
            this.rtbReportData = new StarterView.SynchronizedScrollRichTextBox();
            this.rtbReportHead = new StarterView.SynchronizedScrollRichTextBox();
            this.SuspendLayout();
            // 
            // rtbReportData
            // 
            this.rtbReportData.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                        | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.rtbReportData.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rtbReportData.Location = new System.Drawing.Point(147, 10);
            this.rtbReportData.Name = "rtbReportData";
            this.rtbReportData.ReadOnly = true;
            this.rtbReportData.Size = new System.Drawing.Size(136, 585);
            this.rtbReportData.TabIndex = 1;
            this.rtbReportData.Text = "";
            this.rtbReportData.vScroll += new StarterView.SynchronizedScrollRichTextBox.vScrollEventHandler( this.rtbReportData_vScroll );
            // 
            // rtbReportHead
            // 
            this.rtbReportHead.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                        | System.Windows.Forms.AnchorStyles.Left ) ) );
            this.rtbReportHead.Location = new System.Drawing.Point(10, 10);
            this.rtbReportHead.Name = "rtbReportHead";
            this.rtbReportHead.ReadOnly = true;
            this.rtbReportHead.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rtbReportHead.Size = new System.Drawing.Size(130, 585);
            this.rtbReportHead.TabIndex = 0;
            this.rtbReportHead.Text = "";
            this.rtbReportHead.vScroll += new StarterView.SynchronizedScrollRichTextBox.vScrollEventHandler( this.rtbReportHead_vScroll );
            // 
            // frmAnalysisViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(289, 609);
            this.Controls.Add(this.rtbReportData);
            this.Controls.Add(this.rtbReportHead);
            this.Name = "frmAnalysisViewer";
            this.Text = "Analysis Viewer";
            this.ResumeLayout(false);

        }

        #endregion

        private SynchronizedScrollRichTextBox rtbReportHead;
        private SynchronizedScrollRichTextBox rtbReportData;

    }
}
