/*
 * Main window of the application, with tabs for logs, parameters, a release builder and Modbus
 * communications. The static constructor installs a PDF font resolver once. The instance
 * constructor then runs designer setup, builds three recent-file menus, derives a per-user
 * registry key, loads lookups and sets the title from the assembly version. After that it shows
 * the optional splash image and icon, and in a guarded block restores the stored serial and TCP
 * settings. Dropped files and recent-log or recent-parameter menu clicks both pass file paths as a
 * string array to OpenSelectedFile. The many fields hold state that the form's event handlers
 * share.
 */
namespace StarterView
{
    #region NameSpaces

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Diagnostics.Eventing.Reader;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    using VelvaVia;



    using IPAddressControlLib;

    #endregion

    public partial class frmMain : Form
    {
        #region Constants

        /// <summary>
        /// Column names are kept as constants so that every place that builds or reads a grid
        /// column uses the same spelling; a typo in a literal would break the lookup at run time,
        /// not at compile time.
        /// </summary>
        private const string COL_MODBUS = "Modbus";

        private const string COL_NAME = "Name";

        private const string COL_TYPE = "Type";

        private const string COL_VAL = "Value";

        private const string COL_VAL2 = "Value_in_compare_file";

        private const string COL_DEFAULT = "Default";

        private const string COL_BYTES = "ByteCount";

        private const string COL_HIDE_1 = "EncodedValueLine";

        private const string COL_HIDE_2 = "EncodedDefaultLine";

        private const string COL_HIDE_3 = "Hidden";

        private const string COL_PDETAILS = "ParamDetails";

        private const string PARAM_DET_COL_ITEM = "Item";

        private const string PARAM_DET_COL_DESCRIPTION = "Description";

        /// <summary>
        /// Fixed row positions in the parameter detail grid, addressed by index rather than by
        /// name, so inserting or reordering detail rows means renumbering these five values.
        /// </summary>
        private const int PARAM_DET_ROW_NOTE = 8;

        private const int PARAM_DET_ROW_SCALE = 9;

        private const int PARAM_DET_ROW_PLACES = 10;

        private const int PARAM_DET_ROW_TYPE = 11;

        private const int PARAM_DET_ROW_UNITS = 12;

        /// <summary>
        /// Parameter numbers used as fixed register addresses; the AGY and SGY prefixes keep the
        /// two device families' numbering apart.
        /// </summary>
        private const int AGY_PNU_HEADING = 12;

        private const int AGY_PNU_SERIAL = 7;

        private const int SGY_PNU_FIRMWARE200VER = 13184;

        private const int SGY_PNU_SERIAL = 12800;

        private const int SGY_PNU_DEVICE_ID = 354;

        private const int SGY_PNU_DEVICE_SUBID0 = 355;

        private const int SGY_PNU_DEVICE_SUBID1 = 356;

        /// <summary>
        /// The sixteen indices 0 to 15 follow the same sequence as the column fields declared from
        /// colPNU through TimeTaken, so any change to that column order must be matched here.
        /// </summary>
        private const int MODBUS_COL_PNU = 0;

        private const int MODBUS_COL_NAME = 1;

        private const int MODBUS_COL_HEX_VALUE = 2;

        private const int MODBUS_COL_DECODE_VALUE = 3;

        private const int MODBUS_COL_READ_CHK = 4;

        private const int MODBUS_COL_WRITE_CHK = 5;

        private const int MODBUS_COL_ACTION_BTN = 6;

        private const int MODBUS_COL_ACTIVE_CHK = 7;

        private const int MODBUS_COL_GRAPH_CHK = 8;

        private const int MODBUS_COL_TEST_CHK = 9;

        private const int MODBUS_COL_MIN_VALUE = 10;

        private const int MODBUS_COL_MAX_VALUE = 11;

        private const int MODBUS_COL_RESULT_REPORT = 12;

        private const int MODBUS_COL_TIME_TO_CHK = 13;

        private const int MODBUS_COL_TIME_TO_TIME_OUT = 14;

        private const int MODBUS_COL_TIME_TO_TIME_TAKEN = 15;

        private const string cnstDelayms = "Delay ms";

        private const string cnstUserPrompt = "User Prompt";

        private const string cnstWaitOn = "Wait 'till On";

        private const string cnstWaitOff = "Wait 'till Off";

        #endregion
        #region Fields

