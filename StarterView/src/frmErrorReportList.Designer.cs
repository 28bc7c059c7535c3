namespace StarterView
{
    partial class frmErrorReportList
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
            this.lblDescriptionOfData = new System.Windows.Forms.Label();
            this.btnErrorToClipBoard = new System.Windows.Forms.Button();
            this.btnErrorExit = new System.Windows.Forms.Button();
            this.dgvLines = new System.Windows.Forms.DataGridView();
            ( ( System.ComponentModel.ISupportInitialize )( this.dgvLines ) ).BeginInit();
            this.SuspendLayout();
            // 
            // lblDescriptionOfData
            // 
            this.lblDescriptionOfData.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.lblDescriptionOfData.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDescriptionOfData.Location = new System.Drawing.Point(12, 9);
            this.lblDescriptionOfData.Name = "lblDescriptionOfData";
            this.lblDescriptionOfData.Size = new System.Drawing.Size(756, 39);
            this.lblDescriptionOfData.TabIndex = 0;
            this.lblDescriptionOfData.Text = "??";
            // 
            // btnErrorToClipBoard
            // 
            this.btnErrorToClipBoard.Location = new System.Drawing.Point(12, 407);
            this.btnErrorToClipBoard.Name = "btnErrorToClipBoard";
            this.btnErrorToClipBoard.Size = new System.Drawing.Size(87, 27);
            this.btnErrorToClipBoard.TabIndex = 2;
            this.btnErrorToClipBoard.Text = "To Clipboard";
            this.btnErrorToClipBoard.UseVisualStyleBackColor = true;
            this.btnErrorToClipBoard.Click += new System.EventHandler(this.btnErrorToClipBoard_Click);
            // 
            // btnErrorExit
            // 
            this.btnErrorExit.Location = new System.Drawing.Point(105, 407);
            this.btnErrorExit.Name = "btnErrorExit";
            this.btnErrorExit.Size = new System.Drawing.Size(87, 27);
            this.btnErrorExit.TabIndex = 3;
            this.btnErrorExit.Text = "Close";
            this.btnErrorExit.UseVisualStyleBackColor = true;
            this.btnErrorExit.Click += new System.EventHandler(this.btnErrorExit_Click);
            // 
            // dgvLines
            // 
            this.dgvLines.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvLines.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLines.Location = new System.Drawing.Point(12, 61);
            this.dgvLines.Name = "dgvLines";
            this.dgvLines.Size = new System.Drawing.Size(754, 327);
            this.dgvLines.TabIndex = 4;
            this.dgvLines.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvLines_KeyDown);
            // 
            // frmErrorReportList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(780, 450);
            this.Controls.Add(this.dgvLines);
            this.Controls.Add(this.btnErrorExit);
            this.Controls.Add(this.btnErrorToClipBoard);
            this.Controls.Add(this.lblDescriptionOfData);
            this.Name = "frmErrorReportList";
            this.Text = "Errot Report";
            ( ( System.ComponentModel.ISupportInitialize )( this.dgvLines ) ).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblDescriptionOfData;
        private System.Windows.Forms.Button btnErrorToClipBoard;
        private System.Windows.Forms.Button btnErrorExit;
        private System.Windows.Forms.DataGridView dgvLines;
    }
}
