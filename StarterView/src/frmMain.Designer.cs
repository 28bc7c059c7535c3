using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.IO.Ports;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading;
using System.DirectoryServices.AccountManagement;
using System.Diagnostics;
using System.ComponentModel;
using System.Security.Principal;
using System.Runtime.InteropServices;
using System.Windows.Forms.DataVisualization.Charting;
using ZedGraph;

namespace StarterView
{
    public partial class frmMain : System.Windows.Forms.Form
    {

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Title title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StarterView.frmMain));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabParams = new System.Windows.Forms.TabPage();
            this.pnlSplash = new System.Windows.Forms.Panel();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.btnPrintPreview = new System.Windows.Forms.Button();
            this.btnParamEmail = new System.Windows.Forms.Button();
            this.btnParamsPrint = new System.Windows.Forms.Button();
            this.btnParamPDF = new System.Windows.Forms.Button();
            this.dgvParams = new System.Windows.Forms.DataGridView();
            this.lblLoading = new System.Windows.Forms.Label();
            this.btnSearchDown = new System.Windows.Forms.Button();
            this.btnSearchUp = new System.Windows.Forms.Button();
            this.lblSearch = new System.Windows.Forms.Label();
            this.txtParamSearch = new System.Windows.Forms.TextBox();
            this.tbcParams = new System.Windows.Forms.TabControl();
            this.tabParamDetail = new System.Windows.Forms.TabPage();
            this.chkSeeObscure = new System.Windows.Forms.CheckBox();
            this.dgvParamDetail = new System.Windows.Forms.DataGridView();
            this.tabParamFilters = new System.Windows.Forms.TabPage();
            this.chkShowUnmatchedValues = new System.Windows.Forms.CheckBox();
            this.chkDifferentToDefault = new System.Windows.Forms.CheckBox();
            this.grpPermissions = new System.Windows.Forms.GroupBox();
            this.rdoPermissionAll = new System.Windows.Forms.RadioButton();
            this.rdoReadOnly = new System.Windows.Forms.RadioButton();
            this.rdoReadWrite = new System.Windows.Forms.RadioButton();
            this.grpGroup = new System.Windows.Forms.GroupBox();
            this.rdoGroupOther = new System.Windows.Forms.RadioButton();
            this.rdoDevice = new System.Windows.Forms.RadioButton();
            this.rdoLog = new System.Windows.Forms.RadioButton();
            this.rdoMonitor = new System.Windows.Forms.RadioButton();
            this.rdoIO = new System.Windows.Forms.RadioButton();
            this.rdoAdvanced = new System.Windows.Forms.RadioButton();
            this.rdoAuto = new System.Windows.Forms.RadioButton();
            this.rdoGroupAll = new System.Windows.Forms.RadioButton();
            this.lstLanguagePicker = new System.Windows.Forms.ListBox();
            this.tabLog = new System.Windows.Forms.TabPage();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.btnLogPreview = new System.Windows.Forms.Button();
            this.btnLogEmail = new System.Windows.Forms.Button();
            this.btnLogPrint = new System.Windows.Forms.Button();
            this.btnLogSavePDF = new System.Windows.Forms.Button();
            this.dgvLog = new gfoidl.Windows.Forms.gfDataGridView();
            this.lblLogCellCount = new System.Windows.Forms.Label();
            this.chartMain = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.btnAnalyseDate = new System.Windows.Forms.Button();
            this.btnAnalyseLog1 = new System.Windows.Forms.Button();
            this.grpEventTypeFilter = new System.Windows.Forms.GroupBox();
            this.btnLogSetMaxMinReset = new System.Windows.Forms.Button();
            this.btnLogSetMaxMinWindow = new System.Windows.Forms.Button();
            this.grpLogMax = new System.Windows.Forms.GroupBox();
            this.nudMaxEvent = new System.Windows.Forms.NumericUpDown();
            this.dTPLast = new System.Windows.Forms.DateTimePicker();
            this.grpLogMin = new System.Windows.Forms.GroupBox();
            this.nudMinEvent = new System.Windows.Forms.NumericUpDown();
            this.dTPFirst = new System.Windows.Forms.DateTimePicker();
            this.btnSetEVS = new System.Windows.Forms.Button();
            this.btnClearEVS = new System.Windows.Forms.Button();
            this.clbEventSelecter = new System.Windows.Forms.CheckedListBox();
            this.grpColumnSelection = new System.Windows.Forms.GroupBox();
            this.trvColumnSelector = new System.Windows.Forms.TreeView();
            this.grpAdvanced = new System.Windows.Forms.GroupBox();
            this.rdAdvanced = new System.Windows.Forms.RadioButton();
            this.rdStandard = new System.Windows.Forms.RadioButton();
            this.btnSet = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.lstColSelectMethod = new System.Windows.Forms.ListBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.lblFails = new System.Windows.Forms.Label();
            this.rtbRaw = new System.Windows.Forms.RichTextBox();
            this.tabReleaseBuilder = new System.Windows.Forms.TabPage();
            this.cntMain1 = new VelvaVia.cntMain();
            this.tabModbus = new System.Windows.Forms.TabPage();
            this.tbMobusOutput = new System.Windows.Forms.TabControl();
            this.tabSetup = new System.Windows.Forms.TabPage();
            this.nudTimeout = new System.Windows.Forms.NumericUpDown();
            this.tabModbusComms = new System.Windows.Forms.TabControl();
            this.tabRTU = new System.Windows.Forms.TabPage();
            this.btnRefreshPorts = new System.Windows.Forms.Button();
            this.lblComPort = new System.Windows.Forms.Label();
            this.cmbComPorts = new System.Windows.Forms.ComboBox();
            this.cmbParity = new System.Windows.Forms.ComboBox();
            this.lblStopBits = new System.Windows.Forms.Label();
            this.lblParity = new System.Windows.Forms.Label();
            this.cmbStopBits = new System.Windows.Forms.ComboBox();
            this.cmbDataBits = new System.Windows.Forms.ComboBox();
            this.lbBaud = new System.Windows.Forms.Label();
            this.lblDataBits = new System.Windows.Forms.Label();
            this.cmbBaud = new System.Windows.Forms.ComboBox();
            this.tabTCP = new System.Windows.Forms.TabPage();
            this.txtIPAddress = new IPAddressControlLib.IPAddressControl();
            this.txtTCPPort = new System.Windows.Forms.TextBox();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.lblTCPPort = new System.Windows.Forms.Label();
            this.lblTimeout = new System.Windows.Forms.Label();
            this.grpModbusDevice = new System.Windows.Forms.GroupBox();
            this.nudSlaveAddress = new System.Windows.Forms.NumericUpDown();
            this.txtConnectionResult = new System.Windows.Forms.TextBox();
            this.btnConnect = new System.Windows.Forms.Button();
            this.lblModbusSlaveAddress = new System.Windows.Forms.Label();
            this.grpDebugModbus = new System.Windows.Forms.GroupBox();
            this.rtbMobus = new System.Windows.Forms.RichTextBox();
            this.btnClearModbusMonitorText = new System.Windows.Forms.Button();
            this.chkModbusSifferOn = new System.Windows.Forms.CheckBox();
            this.tabSelection = new System.Windows.Forms.TabPage();
            this.chkTestMode = new System.Windows.Forms.CheckBox();
            this.lblCommandTableName = new System.Windows.Forms.Label();
            this.grpExecute = new System.Windows.Forms.GroupBox();
            this.btnModbusAbort = new System.Windows.Forms.Button();
            this.btnModbusTriggerAll = new System.Windows.Forms.Button();
            this.btnModbusTriggerSets = new System.Windows.Forms.Button();
            this.btnModbusTriggerGets = new System.Windows.Forms.Button();
            this.grpRowFunction = new System.Windows.Forms.GroupBox();
            this.btnDuplicateRow = new System.Windows.Forms.Button();
            this.btnItemDown = new System.Windows.Forms.Button();
            this.btnRemovePNUFromList = new System.Windows.Forms.Button();
            this.btnItemUp = new System.Windows.Forms.Button();
            this.lstPNUsToChoose = new System.Windows.Forms.ListBox();
            this.dgvMobusTalk = new System.Windows.Forms.DataGridView();
            this.colPNU = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colHexValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDecoded = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChkRead = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colWrite = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colAction = new System.Windows.Forms.DataGridViewButtonColumn();
            this.Repeat = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colGraph = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Test = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Minimum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Maximum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Result = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TimeTo = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.TimeOut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TimeTaken = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblPNUList = new System.Windows.Forms.Label();
            this.lblFilter = new System.Windows.Forms.Label();
            this.txtListFilter = new System.Windows.Forms.TextBox();
            this.btnAddPNUToTalkList = new System.Windows.Forms.Button();
            this.tabLoggedData = new System.Windows.Forms.TabPage();
            this.btnModbusLogToLogTab = new System.Windows.Forms.Button();
            this.btnClearModbusLog = new System.Windows.Forms.Button();
            this.btnUploadLog = new System.Windows.Forms.Button();
            this.btnSaveAsLog = new System.Windows.Forms.Button();
            this.txtModbusLog1 = new System.Windows.Forms.TextBox();
            this.tabGraphedData = new System.Windows.Forms.TabPage();
            this.grbFitAxis = new System.Windows.Forms.GroupBox();
            this.btnFitGraphY = new System.Windows.Forms.Button();
            this.btnFitGraphX = new System.Windows.Forms.Button();
            this.grbAnchorZoom = new System.Windows.Forms.GroupBox();
            this.rdbTBEnd = new System.Windows.Forms.RadioButton();
            this.rdbTBCentre = new System.Windows.Forms.RadioButton();
            this.rdbTBStart = new System.Windows.Forms.RadioButton();
            this.lblTimebase = new System.Windows.Forms.Label();
            this.nudScopeTimeBase = new System.Windows.Forms.NumericUpDown();
            this.zgModbusOscil = new ZedGraph.ZedGraphControl();
            this.tabSDFileManager = new System.Windows.Forms.TabPage();
            this.btnDir = new System.Windows.Forms.Button();
            this.btnDirRaw = new System.Windows.Forms.Button();
            this.btnAbortMBRead = new System.Windows.Forms.Button();
            this.txtFileToTest = new System.Windows.Forms.TextBox();
            this.txtFileSpeed = new System.Windows.Forms.TextBox();
            this.prgFileTest = new System.Windows.Forms.ProgressBar();
            this.chkShowFileData = new System.Windows.Forms.CheckBox();
            this.rtbFileContense = new System.Windows.Forms.RichTextBox();
            this.btnTest = new System.Windows.Forms.Button();
            this.grpRepeater = new System.Windows.Forms.GroupBox();
            this.btnStopMBCycle = new System.Windows.Forms.Button();
            this.btnPauseMBCycle = new System.Windows.Forms.Button();
            this.btnStartMBCycle = new System.Windows.Forms.Button();
            this.lblLogCount = new System.Windows.Forms.Label();
            this.chkLogModbus = new System.Windows.Forms.CheckBox();
            this.prgRepeater = new System.Windows.Forms.ProgressBar();
            this.lblms = new System.Windows.Forms.Label();
            this.nudRepeaterTick = new System.Windows.Forms.NumericUpDown();
            this.lblParameterSoftwareVersion = new System.Windows.Forms.Label();
            this.tt = new System.Windows.Forms.ToolTip(this.components);
            this.cmnuForDatagrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.graphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuForChart = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.showPointInGridToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.switchDataSeriesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomOutShowAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeGraphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMain = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.smiRecentLogs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.smiParameters = new System.Windows.Forms.ToolStripMenuItem();
            this.smiRecentParameters = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.commandTableToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.smiRecentCommandTables = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.parameterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.commandTableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.tmrConnectionSpinner = new System.Windows.Forms.Timer(this.components);
            this.tmrRepeaterTick = new System.Windows.Forms.Timer(this.components);
            this.pgbPDFCreation = new BrideVel();
            this.ValueEditor = new cntValueEditor();
            this.pgbLogPDFCreate = new BrideVel();
            this.tabControl1.SuspendLayout();
            this.tabParams.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvParams)).BeginInit();
            this.tbcParams.SuspendLayout();
            this.tabParamDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvParamDetail)).BeginInit();
            this.tabParamFilters.SuspendLayout();
            this.grpPermissions.SuspendLayout();
            this.grpGroup.SuspendLayout();
            this.tabLog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartMain)).BeginInit();
            this.grpEventTypeFilter.SuspendLayout();
            this.grpLogMax.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxEvent)).BeginInit();
            this.grpLogMin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinEvent)).BeginInit();
            this.grpColumnSelection.SuspendLayout();
            this.grpAdvanced.SuspendLayout();
            this.tabReleaseBuilder.SuspendLayout();
            this.tabModbus.SuspendLayout();
            this.tbMobusOutput.SuspendLayout();
            this.tabSetup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTimeout)).BeginInit();
            this.tabModbusComms.SuspendLayout();
            this.tabRTU.SuspendLayout();
            this.tabTCP.SuspendLayout();
            this.grpModbusDevice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSlaveAddress)).BeginInit();
            this.grpDebugModbus.SuspendLayout();
            this.tabSelection.SuspendLayout();
            this.grpExecute.SuspendLayout();
            this.grpRowFunction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMobusTalk)).BeginInit();
            this.tabLoggedData.SuspendLayout();
            this.tabGraphedData.SuspendLayout();
            this.grbFitAxis.SuspendLayout();
            this.grbAnchorZoom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudScopeTimeBase)).BeginInit();
            this.tabSDFileManager.SuspendLayout();
            this.grpRepeater.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRepeaterTick)).BeginInit();
            this.cmnuForDatagrid.SuspendLayout();
            this.cmnuForChart.SuspendLayout();
            this.menuMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabParams);
            this.tabControl1.Controls.Add(this.tabLog);
            this.tabControl1.Controls.Add(this.tabReleaseBuilder);
            this.tabControl1.Controls.Add(this.tabModbus);
            this.tabControl1.Location = new System.Drawing.Point(3, 24);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(849, 629);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl1_Selecting);
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabParams
            // 
            this.tabParams.Controls.Add(this.pnlSplash);
            this.tabParams.Controls.Add(this.splitContainer3);
            this.tabParams.Location = new System.Drawing.Point(4, 22);
            this.tabParams.Name = "tabParams";
            this.tabParams.Padding = new System.Windows.Forms.Padding(3);
            this.tabParams.Size = new System.Drawing.Size(841, 603);
            this.tabParams.TabIndex = 3;
            this.tabParams.Tag = "Param File Not Loaded";
            this.tabParams.Text = "Parameter File View";
            this.tabParams.UseVisualStyleBackColor = true;
            // 
            // pnlSplash
            // 
            this.pnlSplash.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSplash.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pnlSplash.Location = new System.Drawing.Point(0, -24);
            this.pnlSplash.Name = "pnlSplash";
            this.pnlSplash.Size = new System.Drawing.Size(838, 622);
            this.pnlSplash.TabIndex = 9;
            this.pnlSplash.Click += new System.EventHandler(this.pnlSplash_Click);
            // 
            // splitContainer3
            // 
            this.splitContainer3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer3.Location = new System.Drawing.Point(16, 8);
            this.splitContainer3.Name = "splitContainer3";
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.pgbPDFCreation);
            this.splitContainer3.Panel1.Controls.Add(this.btnPrintPreview);
            this.splitContainer3.Panel1.Controls.Add(this.btnParamEmail);
            this.splitContainer3.Panel1.Controls.Add(this.btnParamsPrint);
            this.splitContainer3.Panel1.Controls.Add(this.btnParamPDF);
            this.splitContainer3.Panel1.Controls.Add(this.dgvParams);
            this.splitContainer3.Panel1.Controls.Add(this.lblLoading);
            this.splitContainer3.Panel1.Controls.Add(this.btnSearchDown);
            this.splitContainer3.Panel1.Controls.Add(this.btnSearchUp);
            this.splitContainer3.Panel1.Controls.Add(this.lblSearch);
            this.splitContainer3.Panel1.Controls.Add(this.txtParamSearch);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.tbcParams);
            this.splitContainer3.Size = new System.Drawing.Size(819, 575);
            this.splitContainer3.SplitterDistance = 409;
            this.splitContainer3.TabIndex = 1;
            // 
            // btnPrintPreview
            // 
            this.btnPrintPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPrintPreview.Enabled = false;
            this.btnPrintPreview.Location = new System.Drawing.Point(8, 544);
            this.btnPrintPreview.Name = "btnPrintPreview";
            this.btnPrintPreview.Size = new System.Drawing.Size(77, 24);
            this.btnPrintPreview.TabIndex = 9;
            this.btnPrintPreview.Text = "Print Preview";
            this.btnPrintPreview.UseVisualStyleBackColor = true;
            this.btnPrintPreview.Click += new System.EventHandler(this.btnPrintPreview_Click);
            // 
            // btnParamEmail
            // 
            this.btnParamEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnParamEmail.Enabled = false;
            this.btnParamEmail.Location = new System.Drawing.Point(174, 544);
            this.btnParamEmail.Name = "btnParamEmail";
            this.btnParamEmail.Size = new System.Drawing.Size(77, 24);
            this.btnParamEmail.TabIndex = 8;
            this.btnParamEmail.Text = "Email";
            this.btnParamEmail.UseVisualStyleBackColor = true;
            this.btnParamEmail.Click += new System.EventHandler(this.btnParamEmail_Click);
            // 
            // btnParamsPrint
            // 
            this.btnParamsPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnParamsPrint.Enabled = false;
            this.btnParamsPrint.Location = new System.Drawing.Point(91, 544);
            this.btnParamsPrint.Name = "btnParamsPrint";
            this.btnParamsPrint.Size = new System.Drawing.Size(77, 24);
            this.btnParamsPrint.TabIndex = 7;
            this.btnParamsPrint.Text = "Print";
            this.btnParamsPrint.UseVisualStyleBackColor = true;
            this.btnParamsPrint.Click += new System.EventHandler(this.btnParamsPrint_Click);
            // 
            // btnParamPDF
            // 
            this.btnParamPDF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnParamPDF.Enabled = false;
            this.btnParamPDF.Location = new System.Drawing.Point(257, 544);
            this.btnParamPDF.Name = "btnParamPDF";
            this.btnParamPDF.Size = new System.Drawing.Size(77, 24);
            this.btnParamPDF.TabIndex = 6;
            this.btnParamPDF.Text = "Save to PDF";
            this.btnParamPDF.UseVisualStyleBackColor = true;
            this.btnParamPDF.Click += new System.EventHandler(this.btnParamPDF_Click);
            // 
            // dgvParams
            // 
            this.dgvParams.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvParams.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvParams.Location = new System.Drawing.Point(0, 30);
            this.dgvParams.Name = "dgvParams";
            this.dgvParams.ReadOnly = true;
            this.dgvParams.RowHeadersVisible = false;
            this.dgvParams.Size = new System.Drawing.Size(409, 508);
            this.dgvParams.TabIndex = 0;
            this.dgvParams.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvParams_CellDoubleClick);
            this.dgvParams.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvParams_CellFormatting);
            this.dgvParams.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvParams_RowEnter);
            // 
            // lblLoading
            // 
            this.lblLoading.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLoading.Location = new System.Drawing.Point(43, 160);
            this.lblLoading.Name = "lblLoading";
            this.lblLoading.Size = new System.Drawing.Size(378, 29);
            this.lblLoading.TabIndex = 5;
            this.lblLoading.Text = "Loading Parameters. Please Wait...";
            // 
            // btnSearchDown
            // 
            this.btnSearchDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearchDown.Enabled = false;
            this.btnSearchDown.Location = new System.Drawing.Point(367, 2);
            this.btnSearchDown.Name = "btnSearchDown";
            this.btnSearchDown.Size = new System.Drawing.Size(23, 20);
            this.btnSearchDown.TabIndex = 4;
            this.btnSearchDown.Text = ">";
            this.btnSearchDown.UseVisualStyleBackColor = true;
            this.btnSearchDown.Click += new System.EventHandler(this.btnSearchDown_Click);
            // 
            // btnSearchUp
            // 
            this.btnSearchUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearchUp.Enabled = false;
            this.btnSearchUp.Location = new System.Drawing.Point(345, 2);
            this.btnSearchUp.Name = "btnSearchUp";
            this.btnSearchUp.Size = new System.Drawing.Size(23, 20);
            this.btnSearchUp.TabIndex = 3;
            this.btnSearchUp.Text = "<";
            this.btnSearchUp.UseVisualStyleBackColor = true;
            this.btnSearchUp.Click += new System.EventHandler(this.btnSearchUp_Click);
            // 
            // lblSearch
            // 
            this.lblSearch.BackColor = System.Drawing.Color.Transparent;
            this.lblSearch.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSearch.Location = new System.Drawing.Point(0, 3);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new System.Drawing.Size(62, 18);
            this.lblSearch.TabIndex = 2;
            this.lblSearch.Text = "Search";
            // 
            // txtParamSearch
            // 
            this.txtParamSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtParamSearch.Enabled = false;
            this.txtParamSearch.Location = new System.Drawing.Point(66, 3);
            this.txtParamSearch.Name = "txtParamSearch";
            this.txtParamSearch.Size = new System.Drawing.Size(274, 20);
            this.txtParamSearch.TabIndex = 1;
            this.txtParamSearch.TextChanged += new System.EventHandler(this.txtParamSearch_TextChanged);
            // 
            // tbcParams
            // 
            this.tbcParams.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tbcParams.Controls.Add(this.tabParamDetail);
            this.tbcParams.Controls.Add(this.tabParamFilters);
            this.tbcParams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcParams.Location = new System.Drawing.Point(0, 0);
            this.tbcParams.Name = "tbcParams";
            this.tbcParams.SelectedIndex = 0;
            this.tbcParams.Size = new System.Drawing.Size(406, 575);
            this.tbcParams.TabIndex = 1;
            // 
            // tabParamDetail
            // 
            this.tabParamDetail.Controls.Add(this.chkSeeObscure);
            this.tabParamDetail.Controls.Add(this.ValueEditor);
            this.tabParamDetail.Controls.Add(this.dgvParamDetail);
            this.tabParamDetail.Location = new System.Drawing.Point(4, 25);
            this.tabParamDetail.Name = "tabParamDetail";
            this.tabParamDetail.Padding = new System.Windows.Forms.Padding(3);
            this.tabParamDetail.Size = new System.Drawing.Size(398, 546);
            this.tabParamDetail.TabIndex = 0;
            this.tabParamDetail.Text = "Detail";
            this.tabParamDetail.UseVisualStyleBackColor = true;
            // 
            // chkSeeObscure
            // 
            this.chkSeeObscure.AutoSize = true;
            this.chkSeeObscure.Location = new System.Drawing.Point(12, 113);
            this.chkSeeObscure.Name = "chkSeeObscure";
            this.chkSeeObscure.Size = new System.Drawing.Size(80, 17);
            this.chkSeeObscure.TabIndex = 10;
            this.chkSeeObscure.Text = "ShowDetail";
            this.tt.SetToolTip(this.chkSeeObscure, "These are parameters that have no detailed information. Read/Write is assumed.");
            this.chkSeeObscure.UseVisualStyleBackColor = true;
            this.chkSeeObscure.Visible = false;
            this.chkSeeObscure.CheckedChanged += new System.EventHandler(this.chkSeeObscure_CheckedChanged);
            // 
            // dgvParamDetail
            // 
            this.dgvParamDetail.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCellsExceptHeader;
            this.dgvParamDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvParamDetail.Location = new System.Drawing.Point(12, 134);
            this.dgvParamDetail.Name = "dgvParamDetail";
            this.dgvParamDetail.ReadOnly = true;
            this.dgvParamDetail.RowHeadersVisible = false;
            this.dgvParamDetail.Size = new System.Drawing.Size(407, 185);
            this.dgvParamDetail.TabIndex = 1;
            this.dgvParamDetail.Visible = false;
            this.dgvParamDetail.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvParamDetail_CellFormatting);
            this.dgvParamDetail.Paint += new System.Windows.Forms.PaintEventHandler(this.dgvParamDetail_Paint);
            // 
            // tabParamFilters
            // 
            this.tabParamFilters.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabParamFilters.Controls.Add(this.chkShowUnmatchedValues);
            this.tabParamFilters.Controls.Add(this.chkDifferentToDefault);
            this.tabParamFilters.Controls.Add(this.lblParameterSoftwareVersion);
            this.tabParamFilters.Controls.Add(this.grpPermissions);
            this.tabParamFilters.Controls.Add(this.grpGroup);
            this.tabParamFilters.Controls.Add(this.lstLanguagePicker);
            this.tabParamFilters.Location = new System.Drawing.Point(4, 25);
            this.tabParamFilters.Name = "tabParamFilters";
            this.tabParamFilters.Size = new System.Drawing.Size(398, 546);
            this.tabParamFilters.TabIndex = 2;
            this.tabParamFilters.Text = "Filters & Language";
            this.tabParamFilters.UseVisualStyleBackColor = true;
            // 
            // chkShowUnmatchedValues
            // 
            this.chkShowUnmatchedValues.AutoSize = true;
            this.chkShowUnmatchedValues.Location = new System.Drawing.Point(207, 173);
            this.chkShowUnmatchedValues.Name = "chkShowUnmatchedValues";
            this.chkShowUnmatchedValues.Size = new System.Drawing.Size(146, 17);
            this.chkShowUnmatchedValues.TabIndex = 5;
            this.chkShowUnmatchedValues.Text = "Show Unmatched Values";
            this.tt.SetToolTip(this.chkShowUnmatchedValues, "These are parameters that have no detailed information. Read/Write is assumed.");
            this.chkShowUnmatchedValues.UseVisualStyleBackColor = true;
            this.chkShowUnmatchedValues.Visible = false;
            this.chkShowUnmatchedValues.CheckedChanged += new System.EventHandler(this.chkShowUnmatchedValues_CheckedChanged);
            // 
            // chkDifferentToDefault
            // 
            this.chkDifferentToDefault.AutoSize = true;
            this.chkDifferentToDefault.Location = new System.Drawing.Point(207, 154);
            this.chkDifferentToDefault.Name = "chkDifferentToDefault";
            this.chkDifferentToDefault.Size = new System.Drawing.Size(150, 17);
            this.chkDifferentToDefault.TabIndex = 4;
            this.chkDifferentToDefault.Text = "Show Different to Defaults";
            this.tt.SetToolTip(this.chkDifferentToDefault, "These are parameters that have no detailed information. Read/Write is assumed.");
            this.chkDifferentToDefault.UseVisualStyleBackColor = true;
            this.chkDifferentToDefault.CheckedChanged += new System.EventHandler(this.chkDifferentToDefault_CheckedChanged);
            // 
            // grpPermissions
            // 
            this.grpPermissions.Controls.Add(this.rdoPermissionAll);
            this.grpPermissions.Controls.Add(this.rdoReadOnly);
            this.grpPermissions.Controls.Add(this.rdoReadWrite);
            this.grpPermissions.Location = new System.Drawing.Point(201, 23);
            this.grpPermissions.Name = "grpPermissions";
            this.grpPermissions.Size = new System.Drawing.Size(106, 126);
            this.grpPermissions.TabIndex = 2;
            this.grpPermissions.TabStop = false;
            this.grpPermissions.Text = "Permission";
            // 
            // rdoPermissionAll
            // 
            this.rdoPermissionAll.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdoPermissionAll.Location = new System.Drawing.Point(6, 19);
            this.rdoPermissionAll.Name = "rdoPermissionAll";
            this.rdoPermissionAll.Size = new System.Drawing.Size(94, 25);
            this.rdoPermissionAll.TabIndex = 4;
            this.rdoPermissionAll.Text = "All";
            this.rdoPermissionAll.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdoPermissionAll.UseVisualStyleBackColor = true;
            this.rdoPermissionAll.CheckedChanged += new System.EventHandler(this.rdoPermision_CheckedChanged);
            // 
            // rdoReadOnly
            // 
            this.rdoReadOnly.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdoReadOnly.Location = new System.Drawing.Point(6, 81);
            this.rdoReadOnly.Name = "rdoReadOnly";
            this.rdoReadOnly.Size = new System.Drawing.Size(94, 25);
            this.rdoReadOnly.TabIndex = 3;
            this.rdoReadOnly.Text = "Read Only";
            this.rdoReadOnly.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdoReadOnly.UseVisualStyleBackColor = true;
            this.rdoReadOnly.CheckedChanged += new System.EventHandler(this.rdoPermision_CheckedChanged);
            // 
            // rdoReadWrite
            // 
            this.rdoReadWrite.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdoReadWrite.Checked = true;
            this.rdoReadWrite.Location = new System.Drawing.Point(6, 50);
            this.rdoReadWrite.Name = "rdoReadWrite";
            this.rdoReadWrite.Size = new System.Drawing.Size(94, 25);
            this.rdoReadWrite.TabIndex = 2;
            this.rdoReadWrite.TabStop = true;
            this.rdoReadWrite.Text = "Read/Write";
            this.rdoReadWrite.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdoReadWrite.UseVisualStyleBackColor = true;
            this.rdoReadWrite.CheckedChanged += new System.EventHandler(this.rdoPermision_CheckedChanged);
            // 
            // grpGroup
            // 
            this.grpGroup.Controls.Add(this.rdoGroupOther);
            this.grpGroup.Controls.Add(this.rdoDevice);
            this.grpGroup.Controls.Add(this.rdoLog);
            this.grpGroup.Controls.Add(this.rdoMonitor);
            this.grpGroup.Controls.Add(this.rdoIO);
            this.grpGroup.Controls.Add(this.rdoAdvanced);
            this.grpGroup.Controls.Add(this.rdoAuto);
            this.grpGroup.Controls.Add(this.rdoGroupAll);
            this.grpGroup.Location = new System.Drawing.Point(19, 20);
            this.grpGroup.Name = "grpGroup";
            this.grpGroup.Size = new System.Drawing.Size(173, 165);
            this.grpGroup.TabIndex = 1;
            this.grpGroup.TabStop = false;
            this.grpGroup.Text = "Group";
            // 
            // rdoGroupOther
            // 
            this.rdoGroupOther.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdoGroupOther.Checked = true;
            this.rdoGroupOther.Location = new System.Drawing.Point(15, 132);
            this.rdoGroupOther.Name = "rdoGroupOther";
            this.rdoGroupOther.Size = new System.Drawing.Size(140, 25);
            this.rdoGroupOther.TabIndex = 7;
            this.rdoGroupOther.TabStop = true;
            this.rdoGroupOther.Text = "Other";
            this.rdoGroupOther.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdoGroupOther.UseVisualStyleBackColor = true;
            this.rdoGroupOther.CheckedChanged += new System.EventHandler(this.rdoGroup_CheckedChanged);
            // 
            // rdoDevice
            // 
            this.rdoDevice.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdoDevice.Location = new System.Drawing.Point(85, 104);
            this.rdoDevice.Name = "rdoDevice";
            this.rdoDevice.Size = new System.Drawing.Size(70, 25);
            this.rdoDevice.TabIndex = 6;
            this.rdoDevice.Text = "Device";
            this.rdoDevice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdoDevice.UseVisualStyleBackColor = true;
            this.rdoDevice.CheckedChanged += new System.EventHandler(this.rdoGroup_CheckedChanged);
            // 
            // rdoLog
            // 
            this.rdoLog.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdoLog.Location = new System.Drawing.Point(15, 104);
            this.rdoLog.Name = "rdoLog";
            this.rdoLog.Size = new System.Drawing.Size(70, 25);
            this.rdoLog.TabIndex = 5;
            this.rdoLog.Text = "Log";
            this.rdoLog.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdoLog.UseVisualStyleBackColor = true;
            this.rdoLog.CheckedChanged += new System.EventHandler(this.rdoGroup_CheckedChanged);
            // 
            // rdoMonitor
            // 
            this.rdoMonitor.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdoMonitor.Location = new System.Drawing.Point(85, 76);
            this.rdoMonitor.Name = "rdoMonitor";
            this.rdoMonitor.Size = new System.Drawing.Size(70, 25);
            this.rdoMonitor.TabIndex = 4;
            this.rdoMonitor.Text = "Monitor";
            this.rdoMonitor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdoMonitor.UseVisualStyleBackColor = true;
            this.rdoMonitor.CheckedChanged += new System.EventHandler(this.rdoGroup_CheckedChanged);
            // 
            // rdoIO
            // 
            this.rdoIO.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdoIO.Location = new System.Drawing.Point(15, 76);
            this.rdoIO.Name = "rdoIO";
            this.rdoIO.Size = new System.Drawing.Size(70, 25);
            this.rdoIO.TabIndex = 3;
            this.rdoIO.Text = "I/O";
            this.rdoIO.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdoIO.UseVisualStyleBackColor = true;
            this.rdoIO.CheckedChanged += new System.EventHandler(this.rdoGroup_CheckedChanged);
            // 
            // rdoAdvanced
            // 
            this.rdoAdvanced.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdoAdvanced.Location = new System.Drawing.Point(85, 48);
            this.rdoAdvanced.Name = "rdoAdvanced";
            this.rdoAdvanced.Size = new System.Drawing.Size(70, 25);
            this.rdoAdvanced.TabIndex = 2;
            this.rdoAdvanced.Text = "Advanced";
            this.rdoAdvanced.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdoAdvanced.UseVisualStyleBackColor = true;
            this.rdoAdvanced.CheckedChanged += new System.EventHandler(this.rdoGroup_CheckedChanged);
            // 
            // rdoAuto
            // 
            this.rdoAuto.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdoAuto.Location = new System.Drawing.Point(15, 48);
            this.rdoAuto.Name = "rdoAuto";
            this.rdoAuto.Size = new System.Drawing.Size(70, 25);
            this.rdoAuto.TabIndex = 1;
            this.rdoAuto.Text = "Auto Setup";
            this.rdoAuto.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdoAuto.UseVisualStyleBackColor = true;
            this.rdoAuto.CheckedChanged += new System.EventHandler(this.rdoGroup_CheckedChanged);
            // 
            // rdoGroupAll
            // 
            this.rdoGroupAll.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdoGroupAll.Checked = true;
            this.rdoGroupAll.Location = new System.Drawing.Point(15, 20);
            this.rdoGroupAll.Name = "rdoGroupAll";
            this.rdoGroupAll.Size = new System.Drawing.Size(140, 25);
            this.rdoGroupAll.TabIndex = 0;
            this.rdoGroupAll.TabStop = true;
            this.rdoGroupAll.Text = "All";
            this.rdoGroupAll.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdoGroupAll.UseVisualStyleBackColor = true;
            this.rdoGroupAll.CheckedChanged += new System.EventHandler(this.rdoGroup_CheckedChanged);
            // 
            // lstLanguagePicker
            // 
            this.lstLanguagePicker.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstLanguagePicker.FormattingEnabled = true;
            this.lstLanguagePicker.ItemHeight = 15;
            this.lstLanguagePicker.Location = new System.Drawing.Point(19, 191);
            this.lstLanguagePicker.Name = "lstLanguagePicker";
            this.lstLanguagePicker.Size = new System.Drawing.Size(173, 79);
            this.lstLanguagePicker.TabIndex = 0;
            this.lstLanguagePicker.SelectedIndexChanged += new System.EventHandler(this.lstLanguagePicker_SelectedIndexChanged);
            // 
            // tabLog
            // 
            this.tabLog.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tabLog.Controls.Add(this.splitContainer2);
            this.tabLog.Controls.Add(this.rtbRaw);
            this.tabLog.Location = new System.Drawing.Point(4, 22);
            this.tabLog.Name = "tabLog";
            this.tabLog.Size = new System.Drawing.Size(841, 603);
            this.tabLog.TabIndex = 2;
            this.tabLog.Tag = "Log File Not Loaded";
            this.tabLog.Text = "Log File View";
            this.tabLog.UseVisualStyleBackColor = true;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer2.Location = new System.Drawing.Point(0, 3);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.splitContainer1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.btnAnalyseDate);
            this.splitContainer2.Panel2.Controls.Add(this.btnAnalyseLog1);
            this.splitContainer2.Panel2.Controls.Add(this.grpEventTypeFilter);
            this.splitContainer2.Panel2.Controls.Add(this.grpColumnSelection);
            this.splitContainer2.Panel2.Controls.Add(this.lblFails);
            this.splitContainer2.Size = new System.Drawing.Size(833, 600);
            this.splitContainer2.SplitterDistance = 650;
            this.splitContainer2.TabIndex = 12;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.pgbLogPDFCreate);
            this.splitContainer1.Panel1.Controls.Add(this.btnLogPreview);
            this.splitContainer1.Panel1.Controls.Add(this.btnLogEmail);
            this.splitContainer1.Panel1.Controls.Add(this.btnLogPrint);
            this.splitContainer1.Panel1.Controls.Add(this.btnLogSavePDF);
            this.splitContainer1.Panel1.Controls.Add(this.dgvLog);
            this.splitContainer1.Panel1.Controls.Add(this.lblLogCellCount);
            this.splitContainer1.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.chartMain);
            this.splitContainer1.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.splitContainer1.Panel2Collapsed = true;
            this.splitContainer1.Size = new System.Drawing.Size(650, 600);
            this.splitContainer1.SplitterDistance = 259;
            this.splitContainer1.TabIndex = 10;
            // 
            // btnLogPreview
            // 
            this.btnLogPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnLogPreview.Enabled = false;
            this.btnLogPreview.Location = new System.Drawing.Point(8, 566);
            this.btnLogPreview.Name = "btnLogPreview";
            this.btnLogPreview.Size = new System.Drawing.Size(77, 24);
            this.btnLogPreview.TabIndex = 14;
            this.btnLogPreview.Text = "Preview";
            this.btnLogPreview.UseVisualStyleBackColor = true;
            this.btnLogPreview.Click += new System.EventHandler(this.btnLogPreview_Click);
            // 
            // btnLogEmail
            // 
            this.btnLogEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnLogEmail.Enabled = false;
            this.btnLogEmail.Location = new System.Drawing.Point(174, 566);
            this.btnLogEmail.Name = "btnLogEmail";
            this.btnLogEmail.Size = new System.Drawing.Size(77, 24);
            this.btnLogEmail.TabIndex = 13;
            this.btnLogEmail.Text = "Email";
            this.btnLogEmail.UseVisualStyleBackColor = true;
            this.btnLogEmail.Click += new System.EventHandler(this.btnLogEmail_Click);
            // 
            // btnLogPrint
            // 
            this.btnLogPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnLogPrint.Enabled = false;
            this.btnLogPrint.Location = new System.Drawing.Point(91, 566);
            this.btnLogPrint.Name = "btnLogPrint";
            this.btnLogPrint.Size = new System.Drawing.Size(77, 24);
            this.btnLogPrint.TabIndex = 12;
            this.btnLogPrint.Text = "Print";
            this.btnLogPrint.UseVisualStyleBackColor = true;
            this.btnLogPrint.Click += new System.EventHandler(this.btnLogPrint_Click);
            // 
            // btnLogSavePDF
            // 
            this.btnLogSavePDF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnLogSavePDF.Enabled = false;
            this.btnLogSavePDF.Location = new System.Drawing.Point(256, 566);
            this.btnLogSavePDF.Name = "btnLogSavePDF";
            this.btnLogSavePDF.Size = new System.Drawing.Size(77, 24);
            this.btnLogSavePDF.TabIndex = 11;
            this.btnLogSavePDF.Text = "Save to PDF";
            this.btnLogSavePDF.UseVisualStyleBackColor = true;
            this.btnLogSavePDF.Click += new System.EventHandler(this.btnLogSavePDF_Click);
            // 
            // dgvLog
            // 
            this.dgvLog.AllowUserToOrderColumns = true;
            this.dgvLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvLog.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dgvLog.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvLog.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvLog.ColumnHeadersHeight = 60;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvLog.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvLog.GridColor = System.Drawing.SystemColors.ControlLight;
            this.dgvLog.Location = new System.Drawing.Point(-5, -4);
            this.dgvLog.Name = "dgvLog";
            this.dgvLog.RowHeadersVisible = false;
            this.dgvLog.ShowCellToolTips = false;
            this.dgvLog.Size = new System.Drawing.Size(648, 568);
            this.dgvLog.TabIndex = 1;
            this.dgvLog.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLog_CellClick);
            this.dgvLog.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLog_CellEnter);
            this.dgvLog.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvLog_CellMouseClick);
            this.dgvLog.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvLog_MouseDown);
            this.dgvLog.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLog_CellMouseEnter);
            this.dgvLog.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_ColumnHeaderMouseClick_1);
            this.dgvLog.ColumnHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_ColumnHeaderMouseClick);
            this.dgvLog.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dgvLog_ColumnWidthChanged);
            this.dgvLog.DragOver += new System.Windows.Forms.DragEventHandler(this.dgvLog_DragOver);
            this.dgvLog.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvLog_MouseClick);
            // 
            // lblLogCellCount
            // 
            this.lblLogCellCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblLogCellCount.AutoSize = true;
            this.lblLogCellCount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLogCellCount.Location = new System.Drawing.Point(339, 568);
            this.lblLogCellCount.Name = "lblLogCellCount";
            this.lblLogCellCount.Size = new System.Drawing.Size(70, 15);
            this.lblLogCellCount.TabIndex = 16;
            this.lblLogCellCount.Text = "0 Table Cells";
            // 
            // chartMain
            // 
            chartArea1.AxisX.IsStartedFromZero = false;
            chartArea1.AxisX.LabelStyle.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Seconds;
            chartArea1.AxisX.LabelStyle.IsStaggered = true;
            chartArea1.AxisX.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            chartArea1.AxisX.Title = "Time";
            chartArea1.AxisY.IsStartedFromZero = false;
            chartArea1.AxisY.MaximumAutoSize = 20F;
            chartArea1.CursorX.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.DashDot;
            chartArea1.CursorX.LineWidth = 3;
            chartArea1.CursorY.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.DashDot;
            chartArea1.CursorY.LineWidth = 3;
            chartArea1.Name = "ChartArea1";
            this.chartMain.ChartAreas.Add(chartArea1);
            this.chartMain.Dock = System.Windows.Forms.DockStyle.Fill;
            legend1.Name = "Legend1";
            this.chartMain.Legends.Add(legend1);
            this.chartMain.Location = new System.Drawing.Point(0, 0);
            this.chartMain.Name = "chartMain";
            this.chartMain.Size = new System.Drawing.Size(148, 44);
            this.chartMain.TabIndex = 0;
            this.chartMain.Text = "chart1";
            title1.Name = "Title1";
            title1.Text = "Use mouse wheel and cursor to zoom in and out";
            this.chartMain.Titles.Add(title1);
            this.chartMain.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chartMain_KeyDown);
            this.chartMain.MouseClick += new System.Windows.Forms.MouseEventHandler(this.chartMain_MouseClick);
            this.chartMain.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chartMain_MouseDown);
            this.chartMain.MouseEnter += new System.EventHandler(this.chartMain_MouseEnter);
            this.chartMain.MouseLeave += new System.EventHandler(this.chartMain_MouseLeave);
            this.chartMain.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chartMain_MouseMove);
            this.chartMain.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chartMain_MouseUp);
            this.chartMain.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.chartMain_MouseWheel);
            // 
            // btnAnalyseDate
            // 
            this.btnAnalyseDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAnalyseDate.Location = new System.Drawing.Point(91, 567);
            this.btnAnalyseDate.Name = "btnAnalyseDate";
            this.btnAnalyseDate.Size = new System.Drawing.Size(88, 24);
            this.btnAnalyseDate.TabIndex = 13;
            this.btnAnalyseDate.Text = "Analyse Dates";
            this.btnAnalyseDate.UseVisualStyleBackColor = true;
            this.btnAnalyseDate.Click += new System.EventHandler(this.btnAnalyseDate_Click);
            // 
            // btnAnalyseLog1
            // 
            this.btnAnalyseLog1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAnalyseLog1.Location = new System.Drawing.Point(2, 567);
            this.btnAnalyseLog1.Name = "btnAnalyseLog1";
            this.btnAnalyseLog1.Size = new System.Drawing.Size(88, 24);
            this.btnAnalyseLog1.TabIndex = 12;
            this.btnAnalyseLog1.Text = "Analyse All";
            this.btnAnalyseLog1.UseVisualStyleBackColor = true;
            this.btnAnalyseLog1.Click += new System.EventHandler(this.btnAnalyseLog1_Click);
            // 
            // grpEventTypeFilter
            // 
            this.grpEventTypeFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpEventTypeFilter.Controls.Add(this.btnLogSetMaxMinReset);
            this.grpEventTypeFilter.Controls.Add(this.btnLogSetMaxMinWindow);
            this.grpEventTypeFilter.Controls.Add(this.grpLogMax);
            this.grpEventTypeFilter.Controls.Add(this.grpLogMin);
            this.grpEventTypeFilter.Controls.Add(this.btnSetEVS);
            this.grpEventTypeFilter.Controls.Add(this.btnClearEVS);
            this.grpEventTypeFilter.Controls.Add(this.clbEventSelecter);
            this.grpEventTypeFilter.Location = new System.Drawing.Point(10, 25);
            this.grpEventTypeFilter.Name = "grpEventTypeFilter";
            this.grpEventTypeFilter.Size = new System.Drawing.Size(166, 173);
            this.grpEventTypeFilter.TabIndex = 8;
            this.grpEventTypeFilter.TabStop = false;
            this.grpEventTypeFilter.Text = "Event Type Filter";
            this.grpEventTypeFilter.Visible = false;
            // 
            // btnLogSetMaxMinReset
            // 
            this.btnLogSetMaxMinReset.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLogSetMaxMinReset.Location = new System.Drawing.Point(94, 142);
            this.btnLogSetMaxMinReset.Name = "btnLogSetMaxMinReset";
            this.btnLogSetMaxMinReset.Size = new System.Drawing.Size(63, 22);
            this.btnLogSetMaxMinReset.TabIndex = 16;
            this.btnLogSetMaxMinReset.Text = "reset";
            this.btnLogSetMaxMinReset.UseVisualStyleBackColor = true;
            this.btnLogSetMaxMinReset.Click += new System.EventHandler(this.btnLogSetMaxMinReset_Click);
            // 
            // btnLogSetMaxMinWindow
            // 
            this.btnLogSetMaxMinWindow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLogSetMaxMinWindow.Location = new System.Drawing.Point(94, 121);
            this.btnLogSetMaxMinWindow.Name = "btnLogSetMaxMinWindow";
            this.btnLogSetMaxMinWindow.Size = new System.Drawing.Size(63, 22);
            this.btnLogSetMaxMinWindow.TabIndex = 15;
            this.btnLogSetMaxMinWindow.Text = "apply";
            this.btnLogSetMaxMinWindow.UseVisualStyleBackColor = true;
            this.btnLogSetMaxMinWindow.Click += new System.EventHandler(this.btnLogSetMaxMinWindow_Click);
            // 
            // grpLogMax
            // 
            this.grpLogMax.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpLogMax.Controls.Add(this.nudMaxEvent);
            this.grpLogMax.Controls.Add(this.dTPLast);
            this.grpLogMax.Location = new System.Drawing.Point(89, 68);
            this.grpLogMax.Name = "grpLogMax";
            this.grpLogMax.Size = new System.Drawing.Size(75, 56);
            this.grpLogMax.TabIndex = 14;
            this.grpLogMax.TabStop = false;
            this.grpLogMax.Text = "Last";
            // 
            // nudMaxEvent
            // 
            this.nudMaxEvent.Location = new System.Drawing.Point(6, 34);
            this.nudMaxEvent.Maximum = new decimal(new int[] {
            64000,
            0,
            0,
            0});
            this.nudMaxEvent.Name = "nudMaxEvent";
            this.nudMaxEvent.Size = new System.Drawing.Size(54, 20);
            this.nudMaxEvent.TabIndex = 11;
            this.nudMaxEvent.Visible = false;
            this.nudMaxEvent.ValueChanged += new System.EventHandler(this.nudMaxEvent_ValueChanged);
            // 
            // dTPLast
            // 
            this.dTPLast.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dTPLast.CustomFormat = "MM/dd/yyyy HH:mm:ss";
            this.dTPLast.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dTPLast.Location = new System.Drawing.Point(6, 13);
            this.dTPLast.Name = "dTPLast";
            this.dTPLast.Size = new System.Drawing.Size(59, 20);
            this.dTPLast.TabIndex = 10;
            this.dTPLast.ValueChanged += new System.EventHandler(this.dTPLast_ValueChanged);
            // 
            // grpLogMin
            // 
            this.grpLogMin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpLogMin.Controls.Add(this.nudMinEvent);
            this.grpLogMin.Controls.Add(this.dTPFirst);
            this.grpLogMin.Location = new System.Drawing.Point(89, 11);
            this.grpLogMin.Name = "grpLogMin";
            this.grpLogMin.Size = new System.Drawing.Size(75, 56);
            this.grpLogMin.TabIndex = 13;
            this.grpLogMin.TabStop = false;
            this.grpLogMin.Text = "First";
            // 
            // nudMinEvent
            // 
            this.nudMinEvent.Location = new System.Drawing.Point(6, 35);
            this.nudMinEvent.Maximum = new decimal(new int[] {
            64000,
            0,
            0,
            0});
            this.nudMinEvent.Name = "nudMinEvent";
            this.nudMinEvent.Size = new System.Drawing.Size(54, 20);
            this.nudMinEvent.TabIndex = 11;
            this.nudMinEvent.Visible = false;
            this.nudMinEvent.ValueChanged += new System.EventHandler(this.nudMinEvent_ValueChanged);
            // 
            // dTPFirst
            // 
            this.dTPFirst.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dTPFirst.CustomFormat = "MM/dd/yyyy HH:mm:ss";
            this.dTPFirst.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dTPFirst.Location = new System.Drawing.Point(6, 14);
            this.dTPFirst.Name = "dTPFirst";
            this.dTPFirst.Size = new System.Drawing.Size(60, 20);
            this.dTPFirst.TabIndex = 10;
            this.dTPFirst.ValueChanged += new System.EventHandler(this.dTPFirst_ValueChanged);
            // 
            // btnSetEVS
            // 
            this.btnSetEVS.Location = new System.Drawing.Point(7, 35);
            this.btnSetEVS.Name = "btnSetEVS";
            this.btnSetEVS.Size = new System.Drawing.Size(80, 20);
            this.btnSetEVS.TabIndex = 8;
            this.btnSetEVS.Text = "Set All";
            this.btnSetEVS.UseVisualStyleBackColor = true;
            this.btnSetEVS.Click += new System.EventHandler(this.btnSetEVS_Click);
            // 
            // btnClearEVS
            // 
            this.btnClearEVS.Location = new System.Drawing.Point(7, 15);
            this.btnClearEVS.Name = "btnClearEVS";
            this.btnClearEVS.Size = new System.Drawing.Size(80, 20);
            this.btnClearEVS.TabIndex = 7;
            this.btnClearEVS.Text = "Clear All";
            this.btnClearEVS.UseVisualStyleBackColor = true;
            this.btnClearEVS.Click += new System.EventHandler(this.btnClearEVS_Click);
            // 
            // clbEventSelecter
            // 
            this.clbEventSelecter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.clbEventSelecter.FormattingEnabled = true;
            this.clbEventSelecter.Location = new System.Drawing.Point(7, 55);
            this.clbEventSelecter.Name = "clbEventSelecter";
            this.clbEventSelecter.Size = new System.Drawing.Size(81, 109);
            this.clbEventSelecter.TabIndex = 3;
            this.clbEventSelecter.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbEventSelecter_ItemCheck);
            this.clbEventSelecter.SelectedIndexChanged += new System.EventHandler(this.clbEventSelecter_SelectedIndexChanged);
            // 
            // grpColumnSelection
            // 
            this.grpColumnSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpColumnSelection.Controls.Add(this.trvColumnSelector);
            this.grpColumnSelection.Controls.Add(this.grpAdvanced);
            this.grpColumnSelection.Controls.Add(this.btnSet);
            this.grpColumnSelection.Controls.Add(this.btnClear);
            this.grpColumnSelection.Controls.Add(this.lstColSelectMethod);
            this.grpColumnSelection.Controls.Add(this.btnSave);
            this.grpColumnSelection.Location = new System.Drawing.Point(3, 204);
            this.grpColumnSelection.Name = "grpColumnSelection";
            this.grpColumnSelection.Size = new System.Drawing.Size(173, 361);
            this.grpColumnSelection.TabIndex = 7;
            this.grpColumnSelection.TabStop = false;
            this.grpColumnSelection.Text = "Column  Selection Filter";
            this.grpColumnSelection.Visible = false;
            // 
            // trvColumnSelector
            // 
            this.trvColumnSelector.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trvColumnSelector.FullRowSelect = true;
            this.trvColumnSelector.Location = new System.Drawing.Point(8, 42);
            this.trvColumnSelector.Name = "trvColumnSelector";
            this.trvColumnSelector.ShowLines = false;
            this.trvColumnSelector.Size = new System.Drawing.Size(156, 304);
            this.trvColumnSelector.TabIndex = 9;
            this.trvColumnSelector.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.trvColumnSelector_AfterCheck);
            this.trvColumnSelector.NodeMouseHover += new System.Windows.Forms.TreeNodeMouseHoverEventHandler(this.trvColumnSelector_NodeMouseHover);
            // 
            // grpAdvanced
            // 
            this.grpAdvanced.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpAdvanced.Controls.Add(this.rdAdvanced);
            this.grpAdvanced.Controls.Add(this.rdStandard);
            this.grpAdvanced.Location = new System.Drawing.Point(7, 302);
            this.grpAdvanced.Name = "grpAdvanced";
            this.grpAdvanced.Size = new System.Drawing.Size(159, 51);
            this.grpAdvanced.TabIndex = 3;
            this.grpAdvanced.TabStop = false;
            this.grpAdvanced.Text = "Column Group Masks";
            this.tt.SetToolTip(this.grpAdvanced, "Select from one of the groups of selectable columns");
            this.grpAdvanced.Visible = false;
            // 
            // rdAdvanced
            // 
            this.rdAdvanced.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rdAdvanced.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdAdvanced.Location = new System.Drawing.Point(0, 50);
            this.rdAdvanced.Name = "rdAdvanced";
            this.rdAdvanced.Size = new System.Drawing.Size(159, 20);
            this.rdAdvanced.TabIndex = 1;
            this.rdAdvanced.Text = "Advanced";
            this.rdAdvanced.UseVisualStyleBackColor = true;
            this.rdAdvanced.Visible = false;
            this.rdAdvanced.CheckedChanged += new System.EventHandler(this.rbList_CheckedChanged);
            // 
            // rdStandard
            // 
            this.rdStandard.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rdStandard.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdStandard.Checked = true;
            this.rdStandard.Location = new System.Drawing.Point(0, 19);
            this.rdStandard.Name = "rdStandard";
            this.rdStandard.Size = new System.Drawing.Size(159, 20);
            this.rdStandard.TabIndex = 0;
            this.rdStandard.TabStop = true;
            this.rdStandard.Text = "Standard";
            this.rdStandard.UseVisualStyleBackColor = true;
            this.rdStandard.CheckedChanged += new System.EventHandler(this.rbList_CheckedChanged);
            // 
            // btnSet
            // 
            this.btnSet.Location = new System.Drawing.Point(94, 18);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(80, 20);
            this.btnSet.TabIndex = 7;
            this.btnSet.Text = "Set All";
            this.btnSet.UseVisualStyleBackColor = true;
            this.btnSet.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(7, 18);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(80, 20);
            this.btnClear.TabIndex = 6;
            this.btnClear.Text = "Clear All";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // lstColSelectMethod
            // 
            this.lstColSelectMethod.AllowDrop = true;
            this.lstColSelectMethod.FormattingEnabled = true;
            this.lstColSelectMethod.Items.AddRange(new object[] {
            "Default",
            "Scheme 1",
            "Scheme 2",
            "Scheme 3",
            "Scheme 4",
            "Scheme 5",
            "Scheme 6",
            "Scheme 7",
            "Scheme 8"});
            this.lstColSelectMethod.Location = new System.Drawing.Point(6, 15);
            this.lstColSelectMethod.Name = "lstColSelectMethod";
            this.lstColSelectMethod.Size = new System.Drawing.Size(89, 30);
            this.lstColSelectMethod.TabIndex = 4;
            this.lstColSelectMethod.Visible = false;
            this.lstColSelectMethod.SelectedIndexChanged += new System.EventHandler(this.lstColSelectMethod_SelectedIndexChanged);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(101, 15);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(76, 21);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Visible = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lblFails
            // 
            this.lblFails.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFails.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFails.Location = new System.Drawing.Point(3, 1);
            this.lblFails.Name = "lblFails";
            this.lblFails.Size = new System.Drawing.Size(176, 20);
            this.lblFails.TabIndex = 11;
            this.lblFails.Text = "% Fails";
            // 
            // rtbRaw
            // 
            this.rtbRaw.Location = new System.Drawing.Point(328, 24);
            this.rtbRaw.Name = "rtbRaw";
            this.rtbRaw.Size = new System.Drawing.Size(180, 129);
            this.rtbRaw.TabIndex = 6;
            this.rtbRaw.Text = "";
            this.rtbRaw.Visible = false;
            // 
            // tabReleaseBuilder
            // 
            this.tabReleaseBuilder.Controls.Add(this.cntMain1);
            this.tabReleaseBuilder.Location = new System.Drawing.Point(4, 22);
            this.tabReleaseBuilder.Name = "tabReleaseBuilder";
            this.tabReleaseBuilder.Size = new System.Drawing.Size(841, 603);
            this.tabReleaseBuilder.TabIndex = 4;
            this.tabReleaseBuilder.Text = "Release Builder";
            this.tabReleaseBuilder.UseVisualStyleBackColor = true;
            // 
            // cntMain1
            // 
            this.cntMain1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.cntMain1.Location = new System.Drawing.Point(15, 14);
            this.cntMain1.Name = "cntMain1";
            this.cntMain1.Size = new System.Drawing.Size(517, 249);
            this.cntMain1.TabIndex = 0;
            this.cntMain1.SizeChanged += new System.EventHandler(this.cntMain1_SizeChanged);
            // 
            // tabModbus
            // 
            this.tabModbus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabModbus.Controls.Add(this.tbMobusOutput);
            this.tabModbus.Controls.Add(this.grpRepeater);
            this.tabModbus.Location = new System.Drawing.Point(4, 22);
            this.tabModbus.Name = "tabModbus";
            this.tabModbus.Size = new System.Drawing.Size(841, 603);
            this.tabModbus.TabIndex = 5;
            this.tabModbus.Text = "Modbus";
            this.tabModbus.UseVisualStyleBackColor = true;
            // 
            // tbMobusOutput
            // 
            this.tbMobusOutput.Alignment = System.Windows.Forms.TabAlignment.Right;
            this.tbMobusOutput.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbMobusOutput.Controls.Add(this.tabSetup);
            this.tbMobusOutput.Controls.Add(this.tabSelection);
            this.tbMobusOutput.Controls.Add(this.tabLoggedData);
            this.tbMobusOutput.Controls.Add(this.tabGraphedData);
            this.tbMobusOutput.Controls.Add(this.tabSDFileManager);
            this.tbMobusOutput.Location = new System.Drawing.Point(9, 3);
            this.tbMobusOutput.Multiline = true;
            this.tbMobusOutput.Name = "tbMobusOutput";
            this.tbMobusOutput.SelectedIndex = 0;
            this.tbMobusOutput.Size = new System.Drawing.Size(820, 542);
            this.tbMobusOutput.TabIndex = 18;
            // 
            // tabSetup
            // 
            this.tabSetup.Controls.Add(this.nudTimeout);
            this.tabSetup.Controls.Add(this.tabModbusComms);
            this.tabSetup.Controls.Add(this.lblTimeout);
            this.tabSetup.Controls.Add(this.grpModbusDevice);
            this.tabSetup.Controls.Add(this.grpDebugModbus);
            this.tabSetup.Location = new System.Drawing.Point(4, 4);
            this.tabSetup.Name = "tabSetup";
            this.tabSetup.Size = new System.Drawing.Size(793, 534);
            this.tabSetup.TabIndex = 3;
            this.tabSetup.Text = "Connection";
            this.tabSetup.UseVisualStyleBackColor = true;
            // 
            // nudTimeout
            // 
            this.nudTimeout.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudTimeout.Location = new System.Drawing.Point(107, 188);
            this.nudTimeout.Maximum = new decimal(new int[] {
            32000,
            0,
            0,
            0});
            this.nudTimeout.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.nudTimeout.Name = "nudTimeout";
            this.nudTimeout.Size = new System.Drawing.Size(70, 20);
            this.nudTimeout.TabIndex = 14;
            this.nudTimeout.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudTimeout.ValueChanged += new System.EventHandler(this.nudTimeout_ValueChanged);
            // 
            // tabModbusComms
            // 
            this.tabModbusComms.Controls.Add(this.tabRTU);
            this.tabModbusComms.Controls.Add(this.tabTCP);
            this.tabModbusComms.Location = new System.Drawing.Point(6, 9);
            this.tabModbusComms.Name = "tabModbusComms";
            this.tabModbusComms.SelectedIndex = 0;
            this.tabModbusComms.Size = new System.Drawing.Size(187, 167);
            this.tabModbusComms.TabIndex = 4;
            this.tabModbusComms.SelectedIndexChanged += new System.EventHandler(this.tabModbusComms_SelectedIndexChanged);
            // 
            // tabRTU
            // 
            this.tabRTU.Controls.Add(this.btnRefreshPorts);
            this.tabRTU.Controls.Add(this.lblComPort);
            this.tabRTU.Controls.Add(this.cmbComPorts);
            this.tabRTU.Controls.Add(this.cmbParity);
            this.tabRTU.Controls.Add(this.lblStopBits);
            this.tabRTU.Controls.Add(this.lblParity);
            this.tabRTU.Controls.Add(this.cmbStopBits);
            this.tabRTU.Controls.Add(this.cmbDataBits);
            this.tabRTU.Controls.Add(this.lbBaud);
            this.tabRTU.Controls.Add(this.lblDataBits);
            this.tabRTU.Controls.Add(this.cmbBaud);
            this.tabRTU.Location = new System.Drawing.Point(4, 22);
            this.tabRTU.Name = "tabRTU";
            this.tabRTU.Padding = new System.Windows.Forms.Padding(3);
            this.tabRTU.Size = new System.Drawing.Size(179, 141);
            this.tabRTU.TabIndex = 0;
            this.tabRTU.Text = "RTU";
            this.tabRTU.UseVisualStyleBackColor = true;
            // 
            // btnRefreshPorts
            // 
            this.btnRefreshPorts.Location = new System.Drawing.Point(3, 15);
            this.btnRefreshPorts.Name = "btnRefreshPorts";
            this.btnRefreshPorts.Size = new System.Drawing.Size(16, 23);
            this.btnRefreshPorts.TabIndex = 3;
            this.btnRefreshPorts.Text = ".";
            this.tt.SetToolTip(this.btnRefreshPorts, "Refresh the port list");
            this.btnRefreshPorts.UseVisualStyleBackColor = true;
            this.btnRefreshPorts.Click += new System.EventHandler(this.btnRefreshPorts_Click);
            // 
            // lblComPort
            // 
            this.lblComPort.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblComPort.Location = new System.Drawing.Point(19, 16);
            this.lblComPort.Name = "lblComPort";
            this.lblComPort.Size = new System.Drawing.Size(75, 18);
            this.lblComPort.TabIndex = 1;
            this.lblComPort.Text = "Port";
            this.lblComPort.DoubleClick += new System.EventHandler(this.lblComPort_DoubleClick);
            // 
            // cmbComPorts
            // 
            this.cmbComPorts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbComPorts.FormattingEnabled = true;
            this.cmbComPorts.Location = new System.Drawing.Point(96, 16);
            this.cmbComPorts.Name = "cmbComPorts";
            this.cmbComPorts.Size = new System.Drawing.Size(71, 21);
            this.cmbComPorts.TabIndex = 0;
            this.cmbComPorts.Tag = "List of all available com ports";
            this.tt.SetToolTip(this.cmbComPorts, "List of ports connected RS485 FDTI cables");
            this.cmbComPorts.TextChanged += new System.EventHandler(this.cmbCom_TextChanged);
            // 
            // cmbParity
            // 
            this.cmbParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbParity.FormattingEnabled = true;
            this.cmbParity.Items.AddRange(new object[] {
            "None",
            "Odd",
            "Even"});
            this.cmbParity.Location = new System.Drawing.Point(96, 82);
            this.cmbParity.Name = "cmbParity";
            this.cmbParity.Size = new System.Drawing.Size(71, 21);
            this.cmbParity.TabIndex = 2;
            this.cmbParity.TextChanged += new System.EventHandler(this.cmbCom_TextChanged);
            // 
            // lblStopBits
            // 
            this.lblStopBits.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblStopBits.Location = new System.Drawing.Point(19, 104);
            this.lblStopBits.Name = "lblStopBits";
            this.lblStopBits.Size = new System.Drawing.Size(75, 18);
            this.lblStopBits.TabIndex = 9;
            this.lblStopBits.Text = "Stop Bits";
            // 
            // lblParity
            // 
            this.lblParity.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblParity.Location = new System.Drawing.Point(19, 82);
            this.lblParity.Name = "lblParity";
            this.lblParity.Size = new System.Drawing.Size(75, 18);
            this.lblParity.TabIndex = 3;
            this.lblParity.Text = "Parity";
            // 
            // cmbStopBits
            // 
            this.cmbStopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStopBits.FormattingEnabled = true;
            this.cmbStopBits.Items.AddRange(new object[] {
            "None",
            "1",
            "2"});
            this.cmbStopBits.Location = new System.Drawing.Point(96, 104);
            this.cmbStopBits.Name = "cmbStopBits";
            this.cmbStopBits.Size = new System.Drawing.Size(71, 21);
            this.cmbStopBits.TabIndex = 8;
            this.cmbStopBits.TextChanged += new System.EventHandler(this.cmbCom_TextChanged);
            // 
            // cmbDataBits
            // 
            this.cmbDataBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDataBits.FormattingEnabled = true;
            this.cmbDataBits.Items.AddRange(new object[] {
            "7",
            "8"});
            this.cmbDataBits.Location = new System.Drawing.Point(96, 60);
            this.cmbDataBits.Name = "cmbDataBits";
            this.cmbDataBits.Size = new System.Drawing.Size(71, 21);
            this.cmbDataBits.TabIndex = 4;
            this.cmbDataBits.TextChanged += new System.EventHandler(this.cmbCom_TextChanged);
            // 
            // lbBaud
            // 
            this.lbBaud.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbBaud.Location = new System.Drawing.Point(19, 38);
            this.lbBaud.Name = "lbBaud";
            this.lbBaud.Size = new System.Drawing.Size(75, 18);
            this.lbBaud.TabIndex = 7;
            this.lbBaud.Text = "Baud Rate";
            // 
            // lblDataBits
            // 
            this.lblDataBits.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDataBits.Location = new System.Drawing.Point(19, 60);
            this.lblDataBits.Name = "lblDataBits";
            this.lblDataBits.Size = new System.Drawing.Size(75, 18);
            this.lblDataBits.TabIndex = 5;
            this.lblDataBits.Text = "Data Bits";
            // 
            // cmbBaud
            // 
            this.cmbBaud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBaud.FormattingEnabled = true;
            this.cmbBaud.Items.AddRange(new object[] {
            "1200",
            "2400",
            "4800",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.cmbBaud.Location = new System.Drawing.Point(96, 38);
            this.cmbBaud.Name = "cmbBaud";
            this.cmbBaud.Size = new System.Drawing.Size(71, 21);
            this.cmbBaud.TabIndex = 6;
            this.cmbBaud.TextChanged += new System.EventHandler(this.cmbCom_TextChanged);
            // 
            // tabTCP
            // 
            this.tabTCP.Controls.Add(this.txtIPAddress);
            this.tabTCP.Controls.Add(this.txtTCPPort);
            this.tabTCP.Controls.Add(this.lblIPAddress);
            this.tabTCP.Controls.Add(this.lblTCPPort);
            this.tabTCP.Location = new System.Drawing.Point(4, 22);
            this.tabTCP.Name = "tabTCP";
            this.tabTCP.Padding = new System.Windows.Forms.Padding(3);
            this.tabTCP.Size = new System.Drawing.Size(179, 141);
            this.tabTCP.TabIndex = 1;
            this.tabTCP.Text = "TCP";
            this.tabTCP.UseVisualStyleBackColor = true;
            // 
            // txtIPAddress
            // 
            this.txtIPAddress.AllowInternalTab = false;
            this.txtIPAddress.AutoHeight = true;
            this.txtIPAddress.BackColor = System.Drawing.SystemColors.Window;
            this.txtIPAddress.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtIPAddress.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtIPAddress.Location = new System.Drawing.Point(72, 19);
            this.txtIPAddress.MinimumSize = new System.Drawing.Size(87, 20);
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.ReadOnly = false;
            this.txtIPAddress.Size = new System.Drawing.Size(87, 20);
            this.txtIPAddress.TabIndex = 5;
            this.txtIPAddress.Text = "192.168.1.2";
            this.txtIPAddress.TextChanged += new System.EventHandler(this.cmbCom_TextChanged);
            // 
            // txtTCPPort
            // 
            this.txtTCPPort.Enabled = false;
            this.txtTCPPort.Location = new System.Drawing.Point(73, 47);
            this.txtTCPPort.Name = "txtTCPPort";
            this.txtTCPPort.Size = new System.Drawing.Size(86, 20);
            this.txtTCPPort.TabIndex = 4;
            this.txtTCPPort.Text = "502";
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblIPAddress.Location = new System.Drawing.Point(9, 19);
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.Size = new System.Drawing.Size(63, 24);
            this.lblIPAddress.TabIndex = 1;
            this.lblIPAddress.Text = "IP Address";
            // 
            // lblTCPPort
            // 
            this.lblTCPPort.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTCPPort.Location = new System.Drawing.Point(10, 47);
            this.lblTCPPort.Name = "lblTCPPort";
            this.lblTCPPort.Size = new System.Drawing.Size(62, 21);
            this.lblTCPPort.TabIndex = 2;
            this.lblTCPPort.Text = "TCP Port";
            // 
            // lblTimeout
            // 
            this.lblTimeout.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTimeout.Location = new System.Drawing.Point(29, 189);
            this.lblTimeout.Name = "lblTimeout";
            this.lblTimeout.Size = new System.Drawing.Size(75, 18);
            this.lblTimeout.TabIndex = 11;
            this.lblTimeout.Text = "Timeout (ms)";
            // 
            // grpModbusDevice
            // 
            this.grpModbusDevice.Controls.Add(this.txtConnectionResult);
            this.grpModbusDevice.Controls.Add(this.btnConnect);
            this.grpModbusDevice.Controls.Add(this.lblModbusSlaveAddress);
            this.grpModbusDevice.Controls.Add(this.nudSlaveAddress);
            this.grpModbusDevice.Location = new System.Drawing.Point(11, 223);
            this.grpModbusDevice.Name = "grpModbusDevice";
            this.grpModbusDevice.Size = new System.Drawing.Size(182, 184);
            this.grpModbusDevice.TabIndex = 1;
            this.grpModbusDevice.TabStop = false;
            this.grpModbusDevice.Text = "Device";
            // 
            // nudSlaveAddress
            // 
            this.nudSlaveAddress.Location = new System.Drawing.Point(76, 31);
            this.nudSlaveAddress.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.nudSlaveAddress.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudSlaveAddress.Name = "nudSlaveAddress";
            this.nudSlaveAddress.Size = new System.Drawing.Size(52, 20);
            this.nudSlaveAddress.TabIndex = 4;
            this.nudSlaveAddress.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudSlaveAddress.ValueChanged += new System.EventHandler(this.nudTimeout_ValueChanged);
            // 
            // txtConnectionResult
            // 
            this.txtConnectionResult.Location = new System.Drawing.Point(16, 94);
            this.txtConnectionResult.Multiline = true;
            this.txtConnectionResult.Name = "txtConnectionResult";
            this.txtConnectionResult.ReadOnly = true;
            this.txtConnectionResult.Size = new System.Drawing.Size(149, 73);
            this.txtConnectionResult.TabIndex = 15;
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new System.Drawing.Point(16, 60);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(148, 23);
            this.btnConnect.TabIndex = 14;
            this.btnConnect.Text = "Connect";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // lblModbusSlaveAddress
            // 
            this.lblModbusSlaveAddress.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblModbusSlaveAddress.Location = new System.Drawing.Point(16, 30);
            this.lblModbusSlaveAddress.Name = "lblModbusSlaveAddress";
            this.lblModbusSlaveAddress.Size = new System.Drawing.Size(59, 20);
            this.lblModbusSlaveAddress.TabIndex = 3;
            this.lblModbusSlaveAddress.Text = "Address";
            this.lblModbusSlaveAddress.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // grpDebugModbus
            // 
            this.grpDebugModbus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpDebugModbus.Controls.Add(this.rtbMobus);
            this.grpDebugModbus.Controls.Add(this.btnClearModbusMonitorText);
            this.grpDebugModbus.Controls.Add(this.chkModbusSifferOn);
            this.grpDebugModbus.Location = new System.Drawing.Point(199, 9);
            this.grpDebugModbus.Name = "grpDebugModbus";
            this.grpDebugModbus.Size = new System.Drawing.Size(579, 522);
            this.grpDebugModbus.TabIndex = 2;
            this.grpDebugModbus.TabStop = false;
            this.grpDebugModbus.Text = "Modbus Frame Monitor";
            this.tt.SetToolTip(this.grpDebugModbus, "For advanced user only to debug connection problems.\r\nWarning.\r\nWhen enabled it w" +
        "ill slow down communication.");
            // 
            // rtbMobus
            // 
            this.rtbMobus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbMobus.Location = new System.Drawing.Point(5, 51);
            this.rtbMobus.Name = "rtbMobus";
            this.rtbMobus.ReadOnly = true;
            this.rtbMobus.Size = new System.Drawing.Size(554, 465);
            this.rtbMobus.TabIndex = 2;
            this.rtbMobus.Text = "";
            // 
            // btnClearModbusMonitorText
            // 
            this.btnClearModbusMonitorText.Location = new System.Drawing.Point(127, 16);
            this.btnClearModbusMonitorText.Name = "btnClearModbusMonitorText";
            this.btnClearModbusMonitorText.Size = new System.Drawing.Size(108, 26);
            this.btnClearModbusMonitorText.TabIndex = 1;
            this.btnClearModbusMonitorText.Text = "Clear";
            this.btnClearModbusMonitorText.UseVisualStyleBackColor = true;
            this.btnClearModbusMonitorText.Click += new System.EventHandler(this.btnClearModbusMonitorText_Click);
            // 
            // chkModbusSifferOn
            // 
            this.chkModbusSifferOn.AutoSize = true;
            this.chkModbusSifferOn.Location = new System.Drawing.Point(20, 25);
            this.chkModbusSifferOn.Name = "chkModbusSifferOn";
            this.chkModbusSifferOn.Size = new System.Drawing.Size(65, 17);
            this.chkModbusSifferOn.TabIndex = 0;
            this.chkModbusSifferOn.Text = "Enabled";
            this.chkModbusSifferOn.UseVisualStyleBackColor = true;
            this.chkModbusSifferOn.CheckedChanged += new System.EventHandler(this.chkModbusSifferOn_CheckedChanged);
            // 
            // tabSelection
            // 
            this.tabSelection.Controls.Add(this.chkTestMode);
            this.tabSelection.Controls.Add(this.lblCommandTableName);
            this.tabSelection.Controls.Add(this.grpExecute);
            this.tabSelection.Controls.Add(this.grpRowFunction);
            this.tabSelection.Controls.Add(this.lstPNUsToChoose);
            this.tabSelection.Controls.Add(this.dgvMobusTalk);
            this.tabSelection.Controls.Add(this.lblPNUList);
            this.tabSelection.Controls.Add(this.lblFilter);
            this.tabSelection.Controls.Add(this.txtListFilter);
            this.tabSelection.Controls.Add(this.btnAddPNUToTalkList);
            this.tabSelection.Location = new System.Drawing.Point(4, 4);
            this.tabSelection.Name = "tabSelection";
            this.tabSelection.Padding = new System.Windows.Forms.Padding(3);
            this.tabSelection.Size = new System.Drawing.Size(793, 534);
            this.tabSelection.TabIndex = 0;
            this.tabSelection.Text = "Command Table";
            this.tabSelection.UseVisualStyleBackColor = true;
            // 
            // chkTestMode
            // 
            this.chkTestMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.chkTestMode.AutoSize = true;
            this.chkTestMode.Location = new System.Drawing.Point(705, 473);
            this.chkTestMode.Name = "chkTestMode";
            this.chkTestMode.Size = new System.Drawing.Size(77, 17);
            this.chkTestMode.TabIndex = 30;
            this.chkTestMode.Text = "Test Mode";
            this.chkTestMode.UseVisualStyleBackColor = true;
            this.chkTestMode.CheckedChanged += new System.EventHandler(this.chkTestMode_CheckedChanged);
            // 
            // lblCommandTableName
            // 
            this.lblCommandTableName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCommandTableName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCommandTableName.Location = new System.Drawing.Point(175, 7);
            this.lblCommandTableName.Name = "lblCommandTableName";
            this.lblCommandTableName.Size = new System.Drawing.Size(612, 23);
            this.lblCommandTableName.TabIndex = 29;
            this.lblCommandTableName.Text = "Unnamed Command Table";
            this.tt.SetToolTip(this.lblCommandTableName, "List of selectable Commands (PNUs) for current selected device.");
            // 
            // grpExecute
            // 
            this.grpExecute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.grpExecute.Controls.Add(this.btnModbusAbort);
            this.grpExecute.Controls.Add(this.btnModbusTriggerAll);
            this.grpExecute.Controls.Add(this.btnModbusTriggerSets);
            this.grpExecute.Controls.Add(this.btnModbusTriggerGets);
            this.grpExecute.Location = new System.Drawing.Point(399, 465);
            this.grpExecute.Name = "grpExecute";
            this.grpExecute.Size = new System.Drawing.Size(222, 63);
            this.grpExecute.TabIndex = 28;
            this.grpExecute.TabStop = false;
            this.grpExecute.Text = "Run Table Commands Once";
            // 
            // btnModbusAbort
            // 
            this.btnModbusAbort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnModbusAbort.Enabled = false;
            this.btnModbusAbort.Location = new System.Drawing.Point(163, 19);
            this.btnModbusAbort.Name = "btnModbusAbort";
            this.btnModbusAbort.Size = new System.Drawing.Size(51, 38);
            this.btnModbusAbort.TabIndex = 25;
            this.btnModbusAbort.Tag = "";
            this.btnModbusAbort.Text = "Abort";
            this.tt.SetToolTip(this.btnModbusAbort, "Abort Current Run");
            this.btnModbusAbort.UseVisualStyleBackColor = true;
            this.btnModbusAbort.Click += new System.EventHandler(this.btnModbusAbort_Click);
            // 
            // btnModbusTriggerAll
            // 
            this.btnModbusTriggerAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnModbusTriggerAll.Enabled = false;
            this.btnModbusTriggerAll.Location = new System.Drawing.Point(4, 19);
            this.btnModbusTriggerAll.Name = "btnModbusTriggerAll";
            this.btnModbusTriggerAll.Size = new System.Drawing.Size(51, 38);
            this.btnModbusTriggerAll.TabIndex = 24;
            this.btnModbusTriggerAll.Tag = "Do";
            this.btnModbusTriggerAll.Text = "All";
            this.tt.SetToolTip(this.btnModbusTriggerAll, "Does Sets and Gets for all the parameters");
            this.btnModbusTriggerAll.UseVisualStyleBackColor = true;
            this.btnModbusTriggerAll.Click += new System.EventHandler(this.btnMobusTriggerSetsOrGets_Click);
            // 
            // btnModbusTriggerSets
            // 
            this.btnModbusTriggerSets.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnModbusTriggerSets.Enabled = false;
            this.btnModbusTriggerSets.Location = new System.Drawing.Point(110, 19);
            this.btnModbusTriggerSets.Name = "btnModbusTriggerSets";
            this.btnModbusTriggerSets.Size = new System.Drawing.Size(51, 38);
            this.btnModbusTriggerSets.TabIndex = 21;
            this.btnModbusTriggerSets.Tag = "Set";
            this.btnModbusTriggerSets.Text = "Sets";
            this.tt.SetToolTip(this.btnModbusTriggerSets, "Set all the parameters checked to write");
            this.btnModbusTriggerSets.UseVisualStyleBackColor = true;
            this.btnModbusTriggerSets.Click += new System.EventHandler(this.btnMobusTriggerSetsOrGets_Click);
            // 
            // btnModbusTriggerGets
            // 
            this.btnModbusTriggerGets.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnModbusTriggerGets.Enabled = false;
            this.btnModbusTriggerGets.Location = new System.Drawing.Point(57, 19);
            this.btnModbusTriggerGets.Name = "btnModbusTriggerGets";
            this.btnModbusTriggerGets.Size = new System.Drawing.Size(51, 38);
            this.btnModbusTriggerGets.TabIndex = 22;
            this.btnModbusTriggerGets.Tag = "Get";
            this.btnModbusTriggerGets.Text = "Gets";
            this.tt.SetToolTip(this.btnModbusTriggerGets, "Get all the parameters in get mode once");
            this.btnModbusTriggerGets.UseVisualStyleBackColor = true;
            this.btnModbusTriggerGets.Click += new System.EventHandler(this.btnMobusTriggerSetsOrGets_Click);
            // 
            // grpRowFunction
            // 
            this.grpRowFunction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.grpRowFunction.Controls.Add(this.btnDuplicateRow);
            this.grpRowFunction.Controls.Add(this.btnItemDown);
            this.grpRowFunction.Controls.Add(this.btnRemovePNUFromList);
            this.grpRowFunction.Controls.Add(this.btnItemUp);
            this.grpRowFunction.Location = new System.Drawing.Point(181, 465);
            this.grpRowFunction.Name = "grpRowFunction";
            this.grpRowFunction.Size = new System.Drawing.Size(207, 63);
            this.grpRowFunction.TabIndex = 27;
            this.grpRowFunction.TabStop = false;
            this.grpRowFunction.Text = "Selected Row Edit Action";
            // 
            // btnDuplicateRow
            // 
            this.btnDuplicateRow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDuplicateRow.AutoSize = true;
            this.btnDuplicateRow.Enabled = false;
            this.btnDuplicateRow.Font = new System.Drawing.Font("Wingdings", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.btnDuplicateRow.Location = new System.Drawing.Point(106, 19);
            this.btnDuplicateRow.Name = "btnDuplicateRow";
            this.btnDuplicateRow.Size = new System.Drawing.Size(48, 40);
            this.btnDuplicateRow.TabIndex = 27;
            this.btnDuplicateRow.Text = "\uF041";
            this.tt.SetToolTip(this.btnDuplicateRow, "Duplicate Selected Row");
            this.btnDuplicateRow.UseVisualStyleBackColor = true;
            this.btnDuplicateRow.Click += new System.EventHandler(this.btnDuplicateRow_Click);
            // 
            // btnItemDown
            // 
            this.btnItemDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnItemDown.AutoSize = true;
            this.btnItemDown.Enabled = false;
            this.btnItemDown.Font = new System.Drawing.Font("Wingdings", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.btnItemDown.Location = new System.Drawing.Point(58, 19);
            this.btnItemDown.Name = "btnItemDown";
            this.btnItemDown.Size = new System.Drawing.Size(48, 40);
            this.btnItemDown.TabIndex = 26;
            this.btnItemDown.Text = "\uF048";
            this.tt.SetToolTip(this.btnItemDown, "Move Selected Row Down");
            this.btnItemDown.UseVisualStyleBackColor = true;
            this.btnItemDown.Click += new System.EventHandler(this.btnItemDown_Click);
            // 
            // btnRemovePNUFromList
            // 
            this.btnRemovePNUFromList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRemovePNUFromList.Enabled = false;
            this.btnRemovePNUFromList.Font = new System.Drawing.Font("Wingdings", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.btnRemovePNUFromList.Location = new System.Drawing.Point(155, 19);
            this.btnRemovePNUFromList.Name = "btnRemovePNUFromList";
            this.btnRemovePNUFromList.Size = new System.Drawing.Size(41, 40);
            this.btnRemovePNUFromList.TabIndex = 7;
            this.btnRemovePNUFromList.Text = "\uF044";
            this.tt.SetToolTip(this.btnRemovePNUFromList, "Delete Selected Row");
            this.btnRemovePNUFromList.UseVisualStyleBackColor = true;
            this.btnRemovePNUFromList.Click += new System.EventHandler(this.btnRemovePNUFromList_Click);
            // 
            // btnItemUp
            // 
            this.btnItemUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnItemUp.AutoSize = true;
            this.btnItemUp.Enabled = false;
            this.btnItemUp.Font = new System.Drawing.Font("Wingdings", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.btnItemUp.Location = new System.Drawing.Point(10, 19);
            this.btnItemUp.Name = "btnItemUp";
            this.btnItemUp.Size = new System.Drawing.Size(48, 40);
            this.btnItemUp.TabIndex = 25;
            this.btnItemUp.Text = "\uF047";
            this.tt.SetToolTip(this.btnItemUp, "Move Selected Row Up");
            this.btnItemUp.UseVisualStyleBackColor = true;
            this.btnItemUp.Click += new System.EventHandler(this.btnItemUp_Click);
            // 
            // lstPNUsToChoose
            // 
            this.lstPNUsToChoose.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lstPNUsToChoose.FormattingEnabled = true;
            this.lstPNUsToChoose.HorizontalScrollbar = true;
            this.lstPNUsToChoose.Location = new System.Drawing.Point(10, 33);
            this.lstPNUsToChoose.Name = "lstPNUsToChoose";
            this.lstPNUsToChoose.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstPNUsToChoose.Size = new System.Drawing.Size(159, 446);
            this.lstPNUsToChoose.TabIndex = 18;
            // 
            // dgvMobusTalk
            // 
            this.dgvMobusTalk.AllowUserToAddRows = false;
            this.dgvMobusTalk.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvMobusTalk.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMobusTalk.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colPNU,
            this.colName,
            this.colHexValue,
            this.colDecoded,
            this.colChkRead,
            this.colWrite,
            this.colAction,
            this.Repeat,
            this.colGraph,
            this.Test,
            this.Minimum,
            this.Maximum,
            this.Result,
            this.TimeTo,
            this.TimeOut,
            this.TimeTaken});
            this.dgvMobusTalk.Enabled = false;
            this.dgvMobusTalk.Location = new System.Drawing.Point(175, 33);
            this.dgvMobusTalk.MultiSelect = false;
            this.dgvMobusTalk.Name = "dgvMobusTalk";
            this.dgvMobusTalk.RowHeadersVisible = false;
            this.dgvMobusTalk.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvMobusTalk.Size = new System.Drawing.Size(612, 426);
            this.dgvMobusTalk.TabIndex = 3;
            this.dgvMobusTalk.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMobusTalk_CellContentClick);
            this.dgvMobusTalk.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMobusTalk_CellDoubleClick);
            this.dgvMobusTalk.SelectionChanged += new System.EventHandler(this.dgvMobusTalk_SelectionChanged);
            // 
            // colPNU
            // 
            this.colPNU.HeaderText = "Address";
            this.colPNU.Name = "colPNU";
            this.colPNU.ReadOnly = true;
            this.colPNU.ToolTipText = "The PNU address";
            this.colPNU.Width = 50;
            // 
            // colName
            // 
            this.colName.HeaderText = "Name";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            this.colName.Width = 160;
            // 
            // colHexValue
            // 
            this.colHexValue.HeaderText = "HexValue";
            this.colHexValue.Name = "colHexValue";
            this.colHexValue.ReadOnly = true;
            this.colHexValue.Width = 80;
            // 
            // colDecoded
            // 
            this.colDecoded.HeaderText = "Value";
            this.colDecoded.Name = "colDecoded";
            this.colDecoded.ReadOnly = true;
            this.colDecoded.Width = 118;
            // 
            // colChkRead
            // 
            this.colChkRead.FalseValue = "0";
            this.colChkRead.HeaderText = "Read";
            this.colChkRead.Name = "colChkRead";
            this.colChkRead.ToolTipText = "Read";
            this.colChkRead.TrueValue = "1";
            this.colChkRead.Width = 40;
            // 
            // colWrite
            // 
            this.colWrite.FalseValue = "0";
            this.colWrite.HeaderText = "Write";
            this.colWrite.Name = "colWrite";
            this.colWrite.ToolTipText = "Write";
            this.colWrite.TrueValue = "1";
            this.colWrite.Width = 40;
            // 
            // colAction
            // 
            this.colAction.HeaderText = "";
            this.colAction.Name = "colAction";
            this.colAction.ToolTipText = "One shot get.";
            this.colAction.Width = 30;
            // 
            // Repeat
            // 
            this.Repeat.FalseValue = "0";
            this.Repeat.HeaderText = "Cycle";
            this.Repeat.Name = "Repeat";
            this.Repeat.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Repeat.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Repeat.ToolTipText = "Added to the repeater loop list if checked";
            this.Repeat.TrueValue = "1";
            this.Repeat.Width = 40;
            // 
            // colGraph
            // 
            this.colGraph.FalseValue = "0";
            this.colGraph.HeaderText = "Graph";
            this.colGraph.Name = "colGraph";
            this.colGraph.ToolTipText = "Select to be graphed";
            this.colGraph.TrueValue = "1";
            this.colGraph.Width = 50;
            // 
            // Test
            // 
            this.Test.FalseValue = "0";
            this.Test.HeaderText = "Test";
            this.Test.Name = "Test";
            this.Test.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Test.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Test.ToolTipText = "Test read value lies within Min and Max";
            this.Test.TrueValue = "1";
            this.Test.Visible = false;
            this.Test.Width = 50;
            // 
            // Minimum
            // 
            this.Minimum.HeaderText = "Minimum Limit";
            this.Minimum.Name = "Minimum";
            this.Minimum.ReadOnly = true;
            this.Minimum.Visible = false;
            this.Minimum.Width = 118;
            // 
            // Maximum
            // 
            this.Maximum.HeaderText = "Maximum Limit";
            this.Maximum.Name = "Maximum";
            this.Maximum.ReadOnly = true;
            this.Maximum.Visible = false;
            this.Maximum.Width = 118;
            // 
            // Result
            // 
            this.Result.HeaderText = "Result";
            this.Result.Name = "Result";
            this.Result.ReadOnly = true;
            this.Result.Visible = false;
            this.Result.Width = 75;
            // 
            // TimeTo
            // 
            this.TimeTo.FalseValue = "0";
            this.TimeTo.HeaderText = "Block Wait";
            this.TimeTo.Name = "TimeTo";
            this.TimeTo.ToolTipText = "Poll untill the value is within the limit";
            this.TimeTo.TrueValue = "1";
            this.TimeTo.Visible = false;
            // 
            // TimeOut
            // 
            this.TimeOut.HeaderText = "Time Out";
            this.TimeOut.Name = "TimeOut";
            this.TimeOut.ReadOnly = true;
            this.TimeOut.Visible = false;
            // 
            // TimeTaken
            // 
            this.TimeTaken.HeaderText = "Time Taken ms";
            this.TimeTaken.Name = "TimeTaken";
            this.TimeTaken.ReadOnly = true;
            this.TimeTaken.Visible = false;
            // 
            // lblPNUList
            // 
            this.lblPNUList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPNUList.Location = new System.Drawing.Point(10, 7);
            this.lblPNUList.Name = "lblPNUList";
            this.lblPNUList.Size = new System.Drawing.Size(159, 23);
            this.lblPNUList.TabIndex = 17;
            this.lblPNUList.Text = "Device Commands";
            this.tt.SetToolTip(this.lblPNUList, "List of selectable Commands (PNUs) for current selected device.");
            // 
            // lblFilter
            // 
            this.lblFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblFilter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFilter.Location = new System.Drawing.Point(10, 513);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.Size = new System.Drawing.Size(35, 17);
            this.lblFilter.TabIndex = 16;
            this.lblFilter.Text = "Filter";
            // 
            // txtListFilter
            // 
            this.txtListFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtListFilter.Location = new System.Drawing.Point(50, 513);
            this.txtListFilter.Name = "txtListFilter";
            this.txtListFilter.Size = new System.Drawing.Size(117, 20);
            this.txtListFilter.TabIndex = 15;
            this.tt.SetToolTip(this.txtListFilter, "Use wild cards * and ? to filter the drop down list\r\ne.g. *amp* or ??123*\r\n* means" +
        " any 1 to many unspecified characters \r\n? means any single unspecified character\r" +
        "\nnot case sensitive");
            this.txtListFilter.TextChanged += new System.EventHandler(this.txtListFilter_TextChanged);
            // 
            // btnAddPNUToTalkList
            // 
            this.btnAddPNUToTalkList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddPNUToTalkList.Enabled = false;
            this.btnAddPNUToTalkList.Location = new System.Drawing.Point(10, 484);
            this.btnAddPNUToTalkList.Name = "btnAddPNUToTalkList";
            this.btnAddPNUToTalkList.Size = new System.Drawing.Size(159, 23);
            this.btnAddPNUToTalkList.TabIndex = 5;
            this.btnAddPNUToTalkList.Text = "Add Row >>";
            this.btnAddPNUToTalkList.UseVisualStyleBackColor = true;
            this.btnAddPNUToTalkList.Click += new System.EventHandler(this.btnAddPNUToTalkList_Click);
            // 
            // tabLoggedData
            // 
            this.tabLoggedData.Controls.Add(this.btnModbusLogToLogTab);
            this.tabLoggedData.Controls.Add(this.btnClearModbusLog);
            this.tabLoggedData.Controls.Add(this.btnUploadLog);
            this.tabLoggedData.Controls.Add(this.btnSaveAsLog);
            this.tabLoggedData.Controls.Add(this.txtModbusLog1);
            this.tabLoggedData.Location = new System.Drawing.Point(4, 4);
            this.tabLoggedData.Name = "tabLoggedData";
            this.tabLoggedData.Padding = new System.Windows.Forms.Padding(3);
            this.tabLoggedData.Size = new System.Drawing.Size(793, 534);
            this.tabLoggedData.TabIndex = 1;
            this.tabLoggedData.Text = "Log";
            this.tabLoggedData.UseVisualStyleBackColor = true;
            // 
            // btnModbusLogToLogTab
            // 
            this.btnModbusLogToLogTab.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnModbusLogToLogTab.Enabled = false;
            this.btnModbusLogToLogTab.Location = new System.Drawing.Point(211, 506);
            this.btnModbusLogToLogTab.Name = "btnModbusLogToLogTab";
            this.btnModbusLogToLogTab.Size = new System.Drawing.Size(64, 23);
            this.btnModbusLogToLogTab.TabIndex = 23;
            this.btnModbusLogToLogTab.Text = "View";
            this.tt.SetToolTip(this.btnModbusLogToLogTab, "Copy the uploaded log into the Log Viewer Tab");
            this.btnModbusLogToLogTab.UseVisualStyleBackColor = true;
            this.btnModbusLogToLogTab.Visible = false;
            this.btnModbusLogToLogTab.Click += new System.EventHandler(this.btnModbusLogToLogTab_Click);
            // 
            // btnClearModbusLog
            // 
            this.btnClearModbusLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClearModbusLog.Location = new System.Drawing.Point(76, 507);
            this.btnClearModbusLog.Name = "btnClearModbusLog";
            this.btnClearModbusLog.Size = new System.Drawing.Size(64, 23);
            this.btnClearModbusLog.TabIndex = 22;
            this.btnClearModbusLog.Text = "Clear";
            this.btnClearModbusLog.UseVisualStyleBackColor = true;
            this.btnClearModbusLog.Click += new System.EventHandler(this.btnClearModbusLog_Click);
            // 
            // btnUploadLog
            // 
            this.btnUploadLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnUploadLog.Location = new System.Drawing.Point(144, 507);
            this.btnUploadLog.Name = "btnUploadLog";
            this.btnUploadLog.Size = new System.Drawing.Size(64, 23);
            this.btnUploadLog.TabIndex = 21;
            this.btnUploadLog.Text = "Upload";
            this.btnUploadLog.UseVisualStyleBackColor = true;
            this.btnUploadLog.Visible = false;
            this.btnUploadLog.Click += new System.EventHandler(this.btnUploadLog_Click);
            // 
            // btnSaveAsLog
            // 
            this.btnSaveAsLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSaveAsLog.Location = new System.Drawing.Point(6, 507);
            this.btnSaveAsLog.Name = "btnSaveAsLog";
            this.btnSaveAsLog.Size = new System.Drawing.Size(64, 23);
            this.btnSaveAsLog.TabIndex = 20;
            this.btnSaveAsLog.Text = "Save as...";
            this.btnSaveAsLog.UseVisualStyleBackColor = true;
            this.btnSaveAsLog.Click += new System.EventHandler(this.btnSaveAsLog_Click);
            // 
            // txtModbusLog1
            // 
            this.txtModbusLog1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtModbusLog1.Location = new System.Drawing.Point(4, 5);
            this.txtModbusLog1.Multiline = true;
            this.txtModbusLog1.Name = "txtModbusLog1";
            this.txtModbusLog1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtModbusLog1.Size = new System.Drawing.Size(783, 497);
            this.txtModbusLog1.TabIndex = 19;
            this.tt.SetToolTip(this.txtModbusLog1, "Click to Expand");
            // 
            // tabGraphedData
            // 
            this.tabGraphedData.Controls.Add(this.grbFitAxis);
            this.tabGraphedData.Controls.Add(this.grbAnchorZoom);
            this.tabGraphedData.Controls.Add(this.lblTimebase);
            this.tabGraphedData.Controls.Add(this.nudScopeTimeBase);
            this.tabGraphedData.Controls.Add(this.zgModbusOscil);
            this.tabGraphedData.Location = new System.Drawing.Point(4, 4);
            this.tabGraphedData.Name = "tabGraphedData";
            this.tabGraphedData.Size = new System.Drawing.Size(793, 534);
            this.tabGraphedData.TabIndex = 2;
            this.tabGraphedData.Text = "Graph/Scope";
            this.tabGraphedData.UseVisualStyleBackColor = true;
            // 
            // grbFitAxis
            // 
            this.grbFitAxis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.grbFitAxis.Controls.Add(this.btnFitGraphY);
            this.grbFitAxis.Controls.Add(this.btnFitGraphX);
            this.grbFitAxis.Location = new System.Drawing.Point(284, 495);
            this.grbFitAxis.Name = "grbFitAxis";
            this.grbFitAxis.Size = new System.Drawing.Size(91, 38);
            this.grbFitAxis.TabIndex = 25;
            this.grbFitAxis.TabStop = false;
            this.grbFitAxis.Text = "Auto Fit Axis";
            // 
            // btnFitGraphY
            // 
            this.btnFitGraphY.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFitGraphY.Location = new System.Drawing.Point(6, 13);
            this.btnFitGraphY.Name = "btnFitGraphY";
            this.btnFitGraphY.Size = new System.Drawing.Size(38, 20);
            this.btnFitGraphY.TabIndex = 22;
            this.btnFitGraphY.Text = "Y";
            this.tt.SetToolTip(this.btnFitGraphY, "Best Fit For Data");
            this.btnFitGraphY.UseVisualStyleBackColor = true;
            this.btnFitGraphY.Click += new System.EventHandler(this.btnFitGraph_Click);
            // 
            // btnFitGraphX
            // 
            this.btnFitGraphX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFitGraphX.Location = new System.Drawing.Point(45, 13);
            this.btnFitGraphX.Name = "btnFitGraphX";
            this.btnFitGraphX.Size = new System.Drawing.Size(38, 20);
            this.btnFitGraphX.TabIndex = 24;
            this.btnFitGraphX.Text = "X";
            this.tt.SetToolTip(this.btnFitGraphX, "Best Fit For Timebase (X) Data");
            this.btnFitGraphX.UseVisualStyleBackColor = true;
            this.btnFitGraphX.Click += new System.EventHandler(this.btnFitGraphX_Click);
            // 
            // grbAnchorZoom
            // 
            this.grbAnchorZoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.grbAnchorZoom.Controls.Add(this.rdbTBEnd);
            this.grbAnchorZoom.Controls.Add(this.rdbTBCentre);
            this.grbAnchorZoom.Controls.Add(this.rdbTBStart);
            this.grbAnchorZoom.Location = new System.Drawing.Point(109, 495);
            this.grbAnchorZoom.Name = "grbAnchorZoom";
            this.grbAnchorZoom.Size = new System.Drawing.Size(168, 38);
            this.grbAnchorZoom.TabIndex = 4;
            this.grbAnchorZoom.TabStop = false;
            this.grbAnchorZoom.Text = "Anchor Timebase";
            // 
            // rdbTBEnd
            // 
            this.rdbTBEnd.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdbTBEnd.Checked = true;
            this.rdbTBEnd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.rdbTBEnd.Location = new System.Drawing.Point(111, 13);
            this.rdbTBEnd.Name = "rdbTBEnd";
            this.rdbTBEnd.Size = new System.Drawing.Size(50, 20);
            this.rdbTBEnd.TabIndex = 2;
            this.rdbTBEnd.TabStop = true;
            this.rdbTBEnd.Text = "End";
            this.rdbTBEnd.UseVisualStyleBackColor = true;
            // 
            // rdbTBCentre
            // 
            this.rdbTBCentre.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdbTBCentre.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.rdbTBCentre.Location = new System.Drawing.Point(61, 13);
            this.rdbTBCentre.Name = "rdbTBCentre";
            this.rdbTBCentre.Size = new System.Drawing.Size(50, 20);
            this.rdbTBCentre.TabIndex = 1;
            this.rdbTBCentre.Text = "Centre";
            this.rdbTBCentre.UseVisualStyleBackColor = true;
            // 
            // rdbTBStart
            // 
            this.rdbTBStart.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdbTBStart.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.rdbTBStart.Location = new System.Drawing.Point(11, 13);
            this.rdbTBStart.Name = "rdbTBStart";
            this.rdbTBStart.Size = new System.Drawing.Size(50, 20);
            this.rdbTBStart.TabIndex = 0;
            this.rdbTBStart.Text = "Start";
            this.rdbTBStart.UseVisualStyleBackColor = true;
            // 
            // lblTimebase
            // 
            this.lblTimebase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTimebase.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTimebase.Location = new System.Drawing.Point(6, 494);
            this.lblTimebase.Name = "lblTimebase";
            this.lblTimebase.Size = new System.Drawing.Size(94, 13);
            this.lblTimebase.TabIndex = 3;
            this.lblTimebase.Text = "Timebase (X) ms";
            // 
            // nudScopeTimeBase
            // 
            this.nudScopeTimeBase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.nudScopeTimeBase.Increment = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.nudScopeTimeBase.Location = new System.Drawing.Point(5, 510);
            this.nudScopeTimeBase.Maximum = new decimal(new int[] {
            600000,
            0,
            0,
            0});
            this.nudScopeTimeBase.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nudScopeTimeBase.Name = "nudScopeTimeBase";
            this.nudScopeTimeBase.Size = new System.Drawing.Size(95, 20);
            this.nudScopeTimeBase.TabIndex = 2;
            this.nudScopeTimeBase.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nudScopeTimeBase.ValueChanged += new System.EventHandler(this.nudScopeTimeBase_ValueChanged);
            // 
            // zgModbusOscil
            // 
            this.zgModbusOscil.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.zgModbusOscil.BackColor = System.Drawing.Color.Gray;
            this.zgModbusOscil.EditButtons = System.Windows.Forms.MouseButtons.Left;
            this.zgModbusOscil.Location = new System.Drawing.Point(2, 3);
            this.zgModbusOscil.Name = "zgModbusOscil";
            this.zgModbusOscil.PanModifierKeys = System.Windows.Forms.Keys.Shift;
            this.zgModbusOscil.ScrollGrace = 0D;
            this.zgModbusOscil.ScrollMaxX = 0D;
            this.zgModbusOscil.ScrollMaxY = 0D;
            this.zgModbusOscil.ScrollMaxY2 = 0D;
            this.zgModbusOscil.ScrollMinX = 0D;
            this.zgModbusOscil.ScrollMinY = 0D;
            this.zgModbusOscil.ScrollMinY2 = 0D;
            this.zgModbusOscil.Size = new System.Drawing.Size(789, 490);
            this.zgModbusOscil.TabIndex = 1;
            // 
            // tabSDFileManager
            // 
            this.tabSDFileManager.Controls.Add(this.btnDir);
            this.tabSDFileManager.Controls.Add(this.btnDirRaw);
            this.tabSDFileManager.Controls.Add(this.btnAbortMBRead);
            this.tabSDFileManager.Controls.Add(this.txtFileToTest);
            this.tabSDFileManager.Controls.Add(this.txtFileSpeed);
            this.tabSDFileManager.Controls.Add(this.prgFileTest);
            this.tabSDFileManager.Controls.Add(this.chkShowFileData);
            this.tabSDFileManager.Controls.Add(this.rtbFileContense);
            this.tabSDFileManager.Controls.Add(this.btnTest);
            this.tabSDFileManager.Location = new System.Drawing.Point(4, 4);
            this.tabSDFileManager.Name = "tabSDFileManager";
            this.tabSDFileManager.Padding = new System.Windows.Forms.Padding(3);
            this.tabSDFileManager.Size = new System.Drawing.Size(793, 534);
            this.tabSDFileManager.TabIndex = 4;
            this.tabSDFileManager.Text = "SD Card";
            this.tabSDFileManager.UseVisualStyleBackColor = true;
            // 
            // btnDir
            // 
            this.btnDir.Location = new System.Drawing.Point(15, 64);
            this.btnDir.Name = "btnDir";
            this.btnDir.Size = new System.Drawing.Size(57, 24);
            this.btnDir.TabIndex = 16;
            this.btnDir.Text = "Dir";
            this.tt.SetToolTip(this.btnDir, "Thiis is currently to exercise the remote FatFS interface for bootload.");
            this.btnDir.UseVisualStyleBackColor = true;
            this.btnDir.Click += new System.EventHandler(this.btnSDFileCommand_Click);
            // 
            // btnDirRaw
            // 
            this.btnDirRaw.Location = new System.Drawing.Point(15, 90);
            this.btnDirRaw.Name = "btnDirRaw";
            this.btnDirRaw.Size = new System.Drawing.Size(57, 24);
            this.btnDirRaw.TabIndex = 16;
            this.btnDirRaw.Text = "Dir Raw";
            this.tt.SetToolTip(this.btnDirRaw, "This is currently to exercise the remote FatFS interface for bootload.");
            this.btnDirRaw.UseVisualStyleBackColor = true;
            this.btnDirRaw.Click += new System.EventHandler(this.btnSDFileCommand_Click);
            // 
            // btnAbortMBRead
            // 
            this.btnAbortMBRead.Enabled = false;
            this.btnAbortMBRead.Location = new System.Drawing.Point(282, 6);
            this.btnAbortMBRead.Name = "btnAbortMBRead";
            this.btnAbortMBRead.Size = new System.Drawing.Size(57, 24);
            this.btnAbortMBRead.TabIndex = 15;
            this.btnAbortMBRead.Text = "Abort";
            this.tt.SetToolTip(this.btnAbortMBRead, "Thiis is currently to exercise the remote FatFS interface for bootload.");
            this.btnAbortMBRead.UseVisualStyleBackColor = true;
            this.btnAbortMBRead.Click += new System.EventHandler(this.btnAbortMBRead_Click);
            // 
            // txtFileToTest
            // 
            this.txtFileToTest.Location = new System.Drawing.Point(15, 6);
            this.txtFileToTest.Name = "txtFileToTest";
            this.txtFileToTest.Size = new System.Drawing.Size(71, 20);
            this.txtFileToTest.TabIndex = 12;
            this.txtFileToTest.Text = "SGY800.CFG";
            // 
            // txtFileSpeed
            // 
            this.txtFileSpeed.Location = new System.Drawing.Point(653, 8);
            this.txtFileSpeed.Name = "txtFileSpeed";
            this.txtFileSpeed.Size = new System.Drawing.Size(108, 20);
            this.txtFileSpeed.TabIndex = 11;
            // 
            // prgFileTest
            // 
            this.prgFileTest.Location = new System.Drawing.Point(399, 6);
            this.prgFileTest.Name = "prgFileTest";
            this.prgFileTest.Size = new System.Drawing.Size(248, 21);
            this.prgFileTest.TabIndex = 10;
            // 
            // chkShowFileData
            // 
            this.chkShowFileData.AutoSize = true;
            this.chkShowFileData.Location = new System.Drawing.Point(344, 8);
            this.chkShowFileData.Name = "chkShowFileData";
            this.chkShowFileData.Size = new System.Drawing.Size(53, 17);
            this.chkShowFileData.TabIndex = 9;
            this.chkShowFileData.Text = "Show";
            this.chkShowFileData.UseVisualStyleBackColor = true;
            // 
            // rtbFileContense
            // 
            this.rtbFileContense.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbFileContense.BackColor = System.Drawing.Color.Black;
            this.rtbFileContense.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbFileContense.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.rtbFileContense.Location = new System.Drawing.Point(93, 36);
            this.rtbFileContense.Name = "rtbFileContense";
            this.rtbFileContense.Size = new System.Drawing.Size(685, 492);
            this.rtbFileContense.TabIndex = 8;
            this.rtbFileContense.Text = "";
            this.rtbFileContense.DoubleClick += new System.EventHandler(this.rtbFileContense_DoubleClick);
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(15, 36);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(57, 24);
            this.btnTest.TabIndex = 6;
            this.btnTest.Text = "Read";
            this.tt.SetToolTip(this.btnTest, "Thiis is currently to exercise the remote FatFS interface for bootload.");
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnSDFileCommand_Click);
            // 
            // grpRepeater
            // 
            this.grpRepeater.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.grpRepeater.Controls.Add(this.btnStopMBCycle);
            this.grpRepeater.Controls.Add(this.btnPauseMBCycle);
            this.grpRepeater.Controls.Add(this.btnStartMBCycle);
            this.grpRepeater.Controls.Add(this.lblLogCount);
            this.grpRepeater.Controls.Add(this.chkLogModbus);
            this.grpRepeater.Controls.Add(this.prgRepeater);
            this.grpRepeater.Controls.Add(this.lblms);
            this.grpRepeater.Controls.Add(this.nudRepeaterTick);
            this.grpRepeater.Location = new System.Drawing.Point(9, 551);
            this.grpRepeater.Name = "grpRepeater";
            this.grpRepeater.Size = new System.Drawing.Size(333, 44);
            this.grpRepeater.TabIndex = 13;
            this.grpRepeater.TabStop = false;
            this.grpRepeater.Text = "Run Cyclic Repeater Loop";
            // 
            // btnStopMBCycle
            // 
            this.btnStopMBCycle.Enabled = false;
            this.btnStopMBCycle.Location = new System.Drawing.Point(274, 13);
            this.btnStopMBCycle.Name = "btnStopMBCycle";
            this.btnStopMBCycle.Size = new System.Drawing.Size(48, 22);
            this.btnStopMBCycle.TabIndex = 21;
            this.btnStopMBCycle.Text = "Stop";
            this.tt.SetToolTip(this.btnStopMBCycle, "Stop Cyclic Loop");
            this.btnStopMBCycle.UseVisualStyleBackColor = true;
            this.btnStopMBCycle.Click += new System.EventHandler(this.btnStopMBCycle_Click);
            // 
            // btnPauseMBCycle
            // 
            this.btnPauseMBCycle.Enabled = false;
            this.btnPauseMBCycle.Location = new System.Drawing.Point(224, 13);
            this.btnPauseMBCycle.Name = "btnPauseMBCycle";
            this.btnPauseMBCycle.Size = new System.Drawing.Size(48, 22);
            this.btnPauseMBCycle.TabIndex = 20;
            this.btnPauseMBCycle.Text = "Pause";
            this.tt.SetToolTip(this.btnPauseMBCycle, "Pause Cyclic Loop");
            this.btnPauseMBCycle.UseVisualStyleBackColor = true;
            this.btnPauseMBCycle.Click += new System.EventHandler(this.btnPauseMBCycle_Click);
            // 
            // btnStartMBCycle
            // 
            this.btnStartMBCycle.Location = new System.Drawing.Point(174, 13);
            this.btnStartMBCycle.Name = "btnStartMBCycle";
            this.btnStartMBCycle.Size = new System.Drawing.Size(48, 22);
            this.btnStartMBCycle.TabIndex = 19;
            this.btnStartMBCycle.Text = "Start";
            this.tt.SetToolTip(this.btnStartMBCycle, "Run Checked Cyclic Row in a Loop");
            this.btnStartMBCycle.UseVisualStyleBackColor = true;
            this.btnStartMBCycle.Click += new System.EventHandler(this.btnStartMBCycle_Click);
            // 
            // lblLogCount
            // 
            this.lblLogCount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLogCount.Location = new System.Drawing.Point(98, 26);
            this.lblLogCount.Name = "lblLogCount";
            this.lblLogCount.Size = new System.Drawing.Size(47, 16);
            this.lblLogCount.TabIndex = 18;
            this.lblLogCount.Text = "0";
            this.tt.SetToolTip(this.lblLogCount, "Number of logs recorded");
            // 
            // chkLogModbus
            // 
            this.chkLogModbus.AutoSize = true;
            this.chkLogModbus.Location = new System.Drawing.Point(97, 10);
            this.chkLogModbus.Name = "chkLogModbus";
            this.chkLogModbus.Size = new System.Drawing.Size(44, 17);
            this.chkLogModbus.TabIndex = 17;
            this.chkLogModbus.Text = "Log";
            this.tt.SetToolTip(this.chkLogModbus, "When checked the result of a command is recorded on the Log Tab");
            this.chkLogModbus.UseVisualStyleBackColor = true;
            // 
            // prgRepeater
            // 
            this.prgRepeater.Location = new System.Drawing.Point(165, 10);
            this.prgRepeater.Name = "prgRepeater";
            this.prgRepeater.Size = new System.Drawing.Size(162, 30);
            this.prgRepeater.TabIndex = 15;
            this.prgRepeater.Visible = false;
            // 
            // lblms
            // 
            this.lblms.AutoSize = true;
            this.lblms.Location = new System.Drawing.Point(70, 20);
            this.lblms.Name = "lblms";
            this.lblms.Size = new System.Drawing.Size(20, 13);
            this.lblms.TabIndex = 14;
            this.lblms.Text = "ms";
            // 
            // nudRepeaterTick
            // 
            this.nudRepeaterTick.Increment = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.nudRepeaterTick.Location = new System.Drawing.Point(10, 16);
            this.nudRepeaterTick.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.nudRepeaterTick.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudRepeaterTick.Name = "nudRepeaterTick";
            this.nudRepeaterTick.Size = new System.Drawing.Size(57, 20);
            this.nudRepeaterTick.TabIndex = 13;
            this.tt.SetToolTip(this.nudRepeaterTick, "Time between each command check into the Repeater Loop");
            this.nudRepeaterTick.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
            this.nudRepeaterTick.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudRepeaterTick.ValueChanged += new System.EventHandler(this.nudRepeaterTick_ValueChanged);
            // 
            // lblParameterSoftwareVersion
            // 
            this.lblParameterSoftwareVersion.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblParameterSoftwareVersion.Location = new System.Drawing.Point(0, 8);
            this.lblParameterSoftwareVersion.Name = "lblParameterSoftwareVersion";
            this.lblParameterSoftwareVersion.Size = new System.Drawing.Size(276, 16);
            this.lblParameterSoftwareVersion.TabIndex = 3;
            this.tt.SetToolTip(this.lblParameterSoftwareVersion, "Testing 1 2 3");
            // 
            // cmnuForDatagrid
            // 
            this.cmnuForDatagrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem,
            this.graphToolStripMenuItem});
            this.cmnuForDatagrid.Name = "cmnuForDatagrid";
            this.cmnuForDatagrid.Size = new System.Drawing.Size(218, 48);
            this.cmnuForDatagrid.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cmnuForDatagrid_ItemClicked);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.copyToolStripMenuItem.Tag = "copy";
            this.copyToolStripMenuItem.Text = "Copy to selected Clipboard";
            // 
            // graphToolStripMenuItem
            // 
            this.graphToolStripMenuItem.Name = "graphToolStripMenuItem";
            this.graphToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.graphToolStripMenuItem.Tag = "graph";
            this.graphToolStripMenuItem.Text = "Graph selected Columns";
            // 
            // cmnuForChart
            // 
            this.cmnuForChart.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showPointInGridToolStripMenuItem,
            this.switchDataSeriesToolStripMenuItem,
            this.zoomOutShowAllToolStripMenuItem,
            this.closeGraphToolStripMenuItem});
            this.cmnuForChart.Name = "cmnuForDatagrid";
            this.cmnuForChart.Size = new System.Drawing.Size(179, 92);
            // 
            // showPointInGridToolStripMenuItem
            // 
            this.showPointInGridToolStripMenuItem.Name = "showPointInGridToolStripMenuItem";
            this.showPointInGridToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.showPointInGridToolStripMenuItem.Tag = "cell";
            this.showPointInGridToolStripMenuItem.Text = "Show Point In Grid";
            this.showPointInGridToolStripMenuItem.Click += new System.EventHandler(this.showPointInGridToolStripMenuItem_Click);
            // 
            // switchDataSeriesToolStripMenuItem
            // 
            this.switchDataSeriesToolStripMenuItem.Name = "switchDataSeriesToolStripMenuItem";
            this.switchDataSeriesToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.switchDataSeriesToolStripMenuItem.Tag = "graph";
            this.switchDataSeriesToolStripMenuItem.Text = "Switch Data Series";
            this.switchDataSeriesToolStripMenuItem.Click += new System.EventHandler(this.switchDataSeriesToolStripMenuItem_Click);
            // 
            // zoomOutShowAllToolStripMenuItem
            // 
            this.zoomOutShowAllToolStripMenuItem.Name = "zoomOutShowAllToolStripMenuItem";
            this.zoomOutShowAllToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.zoomOutShowAllToolStripMenuItem.Text = "Zoom Out Show All";
            this.zoomOutShowAllToolStripMenuItem.Click += new System.EventHandler(this.zoomOutShowAllToolStripMenuItem_Click);
            // 
            // closeGraphToolStripMenuItem
            // 
            this.closeGraphToolStripMenuItem.Name = "closeGraphToolStripMenuItem";
            this.closeGraphToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.closeGraphToolStripMenuItem.Text = "Close Graph";
            this.closeGraphToolStripMenuItem.Click += new System.EventHandler(this.closeGraphToolStripMenuItem_Click);
            // 
            // menuMain
            // 
            this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.menuMain.Location = new System.Drawing.Point(0, 0);
            this.menuMain.Name = "menuMain";
            this.menuMain.Size = new System.Drawing.Size(852, 24);
            this.menuMain.TabIndex = 10;
            this.menuMain.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.logToolStripMenuItem,
            this.smiRecentLogs,
            this.toolStripSeparator1,
            this.smiParameters,
            this.smiRecentParameters,
            this.toolStripSeparator2,
            this.commandTableToolStripMenuItem1,
            this.smiRecentCommandTables});
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(103, 22);
            this.openToolStripMenuItem.Text = "Open";
            // 
            // logToolStripMenuItem
            // 
            this.logToolStripMenuItem.Name = "logToolStripMenuItem";
            this.logToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.logToolStripMenuItem.Text = "Log...";
            this.logToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // smiRecentLogs
            // 
            this.smiRecentLogs.Enabled = false;
            this.smiRecentLogs.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.smiRecentLogs.Name = "smiRecentLogs";
            this.smiRecentLogs.Size = new System.Drawing.Size(170, 22);
            this.smiRecentLogs.Text = "Recent Files";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(167, 6);
            // 
            // smiParameters
            // 
            this.smiParameters.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.smiParameters.Name = "smiParameters";
            this.smiParameters.Size = new System.Drawing.Size(170, 22);
            this.smiParameters.Text = "Parameter...";
            this.smiParameters.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // smiRecentParameters
            // 
            this.smiRecentParameters.Enabled = false;
            this.smiRecentParameters.Name = "smiRecentParameters";
            this.smiRecentParameters.Size = new System.Drawing.Size(170, 22);
            this.smiRecentParameters.Text = "Recent Files";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(167, 6);
            // 
            // commandTableToolStripMenuItem1
            // 
            this.commandTableToolStripMenuItem1.Name = "commandTableToolStripMenuItem1";
            this.commandTableToolStripMenuItem1.Size = new System.Drawing.Size(170, 22);
            this.commandTableToolStripMenuItem1.Text = "Command Table...";
            this.commandTableToolStripMenuItem1.Visible = false;
            this.commandTableToolStripMenuItem1.Click += new System.EventHandler(this.commandTableToolStripMenuItem1_Click);
            // 
            // smiRecentCommandTables
            // 
            this.smiRecentCommandTables.Name = "smiRecentCommandTables";
            this.smiRecentCommandTables.Size = new System.Drawing.Size(170, 22);
            this.smiRecentCommandTables.Text = "Recent Files";
            this.smiRecentCommandTables.Visible = false;
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.parameterToolStripMenuItem,
            this.commandTableToolStripMenuItem});
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(103, 22);
            this.saveToolStripMenuItem.Text = "Save";
            this.saveToolStripMenuItem.Visible = false;
            // 
            // parameterToolStripMenuItem
            // 
            this.parameterToolStripMenuItem.Name = "parameterToolStripMenuItem";
            this.parameterToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.parameterToolStripMenuItem.Text = "Parameter...";
            this.parameterToolStripMenuItem.Visible = false;
            this.parameterToolStripMenuItem.Click += new System.EventHandler(this.parameterToolStripMenuItem_Click);
            // 
            // commandTableToolStripMenuItem
            // 
            this.commandTableToolStripMenuItem.Name = "commandTableToolStripMenuItem";
            this.commandTableToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.commandTableToolStripMenuItem.Text = "Command Table...";
            this.commandTableToolStripMenuItem.Visible = false;
            this.commandTableToolStripMenuItem.Click += new System.EventHandler(this.commandTableToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(103, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(52, 20);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // tmrConnectionSpinner
            // 
            this.tmrConnectionSpinner.Interval = 900;
            this.tmrConnectionSpinner.Tick += new System.EventHandler(this.tmrConnectionSpinner_Tick);
            // 
            // tmrRepeaterTick
            // 
            this.tmrRepeaterTick.Tick += new System.EventHandler(this.tmrRepeaterTick_Tick);
            // 
            // pgbPDFCreation
            // 
            this.pgbPDFCreation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pgbPDFCreation.Heading = "";
            this.pgbPDFCreation.Location = new System.Drawing.Point(0, 591);
            this.pgbPDFCreation.Name = "pgbPDFCreation";
            this.pgbPDFCreation.Size = new System.Drawing.Size(403, 23);
            this.pgbPDFCreation.TabIndex = 10;
            this.pgbPDFCreation.Visible = false;
            // 
            // ValueEditor
            // 
            this.ValueEditor.Location = new System.Drawing.Point(11, 7);
            this.ValueEditor.Name = "ValueEditor";
            this.ValueEditor.NewValue = null;
            this.ValueEditor.Size = new System.Drawing.Size(409, 105);
            this.ValueEditor.TabIndex = 2;
            this.ValueEditor.Visible = false;
            this.ValueEditor.EditCommitted += new System.EventHandler(this.ValueEditor_EditCommitted);
            // 
            // pgbLogPDFCreate
            // 
            this.pgbLogPDFCreate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pgbLogPDFCreate.Heading = "";
            this.pgbLogPDFCreate.Location = new System.Drawing.Point(8, 567);
            this.pgbLogPDFCreate.Name = "pgbLogPDFCreate";
            this.pgbLogPDFCreate.Size = new System.Drawing.Size(635, 23);
            this.pgbLogPDFCreate.TabIndex = 15;
            this.pgbLogPDFCreate.Visible = false;
            // 
            // frmMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(852, 647);
            this.Controls.Add(this.menuMain);
            this.Controls.Add(this.tabControl1);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuMain;
            this.Name = "frmMain";
            this.Text = "???";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.frmMain_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.frmMain_DragEnter);
            this.tabControl1.ResumeLayout(false);
            this.tabParams.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel1.PerformLayout();
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvParams)).EndInit();
            this.tbcParams.ResumeLayout(false);
            this.tabParamDetail.ResumeLayout(false);
            this.tabParamDetail.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvParamDetail)).EndInit();
            this.tabParamFilters.ResumeLayout(false);
            this.tabParamFilters.PerformLayout();
            this.grpPermissions.ResumeLayout(false);
            this.grpGroup.ResumeLayout(false);
            this.tabLog.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartMain)).EndInit();
            this.grpEventTypeFilter.ResumeLayout(false);
            this.grpLogMax.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxEvent)).EndInit();
            this.grpLogMin.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudMinEvent)).EndInit();
            this.grpColumnSelection.ResumeLayout(false);
            this.grpAdvanced.ResumeLayout(false);
            this.tabReleaseBuilder.ResumeLayout(false);
            this.tabModbus.ResumeLayout(false);
            this.tbMobusOutput.ResumeLayout(false);
            this.tabSetup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudTimeout)).EndInit();
            this.tabModbusComms.ResumeLayout(false);
            this.tabRTU.ResumeLayout(false);
            this.tabTCP.ResumeLayout(false);
            this.tabTCP.PerformLayout();
            this.grpModbusDevice.ResumeLayout(false);
            this.grpModbusDevice.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSlaveAddress)).EndInit();
            this.grpDebugModbus.ResumeLayout(false);
            this.grpDebugModbus.PerformLayout();
            this.tabSelection.ResumeLayout(false);
            this.tabSelection.PerformLayout();
            this.grpExecute.ResumeLayout(false);
            this.grpRowFunction.ResumeLayout(false);
            this.grpRowFunction.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMobusTalk)).EndInit();
            this.tabLoggedData.ResumeLayout(false);
            this.tabLoggedData.PerformLayout();
            this.tabGraphedData.ResumeLayout(false);
            this.grbFitAxis.ResumeLayout(false);
            this.grbAnchorZoom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudScopeTimeBase)).EndInit();
            this.tabSDFileManager.ResumeLayout(false);
            this.tabSDFileManager.PerformLayout();
            this.grpRepeater.ResumeLayout(false);
            this.grpRepeater.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRepeaterTick)).EndInit();
            this.cmnuForDatagrid.ResumeLayout(false);
            this.cmnuForChart.ResumeLayout(false);
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