        /// <summary>
        /// Grid sizing state for the log view; the counts start at 20 rows and 4 columns.
        /// </summary>
        private int LogVersion = 0;

        private int LogRowsVisible = 20;

        private int LogColumnsVisible = 4;

        /// <summary>
        /// Starts as the current-user hive root only; the constructor appends the full application
        /// name and a working suffix to form this instance's settings key.
        /// </summary>
        private string regKey = "HKEY_CURRENT_USER\\";

        /// <summary>
        /// Static, so the version and application name are shared by every frmMain instance and are
        /// overwritten each time a new instance is constructed.
        /// </summary>
        private static string thisVersion = "";

        private static string thisApplicationName = "";

        private int startUpHeight = 0;

        /// <summary>
        /// Stay null until a parameter file or log has been loaded, so code reading them must
        /// handle the unloaded state.
        /// </summary>
        private List<ParameterItem> ParameterItems = null;

        private List<LogItem> PreFilteredLogItems = null;

        private List<LogItem> GridLogItems = null;

        // These dates are Min/Max values over all parts of a log, the first date is never going to be this low (hopefully!).

        private DateTime minDateTime = DateTime.MinValue;
        private DateTime maxDateTime = DateTime.MaxValue;

        /// <summary>
        /// Cells that were selected before a right-click, held so the earlier selection can be
        /// inspected or restored after the context menu.
        /// </summary>
        private List<DataGridViewCell> selectionBeforeRightClick = new List<DataGridViewCell>();

        private static string FormHeader;

        /// <summary>
        /// Both start at -1, meaning no cell has been entered yet.
        /// </summary>
        private int lastCellEnteredColIndex = -1;

        private int lastCellEnteredRowIndex = -1;

        private bool stopEventSelector = true;

        /// <summary>
        /// True from field initialisation until the constructor has set the first column-selection
        /// method, then false for the rest of the form's life.
        /// </summary>
        private bool loading = true;

        private string param_top_line = "";

        private DeviceType ParamsDevice = DeviceType.DeviceNone;

        private DeviceType LogDevice = DeviceType.DeviceNone;

        private DeviceType ModbusConnectDevice = DeviceType.DeviceNone;

        private bool leftButtonDown = false;

        /// <summary>
        /// One manager per kind of recent file, each stored under its own name so the three menus
        /// keep separate histories.
        /// </summary>
        private MRUManager mruLogs;

        private MRUManager mruParameters;

        private MRUManager mruCommandTables;

        private modbus mbclient;

        private bool yZoomed = false;

        private bool blockFileDrop = false;

        /// <summary>
        /// Built from the executable's folder, so it follows wherever the application is installed
        /// and always ends with a separator, ready for a file name to be appended.
        /// </summary>
        private readonly string docsFolder = Application.StartupPath + "\\docs\\";

        /// <summary>
        /// Set to -1 so that the first detail request never matches a stored row, width or height.
        /// </summary>
        private int lastDetailedRow = -1;

        private int lastDetailedWidth = -1;

        private int lastDetailedHeight = -1;

        /// <summary>
        /// A translator and an information source for each of three device families; they stay null
        /// until loaded.
        /// </summary>
        private Languages AGYTranslater = null;

        private ParameterInformation AGYInfoCentre = null;

        private Languages SGYTranslater = null;

        private ParameterInformation SGYInfoCentre = null;

        private Languages SGPTranslater = null;

        private ParameterInformation SGPInfoCentre = null;

        private bool LogBound = false;

        private List<string> mYDataNames = new List<string>(new string[] { "Current_Irms__A", "" });

        private List<LogColumn> LogList = null;

        private Dictionary<string, LogColumn> LogDict = null;

        private int selectedSeries = 0;

        private int dataPosition = 0;

        private MaskGroup maskGroup = MaskGroup.MG__None;

        private long currentGraphDT = long.MinValue;

        private int currentSearchPos = 0;

        private int currentSearchCount = 0;

        private int mouseBeforeContextShownX = 0;

        private int mouseBeforeContextShownY = 0;

        private bool CompareMode = false;

        private bool CurrentParameterReadWrite = false;

        private Dictionary<string, ParamDetailRow> CurrentParamDetails = null;

        private string paramFilePath = "";

        private string GroupFilter = "All";

        private string PermisionFilter = "READ/WRITE";

