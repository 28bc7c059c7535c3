using System.ComponentModel;
using System.Windows.Forms;

namespace VelvaVia
{
    partial class cntMain
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(cntMain));
            this.txInstructions = new TextBox();
            this.dudStick = new DomainUpDown();
            this.lblSelectVersion = new Label();
            this.grpOptions = new GroupBox();
            this.radCopy = new RadioButton();
            this.radFormatCopy = new RadioButton();
            this.btnCreate = new Button();
            this.progressBar1 = new ProgressBar();
            this.pictureBox1 = new PictureBox();
            this.lblCurrentVersion = new Label();
            this.lblSelectStick = new Label();
            this.tmrTicker = new Timer( this.components );
            this.lblLoadingPleaseWait = new Label();
            this.tmrProgress = new Timer( this.components );
            this.lblWaitForExtracting = new Label();
            this.imageListSGY = new System.Windows.Forms.ImageList( this.components );
            this.picHelp = new PictureBox();
            this.btnHelpLast = new Button();
            this.btnHelpNext = new Button();
            this.txtHelp = new TextBox();
            this.btnSelect = new Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip( this.components );
            this.bgwExtract = new System.ComponentModel.BackgroundWorker();
            this.imageListAGY = new System.Windows.Forms.ImageList( this.components );
            this.grpOptions.SuspendLayout();
            ( ( System.ComponentModel.ISupportInitialize )( this.pictureBox1 ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.picHelp ) ).BeginInit();
            this.SuspendLayout();
            // 
            // txInstructions
            // 
            this.txInstructions.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.txInstructions.Location = new System.Drawing.Point( 7, 6 );
            this.txInstructions.Multiline = true;
            this.txInstructions.Name = "txInstructions";
            this.txInstructions.ReadOnly = true;
            this.txInstructions.Size = new System.Drawing.Size( 384, 88 );
            this.txInstructions.TabIndex = 0;
            this.txInstructions.TabStop = false;
            this.txInstructions.Text = resources.GetString( "txInstructions.Text" );
            // 
            // dudStick
            // 
            this.dudStick.Enabled = false;
            this.dudStick.Items.Add( "A:" );
            this.dudStick.Items.Add( "B:" );
            this.dudStick.Location = new System.Drawing.Point( 262, 152 );
            this.dudStick.Name = "dudStick";
            this.dudStick.Size = new System.Drawing.Size( 244, 20 );
            this.dudStick.TabIndex = 2;
            this.toolTip1.SetToolTip( this.dudStick, "Which USB stick to deply to" );
            this.dudStick.SelectedItemChanged += new System.EventHandler( this.dudStick_SelectedItemChanged );
            // 
            // lblSelectVersion
            // 
            this.lblSelectVersion.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSelectVersion.Location = new System.Drawing.Point( 7, 128 );
            this.lblSelectVersion.Name = "lblSelectVersion";
            this.lblSelectVersion.Size = new System.Drawing.Size( 247, 18 );
            this.lblSelectVersion.TabIndex = 3;
            this.lblSelectVersion.Text = "Firmware Version to Create";
            // 
            // grpOptions
            // 
            this.grpOptions.Controls.Add( this.radCopy );
            this.grpOptions.Controls.Add( this.radFormatCopy );
            this.grpOptions.Location = new System.Drawing.Point( 11, 169 );
            this.grpOptions.Name = "grpOptions";
            this.grpOptions.Size = new System.Drawing.Size( 243, 44 );
            this.grpOptions.TabIndex = 5;
            this.grpOptions.TabStop = false;
            this.grpOptions.Text = "Creation  Options";
            // 
            // radCopy
            // 
            this.radCopy.AutoSize = true;
            this.radCopy.Checked = true;
            this.radCopy.Location = new System.Drawing.Point( 13, 17 );
            this.radCopy.Name = "radCopy";
            this.radCopy.Size = new System.Drawing.Size( 49, 17 );
            this.radCopy.TabIndex = 1;
            this.radCopy.TabStop = true;
            this.radCopy.Text = "Copy";
            this.radCopy.UseVisualStyleBackColor = true;
            // 
            // radFormatCopy
            // 
            this.radFormatCopy.AutoSize = true;
            this.radFormatCopy.Location = new System.Drawing.Point( 110, 17 );
            this.radFormatCopy.Name = "radFormatCopy";
            this.radFormatCopy.Size = new System.Drawing.Size( 106, 17 );
            this.radFormatCopy.TabIndex = 0;
            this.radFormatCopy.Text = "Format And Copy";
            this.radFormatCopy.UseVisualStyleBackColor = true;
            // 
            // btnCreate
            // 
            this.btnCreate.Enabled = false;
            this.btnCreate.Location = new System.Drawing.Point( 262, 176 );
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new System.Drawing.Size( 245, 35 );
            this.btnCreate.TabIndex = 6;
            this.btnCreate.Text = "Create";
            this.btnCreate.UseVisualStyleBackColor = true;
            this.btnCreate.Click += new System.EventHandler( this.btnCreate_Click );
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point( 11, 219 );
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size( 495, 15 );
            this.progressBar1.TabIndex = 7;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ( ( System.Drawing.Image )( resources.GetObject( "pictureBox1.Image" ) ) );
            this.pictureBox1.Location = new System.Drawing.Point( 395, 2 );
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size( 100, 100 );
            this.pictureBox1.TabIndex = 8;
            this.pictureBox1.TabStop = false;
            // 
            // lblCurrentVersion
            // 
            this.lblCurrentVersion.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCurrentVersion.Location = new System.Drawing.Point( 262, 129 );
            this.lblCurrentVersion.Name = "lblCurrentVersion";
            this.lblCurrentVersion.Size = new System.Drawing.Size( 149, 18 );
            this.lblCurrentVersion.TabIndex = 9;
            this.lblCurrentVersion.Text = "Finding";
            this.toolTip1.SetToolTip( this.lblCurrentVersion, "Currently selected release" );
            // 
            // lblSelectStick
            // 
            this.lblSelectStick.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSelectStick.Location = new System.Drawing.Point( 7, 153 );
            this.lblSelectStick.Name = "lblSelectStick";
            this.lblSelectStick.Size = new System.Drawing.Size( 247, 18 );
            this.lblSelectStick.TabIndex = 4;
            this.lblSelectStick.Text = "Select Destination Stick";
            // 
            // tmrTicker
            // 
            this.tmrTicker.Enabled = true;
            this.tmrTicker.Interval = 1000;
            this.tmrTicker.Tick += new System.EventHandler( this.tmrTicker_Tick );
            // 
            // lblLoadingPleaseWait
            // 
            this.lblLoadingPleaseWait.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLoadingPleaseWait.Font = new System.Drawing.Font( "Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.lblLoadingPleaseWait.ForeColor = System.Drawing.Color.Red;
            this.lblLoadingPleaseWait.Location = new System.Drawing.Point( 9, 7 );
            this.lblLoadingPleaseWait.Name = "lblLoadingPleaseWait";
            this.lblLoadingPleaseWait.Size = new System.Drawing.Size( 384, 92 );
            this.lblLoadingPleaseWait.TabIndex = 10;
            this.lblLoadingPleaseWait.Text = "Connecting to Server - Please Wait";
            // 
            // tmrProgress
            // 
            this.tmrProgress.Interval = 500;
            this.tmrProgress.Tick += new System.EventHandler( this.tmrProgress_Tick );
            // 
            // lblWaitForExtracting
            // 
            this.lblWaitForExtracting.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblWaitForExtracting.Font = new System.Drawing.Font( "Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.lblWaitForExtracting.ForeColor = System.Drawing.Color.Red;
            this.lblWaitForExtracting.Location = new System.Drawing.Point( 10, 7 );
            this.lblWaitForExtracting.Name = "lblWaitForExtracting";
            this.lblWaitForExtracting.Size = new System.Drawing.Size( 382, 92 );
            this.lblWaitForExtracting.TabIndex = 11;
            this.lblWaitForExtracting.Text = "Extracting Files To Stick\r\nPlease Wait";
            this.lblWaitForExtracting.Visible = false;
            // 
            // imageListSGY
            // 
            for ( int i = 0; i < 10; i++ ) this.imageListSGY.Images.Add( new System.Drawing.Bitmap( 16, 16 ) );
            this.imageListSGY.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListSGY.Images.SetKeyName( 0, "image001.jpg" );
            this.imageListSGY.Images.SetKeyName( 1, "image002.jpg" );
            this.imageListSGY.Images.SetKeyName( 2, "image004.jpg" );
            this.imageListSGY.Images.SetKeyName( 3, "image005.jpg" );
            this.imageListSGY.Images.SetKeyName( 4, "image006.jpg" );
            this.imageListSGY.Images.SetKeyName( 5, "image008.jpg" );
            this.imageListSGY.Images.SetKeyName( 6, "image009.jpg" );
            this.imageListSGY.Images.SetKeyName( 7, "image010.jpg" );
            this.imageListSGY.Images.SetKeyName( 8, "image013.jpg" );
            this.imageListSGY.Images.SetKeyName( 9, "imageStella.JPG" );
            // 
            // picHelp
            // 
            this.picHelp.InitialImage = ( ( System.Drawing.Image )( resources.GetObject( "picHelp.InitialImage" ) ) );
            this.picHelp.Location = new System.Drawing.Point( 15, 250 );
            this.picHelp.Name = "picHelp";
            this.picHelp.Size = new System.Drawing.Size( 192, 256 );
            this.picHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picHelp.TabIndex = 12;
            this.picHelp.TabStop = false;
            // 
            // btnHelpLast
            // 
            this.btnHelpLast.Enabled = false;
            this.btnHelpLast.Location = new System.Drawing.Point( 221, 485 );
            this.btnHelpLast.Name = "btnHelpLast";
            this.btnHelpLast.Size = new System.Drawing.Size( 72, 20 );
            this.btnHelpLast.TabIndex = 13;
            this.btnHelpLast.Text = "< Back";
            this.btnHelpLast.UseVisualStyleBackColor = true;
            this.btnHelpLast.Click += new System.EventHandler( this.btnHelpLast_Click );
            // 
            // btnHelpNext
            // 
            this.btnHelpNext.Location = new System.Drawing.Point( 299, 484 );
            this.btnHelpNext.Name = "btnHelpNext";
            this.btnHelpNext.Size = new System.Drawing.Size( 72, 20 );
            this.btnHelpNext.TabIndex = 14;
            this.btnHelpNext.Text = "Next>";
            this.btnHelpNext.UseVisualStyleBackColor = true;
            this.btnHelpNext.Click += new System.EventHandler( this.btnHelpNext_Click );
            // 
            // txtHelp
            // 
            this.txtHelp.Location = new System.Drawing.Point( 224, 252 );
            this.txtHelp.Multiline = true;
            this.txtHelp.Name = "txtHelp";
            this.txtHelp.Size = new System.Drawing.Size( 282, 98 );
            this.txtHelp.TabIndex = 15;
            // 
            // btnSelect
            // 
            this.btnSelect.Location = new System.Drawing.Point( 417, 127 );
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size( 90, 22 );
            this.btnSelect.TabIndex = 16;
            this.btnSelect.Text = "Select Zip";
            this.toolTip1.SetToolTip( this.btnSelect, "Run Release Zip File Manager/Selector" );
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler( this.btnSelect_Click );
            // 
            // bgwExtract
            // 
            this.bgwExtract.DoWork += new System.ComponentModel.DoWorkEventHandler( this.bgwExtract_DoWork );
            // 
            // imageListAGY
            // 
            for ( int i = 0; i < 5; i++ ) this.imageListAGY.Images.Add( new System.Drawing.Bitmap( 16, 16 ) );
            this.imageListAGY.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListAGY.Images.SetKeyName( 0, "image021.jpg" );
            this.imageListAGY.Images.SetKeyName( 1, "image022.jpg" );
            this.imageListAGY.Images.SetKeyName( 2, "image023.jpg" );
            this.imageListAGY.Images.SetKeyName( 3, "image024.jpg" );
            this.imageListAGY.Images.SetKeyName( 4, "image025.jpg" );
            // 
            // cntMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add( this.btnSelect );
            this.Controls.Add( this.txtHelp );
            this.Controls.Add( this.btnHelpNext );
            this.Controls.Add( this.btnHelpLast );
            this.Controls.Add( this.picHelp );
            this.Controls.Add( this.lblWaitForExtracting );
            this.Controls.Add( this.lblLoadingPleaseWait );
            this.Controls.Add( this.lblCurrentVersion );
            this.Controls.Add( this.pictureBox1 );
            this.Controls.Add( this.progressBar1 );
            this.Controls.Add( this.btnCreate );
            this.Controls.Add( this.grpOptions );
            this.Controls.Add( this.lblSelectStick );
            this.Controls.Add( this.lblSelectVersion );
            this.Controls.Add( this.dudStick );
            this.Controls.Add( this.txInstructions );
            this.Name = "cntMain";
            this.Size = new System.Drawing.Size( 516, 620 );
            this.Load += new System.EventHandler( this.cntMain_Load );
            this.grpOptions.ResumeLayout( false );
            this.grpOptions.PerformLayout();
            ( ( System.ComponentModel.ISupportInitialize )( this.pictureBox1 ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.picHelp ) ).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        #endregion

        private TextBox txInstructions;
        private DomainUpDown dudStick;
        private Label lblSelectVersion;
        private GroupBox grpOptions;
        private RadioButton radCopy;
        private RadioButton radFormatCopy;
        private Button btnCreate;
        private ProgressBar progressBar1;
        private PictureBox pictureBox1;
        private Label lblCurrentVersion;
        private Label lblSelectStick;
        private Timer tmrTicker;
        private Label lblLoadingPleaseWait;
        private Timer tmrProgress;
        private Label lblWaitForExtracting;
        private ImageList imageListSGY;
        private PictureBox picHelp;
        private Button btnHelpLast;
        private Button btnHelpNext;
        private TextBox txtHelp;
        private Button btnSelect;
        private ToolTip toolTip1;
        private System.ComponentModel.BackgroundWorker bgwExtract;
        private System.Windows.Forms.ImageList imageListAGY;
    }
}