        private bool blockCellEnter = true;

        private string FirstParameterFile = "";

        private string SecondParameterFile = "";

        private string LogFilePath = "";

        private string PDFFileName = "";

        /// <summary>
        /// A fixed path rather than the system temporary folder.
        /// </summary>
        private string TempFolder = @"C://Temp";

        private long EventNumber = 0;

        private int TripCount = 0;

        /// <summary>
        /// Maps each log event name to whether that event type is currently shown.
        /// </summary>
        private Dictionary<string, bool> logEventsShowing = new Dictionary<string, bool>();

        private int currentHightligtedRowIdx = -1;

        private Color restoreColour = Color.White;

        private DateTime lastMin = DateTime.MinValue;

        private DateTime lastMax = DateTime.MaxValue;

        private DataGridViewCellEventArgs last_e = null;

        private MigraDoc.DocumentObjectModel.Document ConstructedDocument = null;

        private int mouseX;

        private int mouseY;

        private string connected_serial = "";

        private bool ModLogRunning = false;

        private DeviceType connectedParamsDevice;

        private List<string> PNUChooser;

        private DataGridViewRow mbus_selected_row;

        private int row_item = 0;

        private string logLine = "";

        private bool LoggerPaused = false;

        private Random rnd = new Random();

        private ZedGraph.GraphPane myPane = null;

        /// <summary>
        /// Keyed by series name. A ZedGraph RollingPointPairList has a fixed capacity and
        /// overwrites its oldest points, so a long-running capture keeps a bounded history per
        /// series.
        /// </summary>
        private Dictionary<string, ZedGraph.RollingPointPairList> curve_data = new Dictionary<string, ZedGraph.RollingPointPairList>();

        /// <summary>
        /// Keyed by series name, each entry pairs an x position with a text label, so state changes
        /// can be shown as text rather than as a numeric curve.
        /// </summary>
        private Dictionary<string, List<Tuple<double, string>>> state_data = new Dictionary<string, List<Tuple<double, string>>>();

        private double start_tick;

        private int row_count;

        private bool OscilloscopeSimulation = false;

        private double lastXMin;

        private double lastXMax;

        private Dictionary<string, DataGridViewCell> GraphXData;

        private bool skipAxisChangeEvent = false;

        private bool AbortRun = false;

        private bool skip_tick = false;

        private bool UploadLogAborted = false;

        private bool UploadingLog = false;

        /// <summary>
        /// timer starts null and is only valid once assigned; ticker has no initialiser either.
        /// </summary>
        private Stopwatch timer = null;

        private Stopwatch ticker;

        #region Constants for events

        private const short AGY_PNU_WINDOW_VIEW = 157;

        private const short AGY_PNU_WINDOW_CODE = 158;

        private const short AGY_PNU_WINDOW_DATA = 176;

        private const short AGY_PNU_WINDOW_SIZE_ALL = 24;

        private const short AGY_PNU_WINDOW_SIZE_REPORT = 10;

        private const short AGY_WINDOW_VIEW_LOG = 1;

        private const short AGY_WINDOW_CODE_NONE = 0;

        private const short AGY_WINDOW_CODE_REPORT = 1;

        // *  2 - Rewind  the event index to the begining of the log
        //
        private const short AGY_WINDOW_CODE_REWIND = 2;

        // *  3 - Unwind the event index to the end of the log
        // 
        private const short AGY_WINDOW_CODE_UNWIND = 3;

        private const short AGY_WINDOW_CODE_SEEK_ABS = 4;

        private const short AGY_WINDOW_CODE_SEEK_REL = 5;

        // *  6 - goes forward one upwards in a log
        private const short AGY_WINDOW_CODE_NEXT = 6;

        // *  16 (x0010) - read events in sequence... forward
        //
        private const short AGY_WINDOW_CODE_AUTO_INC = 16;

        /// <summary>
        /// Positions within a report window: the first-record items 0 to 4 hold an index as a high
        /// and low pair and a date-time as high, mid and low parts, and the last-record items 5 to
        /// 9 repeat that layout.
        /// </summary>
        private const short AGY_REPORT_ITEM_FIRST_RECORD_IDEX_HI = 0;

        private const short AGY_REPORT_ITEM_FIRST_RECORD_IDEX_LO = 1;

        private const short AGY_REPORT_ITEM_FIRST_RECORD_DT_HI = 2;

        private const short AGY_REPORT_ITEM_FIRST_RECORD_DT_MID = 3;

        private const short AGY_REPORT_ITEM_FIRST_RECORD_DT_LO = 4;

        private const short AGY_REPORT_ITEM_LOG_1 = 5;

        private const short AGY_REPORT_ITEM_LOG_EVENT_TYPE = 5;

        private const short AGY_REPORT_ITEMS = 22;

        private const short AGY_REPORT_ITEM_LAST_RECORD_IDEX_HI = 5;

        private const short AGY_REPORT_ITEM_LAST_RECORD_IDEX_LO = 6;

        private const short AGY_REPORT_ITEM_LAST_RECORD_DT_HI = 7;

        private const short AGY_REPORT_ITEM_LAST_RECORD_DT_MID = 8;

        private const short AGY_REPORT_ITEM_LAST_RECORD_DT_LO = 9;

        private const short AGY_EVENTS_MAX_THAT_CAN_BE_RETURNED = 1600;

        #endregion

        #endregion

        #region Controls

        private IContainer components = null;

        private TabControl tabControl1;

        private TabPage tabLog;

        private RichTextBox rtbRaw;

        private GroupBox grpColumnSelection;

        private GroupBox grpEventTypeFilter;

        private CheckedListBox clbEventSelecter;

        private Panel pnlSplash;

        private GroupBox grpAdvanced;

        private RadioButton rdStandard;

        private RadioButton rdAdvanced;

        private ListBox lstColSelectMethod;

        private gfoidl.Windows.Forms.gfDataGridView dgvLog;

        private Button btnSave;

        private Button btnSet;

        private Button btnClear;

        private ToolTip tt;

        private ContextMenuStrip cmnuForDatagrid;

        private ToolStripMenuItem copyToolStripMenuItem;

        private ToolStripMenuItem graphToolStripMenuItem;

        private System.Windows.Forms.DataVisualization.Charting.Chart chartMain;

        private SplitContainer splitContainer1;

        private ContextMenuStrip cmnuForChart;

        private ToolStripMenuItem showPointInGridToolStripMenuItem;

        private ToolStripMenuItem switchDataSeriesToolStripMenuItem;

        private ToolStripMenuItem zoomOutShowAllToolStripMenuItem;

        private TabPage tabParams;

        private DataGridView dgvParams;

        private ToolStripMenuItem closeGraphToolStripMenuItem;

        private Label lblFails;

        private SplitContainer splitContainer2;

        private SplitContainer splitContainer3;

        private TabControl tbcParams;

        private TabPage tabParamDetail;

        private TabPage tabParamFilters;

        private MenuStrip menuMain;

        private ToolStripMenuItem fileToolStripMenuItem;

        private ToolStripMenuItem openToolStripMenuItem;

        private ToolStripMenuItem exitToolStripMenuItem;

        private TabPage tabReleaseBuilder;

        private VelvaVia.cntMain cntMain1;

        private TextBox txtParamSearch;

        private Button btnSearchDown;

        private Button btnSearchUp;

        private Label lblSearch;

        private DataGridView dgvParamDetail;

        private Label lblLoading;

        private ListBox lstLanguagePicker;

        private GroupBox grpGroup;

        private RadioButton rdoDevice;

        private RadioButton rdoLog;

        private RadioButton rdoMonitor;

        private RadioButton rdoIO;

        private RadioButton rdoAdvanced;

        private RadioButton rdoAuto;

        private RadioButton rdoGroupAll;

        private ToolStripMenuItem saveToolStripMenuItem;

        private GroupBox grpPermissions;

        private RadioButton rdoPermissionAll;

        private RadioButton rdoReadOnly;

        private RadioButton rdoReadWrite;

        private RadioButton rdoGroupOther;

        private CheckBox chkDifferentToDefault;

        private CheckBox chkShowUnmatchedValues;

        private Button btnParamEmail;

        private Button btnParamsPrint;

        private Button btnParamPDF;

        private System.Drawing.Printing.PrintDocument printDocument1;

        private Button btnPrintPreview;

        private BrideVel pgbPDFCreation;

        private BrideVel pgbLogPDFCreate;

        private Button btnLogPreview;

        private Button btnLogEmail;

        private Button btnLogPrint;

        private Button btnLogSavePDF;

        private Label lblParameterSoftwareVersion;

        private ToolStripMenuItem logToolStripMenuItem;

        private ToolStripMenuItem smiParameters;

        private cntValueEditor ValueEditor;

        private TabPage tabModbus;

        private Label lblTimeout;

        private Label lblStopBits;

        private ComboBox cmbStopBits;

        private Label lbBaud;

        private ComboBox cmbBaud;

        private Label lblDataBits;

        private ComboBox cmbDataBits;

        private Label lblParity;

        private ComboBox cmbParity;

        private Label lblComPort;

        private ComboBox cmbComPorts;

        private GroupBox grpDebugModbus;

        private RichTextBox rtbMobus;

        private Button btnClearModbusMonitorText;

        private CheckBox chkModbusSifferOn;

        private GroupBox grpModbusDevice;

        private TextBox txtConnectionResult;

        private Button btnConnect;

        private NumericUpDown nudSlaveAddress;

        private Label lblModbusSlaveAddress;

        private NumericUpDown nudTimeout;

        private Button btnRefreshPorts;

        private Timer tmrConnectionSpinner;

        private CheckBox chkSeeObscure;

        private ToolStripMenuItem smiRecentLogs;

        private ToolStripSeparator toolStripSeparator1;

        private ToolStripMenuItem smiRecentParameters;

        private Button btnSetEVS;

        private Button btnClearEVS;

        private TreeView trvColumnSelector;

        private DateTimePicker dTPLast;

        private GroupBox grpLogMax;

        private GroupBox grpLogMin;

        private DateTimePicker dTPFirst;

        private NumericUpDown nudMaxEvent;

        private NumericUpDown nudMinEvent;

        private Button btnLogSetMaxMinWindow;

        private Button btnLogSetMaxMinReset;

        private Button btnAnalyseLog1;

        private Button btnAnalyseDate;

        private DataGridView dgvMobusTalk;

        private Button btnAddPNUToTalkList;

        private Button btnRemovePNUFromList;

        private Timer tmrRepeaterTick;

        private GroupBox grpRepeater;

        private ProgressBar prgRepeater;

        private Label lblms;

        private NumericUpDown nudRepeaterTick;

        private TextBox txtListFilter;

        private Label lblPNUList;

        private Label lblFilter;

        private TextBox txtModbusLog1;

        private Label lblLogCount;

        private CheckBox chkLogModbus;

        private TabControl tbMobusOutput;

        private TabPage tabSelection;

        private TabPage tabLoggedData;

        private TabPage tabGraphedData;

        private Button btnSaveAsLog;

        private ZedGraph.ZedGraphControl zgModbusOscil;

        private TabPage tabSetup;

        private Label lblTimebase;

        private NumericUpDown nudScopeTimeBase;

        private GroupBox grbAnchorZoom;

        private RadioButton rdbTBEnd;

        private RadioButton rdbTBCentre;

        private RadioButton rdbTBStart;

        private ListBox lstPNUsToChoose;

        private Button btnStopMBCycle;

        private Button btnPauseMBCycle;

        private Button btnStartMBCycle;

        private Button btnFitGraphY;

        private Button btnFitGraphX;

        private GroupBox grbFitAxis;

        private Button btnUploadLog;

        private Button btnClearModbusLog;

        private Button btnModbusLogToLogTab;

        private Button btnModbusTriggerGets;

        private Button btnModbusTriggerSets;

        private Button btnModbusTriggerAll;

        private Button btnItemDown;

        private Button btnItemUp;

        private GroupBox grpExecute;

        private GroupBox grpRowFunction;

        private Button btnDuplicateRow;

        private Button btnModbusAbort;

        private ToolStripMenuItem parameterToolStripMenuItem;

        private ToolStripMenuItem commandTableToolStripMenuItem;

        private ToolStripSeparator toolStripSeparator2;

        private ToolStripMenuItem commandTableToolStripMenuItem1;

        private ToolStripMenuItem smiRecentCommandTables;

        private Label lblCommandTableName;

        private DataGridViewTextBoxColumn colPNU;

        private DataGridViewTextBoxColumn colName;

        private DataGridViewTextBoxColumn colHexValue;

        private DataGridViewTextBoxColumn colDecoded;

        private DataGridViewCheckBoxColumn colChkRead;

        private DataGridViewCheckBoxColumn colWrite;

        private DataGridViewButtonColumn colAction;

        private DataGridViewCheckBoxColumn Repeat;

        private DataGridViewCheckBoxColumn colGraph;

        private DataGridViewCheckBoxColumn Test;

        private DataGridViewTextBoxColumn Minimum;

        private DataGridViewTextBoxColumn Maximum;

        private DataGridViewTextBoxColumn Result;

        private DataGridViewCheckBoxColumn TimeTo;

        private DataGridViewTextBoxColumn TimeOut;

        private DataGridViewTextBoxColumn TimeTaken;

        private CheckBox chkTestMode;

        private Label lblLogCellCount;

        private TextBox txtTCPPort;

        private Label lblTCPPort;

        private Label lblIPAddress;

        private TabControl tabModbusComms;

        private TabPage tabRTU;

        private TabPage tabTCP;

        private IPAddressControl txtIPAddress;

        private ToolStripMenuItem aboutToolStripMenuItem;

        private TabPage tabSDFileManager;

        private Button btnTest;

        private RichTextBox rtbFileContense;

        private TextBox txtFileSpeed;

        private ProgressBar prgFileTest;

        private CheckBox chkShowFileData;

        private TextBox txtFileToTest;

        private Button btnAbortMBRead;

        private Button btnDir;

        private Button btnDirRaw;

        #endregion

        #region Constructor
        /// <summary>
        /// Runs once, before the first frmMain is created, so every PDF that any instance later
        /// builds uses the failsafe resolver without each instance setting it again.
        /// </summary>
        static frmMain()
        {
            // PDFsharp needs a font resolver off Windows
            PdfSharp.Fonts.GlobalFontSettings.FontResolver = new PdfSharp.Snippets.Font.FailsafeFontResolver();
        }

        public frmMain()
        {
            InitializeComponent();
            // Single suffix that keys the three recent-file stores and the registry key, so every
            // saved setting for this build sits under one name.
            string strWorking = "Stellar";
            cntMain1.Company = CompanyType.CompanyTypeStellar;
            ToAmerican();

            // The Modbus tab is taken out of the tab control at start-up.
            tabControl1.TabPages.Remove(tabModbus);
            // The pickers show the user's regional short date followed by a 24-hour time with
            // seconds, so the date order follows local settings while the time format stays fixed.
            dTPFirst.CustomFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " HH:mm:ss";
            dTPLast.CustomFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " HH:mm:ss";
            // Clicks on recent logs and recent parameter files share one handler that reopens the
            // file; command tables use a separate handler that loads a command table instead.
            mruLogs = new MRUManager(smiRecentLogs, "SVLogs" + strWorking, myOwnRecentFileGotClicked_handler, myOwn_recentFilesGotCleared_handler);
            mruParameters = new MRUManager(smiRecentParameters, "SVParameters" + strWorking, myOwnRecentFileGotClicked_handler, myOwn_recentFilesGotCleared_handler);
            mruCommandTables = new MRUManager(smiRecentCommandTables, "SVCommands" + strWorking, myOwnRecentCommandFileGotClicked_handler, myOwn_recentFilesGotCleared_handler);

            // CodeBase is a file URI, but GetFileNameWithoutExtension only takes the last path
            // segment, so the result is the bare executable name.
            thisApplicationName = System.IO.Path.GetFileNameWithoutExtension(System.Reflection.Assembly.GetEntryAssembly().CodeBase);
            // The full name is used here, before it is cut at the first underscore, so the
            // registry key keeps any underscore suffix that the title drops.
            regKey = regKey + thisApplicationName + strWorking;

            LoadAllLookups();

            // Keeps only the text before the first underscore for display; for example
            // "Viewer_Dev" becomes "Viewer", and a name with no underscore is unchanged.
            thisApplicationName = thisApplicationName.Split('_')[0];
            thisVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

            string[] bits = thisVersion.Split('.');
            if (int.Parse(bits[3]) < 500)
                FormHeader = thisApplicationName;
            else FormHeader = thisApplicationName + " Version " + bits[0] + "." + bits[1] + "." + bits[2] + ".0 Beta " + (int.Parse(bits[3]) % 500).ToString();

            FileVersionInfo assemblyInfo = FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetEntryAssembly().Location);

            // Use a custom splash screen
            string SplashImage = Application.StartupPath + "\\splash.jpg";
            // Both images are optional; when the file is absent the splash panel and the icon keep
            // their designer settings.
            if (File.Exists(SplashImage))
                pnlSplash.BackgroundImage = Image.FromFile(SplashImage);

            // Setup a company icon
            string CompIcon = Application.StartupPath + "\\icon.ico";
            if (File.Exists(CompIcon))
            {
                // The bitmap is turned into an icon through a Windows icon handle, and the bitmap
                // is disposed once the form's icon has been set from that handle.
                Bitmap MyIcon = new Bitmap(CompIcon);
                Icon newIcon = System.Drawing.Icon.FromHandle(MyIcon.GetHicon());
                this.Icon = newIcon;
                MyIcon.Dispose();
            }
            this.Text = FormHeader;
            lstColSelectMethod.SelectedIndex = 0;
            // Cleared only after the first column-selection method has been chosen, so that the
            // initial selection still counts as start-up.
            loading = false;

            // Captured after designer setup so that cntMain1_SizeChanged can force the form back
            // to this height whenever the hosted control resizes it.
            startUpHeight = this.Height;

            // Any failure while the comms settings are restored shows one message box and ends the
            // block early; the form still opens and the remaining settings keep their designer
            // values.
            try
            {
                mbclient = new modbus(rtbMobus);

                RefreshCommPortList();

                // The defaults are designer item positions 4, 1, 2 and 1, so each combo list must
                // have at least that many items or the outer catch fires.
                cmbBaud.Text = (string)GetRegistry(cmbBaud.Name, cmbBaud.Items[4]);
                cmbDataBits.Text = (string)GetRegistry(cmbDataBits.Name, cmbDataBits.Items[1]);
                cmbParity.Text = (string)GetRegistry(cmbParity.Name, cmbParity.Items[2]);
                cmbStopBits.Text = (string)GetRegistry(cmbStopBits.Name, cmbStopBits.Items[1]);

                // The stored value is parsed as text; when it is unreadable the address becomes 1.
                // A number outside the control's range makes setting Value throw, and the catch
                // then falls back to Minimum.
                string value = (string)GetRegistry(nudSlaveAddress.Name, nudSlaveAddress.Minimum.ToString());
                decimal val = 1;
                if (!decimal.TryParse(value, out val))
                    val = 1;
                try
                {
                    nudSlaveAddress.Value = val;
                }
                catch
                {
                    nudSlaveAddress.Value = nudSlaveAddress.Minimum;
                }

                // When nothing is stored the default is Minimum, but unreadable text falls to
                // Maximum; a stored value outside the range is caught and becomes Minimum.
                value = (string)GetRegistry(nudTimeout.Name, nudTimeout.Minimum.ToString());
                if (!decimal.TryParse(value, out val))
                    val = nudTimeout.Maximum;
                try
                {
                    nudTimeout.Value = val;
                }
                catch
                {
                    nudTimeout.Value = nudTimeout.Minimum;
                }

                // The returned object is converted rather than cast, so both a stored string and
                // the bool default become a bool.
                chkModbusSifferOn.Checked = Convert.ToBoolean(GetRegistry(chkModbusSifferOn.Name, chkModbusSifferOn.Checked));
                txtIPAddress.Text = (string)GetRegistry(txtIPAddress.Name, "192.168.1.2");

                // Restores whether the serial or the TCP sub-tab was last in use, stored as its
                // index.
                tabModbusComms.SelectTab(Convert.ToInt32(GetRegistry(tabModbusComms.Name, "0")));
                // On the first sub-tab (index 0) the Connect button sits 60 pixels down; on any
                // other tab it lines up with the slave-address label.
                btnConnect.Top = tabModbusComms.SelectedIndex == 0 ? 60 : lblModbusSlaveAddress.Top;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Comms setup error");
            }
        }

        /// <summary>
        /// Sets the two analysis buttons to American spelling, overriding the designer text.
        /// </summary>
        private void ToAmerican()
        {
            btnAnalyseDate.Text = "Analyze Dates";
            btnAnalyseLog1.Text = "Analyze All";
        }

        private void manualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmHelp hlp = new frmHelp();
            hlp.Show();
        }

        /// <summary>
        /// Returns false when there is no Modbus client or no port is found. The combo list is
        /// cleared before the check, so ports that have gone away disappear even on failure. When
        /// ports exist it enables the Modbus tab, selects the stored port (or the first port if
        /// none is stored) and sets up the oscilloscope.
        /// </summary>
        private bool RefreshCommPortList()
        {
            if (mbclient == null)
            {
                return false;
            }
            else
            {
                List<string> ports = mbclient.Ports();
                cmbComPorts.Items.Clear();

                if (ports.Count == 0)
                {
                    return false;
                }
                else
                {
                    tabModbus.Enabled = true;
                    if (ports.Count > 0)
                    {
                        cmbComPorts.Items.AddRange(ports.ToArray<String>());
                        cmbComPorts.Text = (String)GetRegistry(cmbComPorts.Name, cmbComPorts.Items[0]);
                    }

                    SetUpOscilloscope();

                    return true;
                }
            }
        }

        /// <summary>
        /// Drop support and the DragEnter handler are attached here at run time, so file dragging
        /// works only after the form has loaded.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            this.AllowDrop = true;
            this.DragEnter += new DragEventHandler(frmMain_DragEnter);
        }

        /// <summary>
        /// Every close, including Exit from the menu, goes through this prompt; answering No
        /// cancels the close.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            DialogResult rt = MessageBox.Show("Are you sure you want to exit?", thisApplicationName + " Closing", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (rt == System.Windows.Forms.DialogResult.No)
                e.Cancel = true;
            else
                e.Cancel = false;
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void pnlSplash_Click(object sender, EventArgs e)
        {
            pnlSplash.Visible = false;
        }

        private void cntMain1_SizeChanged(object sender, EventArgs e)
        {
            if (this.Height != startUpHeight)
                this.Height = startUpHeight;
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Text = FormHeader + (((TabControl)sender).SelectedTab.Tag == null ? "" : " " + ((TabControl)sender).SelectedTab.Tag);
        }

        /// <summary>
        /// blockFileDrop stops a second drop from starting while one is still open. Loading can
        /// pump messages through Application.DoEvents, which could deliver another drop mid-load.
        /// Only the first path is checked for blank, but the whole array is passed on.
        /// </summary>
        private void frmMain_DragDrop(object sender, DragEventArgs e)
        {
            if (blockFileDrop)
                return;

            blockFileDrop = true;

            object obj = e.Data.GetData("FileDrop");
            if (obj != null)
            {
                string[] filename = obj as string[];
                if (filename != null && (!string.IsNullOrWhiteSpace(filename[0])))
                {
                    OpenSelectedFile(filename);
                }
            }
            blockFileDrop = false;
            if (dgvLog.Visible)
            {
                dgvLog.ClearSelection();
            }
        }

        /// <summary>
        /// Shows the copy cursor only for file drops; any other dragged data is refused.
        /// </summary>
        private void frmMain_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// The menu item's text is the file path, so it is passed straight to the loader.
        /// </summary>
        private void myOwnRecentCommandFileGotClicked_handler(object obj, EventArgs evt)
        {
            LoadCommandTableFile((obj as ToolStripItem).Text);
        }

        /// <summary>
        /// Wraps the single path in an array so that recent-file clicks go through the same call as
        /// dropped files.
        /// </summary>
        private void myOwnRecentFileGotClicked_handler(object obj, EventArgs evt)
        {
            string[] filename = new string[] { (obj as ToolStripItem).Text };
            OpenSelectedFile(filename);
        }

        private void myOwn_recentFilesGotCleared_handler(object obj, EventArgs evt)
        {
        }

        #region Modbus

        /// <summary>
        /// Appends one model suffix when the device is DeviceAgility and the other suffix for every
        /// other device type, including DeviceNone.
        /// </summary>
        private string ConcateDevice(string strWorking, DeviceType type)
        {
            return strWorking + " " + (type == DeviceType.DeviceAgility ? "SR35" : "SR55");
        }

        #endregion

        /// <summary>
        /// Switches to the tab at index 1 and pumps messages so the change is drawn before a long
        /// load starts. The progress display is then shown with the file name as its heading and
        /// reset to 0.
        /// </summary>
        private void PrepareLogFileLoadProgress(string FileName)
        {
            this.tabControl1.SelectedIndex = 1;
            Application.DoEvents();
            pgbLogPDFCreate.Heading = FileName;
            pgbLogPDFCreate.Visible = true;
            pgbLogPDFCreate.Value = 0;
        }
        #endregion
    }
}
