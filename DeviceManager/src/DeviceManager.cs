/*
 * Holds the printer device manager form's setup: constant tag names and display strings, the
 * fields that cache the selected printer's settings and UI state, the constructor and disposal.
 * The constructor creates the checked character-set combo box, runs the designer setup, and forces
 * the thread culture to en-US. It then makes sure the application configuration file exists and
 * reads the ProgID from it, falling back to a built-in ProgID if either step fails. Finally it
 * appends the assembly's product string to the window title and creates the registry helper. Any
 * failure outside the inner ProgID block shows an error message and terminates the application.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Xml;
using System.IO;
using System.Configuration;
using System.Threading;
using System.Globalization;
using CheckedComboBox;
using GallaTia;
using CustomInstaller;

namespace DeviceManager
{
	/// <summary>
	/// Summary description for DeviceManager.
	/// </summary>
	public partial class DeviceManager : System.Windows.Forms.Form
	{
		#region Constant Declaration
        //service object xml tag
        private const string constPortType = "PortType";
        /// <summary>
        /// Tag key for the stored item list; the constant's value differs from its identifier, so
        /// look items up by the value "ItemList".
        /// </summary>
        private const string constUSBListBox = "ItemList";
        private const string constPortName = "PortName";
        private const string constBaudRate = "BaudRate";
        private const string constStopBits = "StopBits";
        private const string constDataBits = "DataBits";
        private const string constParity = "Parity";
        private const string constFlowControl = "FlowControl";
        private const string constModelName = "ModelName";
        private const string constParOutBufSize = "OutBufferSize";
        /// <summary>
        /// These tag keys are all lowercase, while others such as "PortName" and "BaudRate" are
        /// mixed case; XML element and attribute names are case sensitive, so each spelling must
        /// match the stored document exactly.
        /// </summary>
        private const string constPageWidth = "pagewidth";
        private const string constDPI = "dpi";
        private const string constRecLinesToPaperCut = "RecLinesToPaperCut"; //only for Argox printer
        private const string constDefaulFontSize = "defaultfontsize"; //only for Argox printer
        private const string constDefaulFont = "defaultfont";//only for Argox printer
        private const string constLabelLength = "labellength";
        private const string constMaxLabelLength = "maxlabellength";
        private const string constUnits = "units";
        private const string constDarkness = "darkness";
        private const string constPrintSpeed = "printspeed";
        private const string constPrintSpeedMax = "printspeedMax";//only for ZPL printer
        private const string constPrintSpeedMin = "printspeedMin";//only for ZPL printer
        private const string constOrientation = "orientation";
        private const string constMirrorImage = "mirrorimage";
        private const string constIsCutterEquipped = "isCutterEquipped";
        private const string constNotifyEnabled = "NotifyTearOff";
        private const string constLabelHomeLeft = "lHomeLeft";
        private const string constLabelHomeTop = "lHomeTop";
        private const string constMediaType = "mediatype";
        private const string constTrackingMode = "trackingmode";
        private const string constOperationMode = "operationmode";
        private const string constInterface = "interface";
        private const string constTimeOut = "TimeOut";
        /// <summary>
        /// Yes/no flags are held as these text values rather than as booleans, matching the
        /// string-typed setting fields below.
        /// </summary>
        private const string constYes = "yes";
        private const string constNo = "no";
        private const string constPortNumber= "portNumber";
        /// <summary>
        /// Kept as a string like the other setting values, so it can be written or compared as text
        /// without conversion.
        /// </summary>
        private const string constTimeOutValue= "240";
        //constant declaration for mapping port names for display
        private const string constSerialPort = "Serial";
        private const string constIPPort = "IP/WiFi";
        private const string constBluetooth = "Bluetooth";
        private const string constParallel = "Parallel";
        private const string constUSB = "USB";
        //physical printers
        private const string constZPLPrinter = "ZPL";
        private const string constCPCLPrinter = "CPCL";
        private const string constDNSName = "DNSName";
        //Constant Declaration for Enable Search
        private const int multiCastSearch = 1;
        private const int broadCastSearch = 2;
        #endregion

        #region Member Variables
        /// <summary>
        /// Static, so one value is shared by every instance of the form and is visible to code
        /// outside this class.
        /// </summary>
        public static bool dmFlag;
        private string selectednode = string.Empty;
        private string orientation = string.Empty;
        private string mirrorImage = string.Empty;
        private string isCutterEquipped=string.Empty;
        private string notifyTearOff=string.Empty;
        private string enableAuditLog = string.Empty;
        private string labelLengthEntry = string.Empty;
        private string pageWidthEntry = string.Empty;
        private string labelHomeLeftEntry = string.Empty;
        string labelHomeTopEntry = string.Empty;
        private string prevNode = string.Empty;
        private string programID = string.Empty;//XPE
        private string currentNode = string.Empty;
        private string operation = string.Empty;
        private string version = string.Empty;
        private string tempValue = string.Empty;
        /// <summary>
        /// Operation mode names kept in fields so the selected mode text can be compared against
        /// them.
        /// </summary>
        private string operationRewind = "Rewind";
        private string operationKiosk = "Kiosk";
        /// <summary>
        /// Fifteen numeric codes kept as strings, in ascending order; adding or removing an entry
        /// changes the list length that any indexing code sees.
        /// </summary>
        string[] charSet = new string[]{"100","101","102","103","104","105","106","107","108","109","110","113","128","129", "130"};
        private string portType = string.Empty;
        private string portName = string.Empty;
        private string modelName = string.Empty;
        private string dnsName = string.Empty;
        private string parPortName = string.Empty;
        private string parOutBufSize = string.Empty;
        private string addedName = string.Empty;
        private string modifiedName = string.Empty;
        private string bitsPerSec = string.Empty;
        private string dataBits = string.Empty;
        private string stopBit = string.Empty;
        private string parity = string.Empty;
        private string flowControl = string.Empty;
        private string IPAddress = string.Empty;
        private string portNumber = string.Empty;
        private string serviceObjectName = string.Empty;//XPE
        private string deviceName = string.Empty;
        private string deviceNameModifiable = string.Empty ;
        private string modelNameModifiable = string.Empty;
        private string printerXmlPath = string.Empty;//Universal Driver
        /// <summary>
        /// Unlike the string fields, which start as empty strings, these two arrays have no
        /// initializer and stay null until assigned.
        /// </summary>
        private string []hardwarePathArray;//Universal Driver
        private string []hardwareIDArray;//Universal Driver
        private string hardwarePath = string.Empty;//Universal Driver
        private string hardwareID = string.Empty;//Universal Driver
        private string targetFileName = string.Empty;
        private string zposprinterName = string.Empty;
        private string defaultvalues = string.Empty;
        private string units = string.Empty;
        private string pageWidth = string.Empty;
        private string labelLength = string.Empty;
        private string darkness = string.Empty;
        private string pollingInterval=string.Empty;
        private string printspeed = string.Empty;
        private string printspeedMax = string.Empty;
        private string printspeedMin = string.Empty;
        private string lHomeLeft = string.Empty;
        private string lHomeTop = string.Empty;
        private string dotsPerMM = string.Empty;
        private string slewspeed = string.Empty;
        private string backfeedspeed = string.Empty;
        private string mediaType = string.Empty;
        private string trackingMode = string.Empty;
        private string OperationMode = string.Empty;
        private string dpiValue = string.Empty;
        private string RecLinesToPaperCut = string.Empty;
        private string defaultFontSizeValue = string.Empty;
        private string defaultFontValue = string.Empty;
        private string fontNameModifiable = string.Empty;
        private string fontIndexModifiable = string.Empty;
        /// <summary>
        /// These flags carry no initializer, so each starts as false.
        /// </summary>
        private bool flagPressed ;
        private bool usbFlag ;
        private bool addConfirmed ;
        private bool updateConfirmed ;
        private bool flagPressedEvent ;
        private bool usbSearching ;
        private bool logicalNameChange ;
        private bool general ;
        private bool config ;
        private bool communication ;
		
        /// <summary>
        /// Starts null; the counters below start at zero.
        /// </summary>
        private string[] printerTypeNames ;
		private int unitChangeCount ;
        private int zplFontCount;
        private int cpclFontCount;
        private bool bAskForSearch ;

        /// <summary>
        /// Tree node references start null until a node is created or selected.
        /// </summary>
        private TreeNode treeNode;//XPE
	    private TreeNode[] treeNodePrinter;
	    private TreeNode previousSelectedNode;
        private RALREVEXDeviceconfig objRALREVEXConfig;
        private RegistryAccess objRegistryAccess;
        private ReadRALREVEXPrinters objReadPrinterNames;
        private XmlDocument xmlFontDoc;
        private XmlElement xmlElement;
        private bool flagKiosk ;// used to indicate whether the printer is Argox Kiosk or not
        /// <summary>
        /// Counters with no initializer start at zero.
        /// </summary>
        private int loadOccurred;
        private int modifyOccurred;
        private int additionOccurred;
        private int deviceCount;

        private ToolBarButton tbtnFont;
        private ContextMenu cMnuFont;
        private MenuItem mnuFontAdd;
        private MenuItem mnuFontDelete;
        private TreeView tvwFontInfo;
        private GroupBox grpFontInfo;
        private ComboBox cmbPrinterModel;
        private Button btnReset;
        private Button btnSave;
        private Label lblUnit;
        private Label lblFontName;
        private Label lblFontFace;
        private TextBox txtCharWidth;
        private TextBox txtInterGap;
        private TextBox txtLineHeight;
        private TextBox txtFontWidth;
        private TextBox txtFontHeight;
        private TextBox txtFontSize;
        private TextBox txtFontName;
        private TextBox txtFontIndex;
        #endregion

        #region Control Declaration
        private System.Windows.Forms.ToolBar tbPOSPrinter;
        private System.Windows.Forms.ToolBarButton tbtnAdd;
        private System.Windows.Forms.ToolBarButton tbtnDelete;
        private System.Windows.Forms.TreeView tvListDevice;
        private System.Windows.Forms.ImageList imgList;
        private System.Windows.Forms.ContextMenu cntDropDownMenu;
        private System.Windows.Forms.ImageList imgListZebraPrinter;
        private System.Windows.Forms.MenuItem mnuDelete;
        private System.Windows.Forms.TabControl tabctrlMain;
        private System.Windows.Forms.TabPage tabpageGeneral;
        private System.Windows.Forms.GroupBox grpPOSDevice;
        private System.Windows.Forms.TextBox txtLogicalName;
        private System.Windows.Forms.Label lblPrinterModel;
        private System.Windows.Forms.Label lblLogicalDeviceName;
        private System.Windows.Forms.TabPage tabpageCommInterface;
        private System.Windows.Forms.GroupBox grpSerial;
        private System.Windows.Forms.TextBox txtPortName;
        private System.Windows.Forms.ComboBox cmbParallelPortName;
        private System.Windows.Forms.TextBox txtParOutBufSize;
        private System.Windows.Forms.GroupBox grpIP;
        private System.Windows.Forms.TextBox txtPortNumber;
        private System.Windows.Forms.TextBox txtDNSName;
        private System.Windows.Forms.GroupBox grpUSBConfiguaration;
        private System.Windows.Forms.Button btnUSBSearch;
        private System.Windows.Forms.ListBox lstSelectedPrinter;
        private System.Windows.Forms.TabPage tabpageConfigSettings;
        private System.Windows.Forms.TextBox txtPageWidth;
        private System.Windows.Forms.TextBox txtLabelLength;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnIPSearch;
        private System.ComponentModel.IContainer components;
        #endregion

        #region Windows Controls Declaration
        private System.Windows.Forms.Label lblDarkness;
        private System.Windows.Forms.Label lblTrackingMode;
        private System.Windows.Forms.Label lblOperationMode;
        private System.Windows.Forms.Label lblPrintSpeed;
        private System.Windows.Forms.CheckBox chkMirrorImage;
        private System.Windows.Forms.ComboBox cmbDeviceName;
        private System.Windows.Forms.ComboBox cmbIPAddress;
        private System.Windows.Forms.Label lblPortNo;
        private System.Windows.Forms.Label lblDNSName;
        private System.Windows.Forms.Label lblpAddress;
        private System.Windows.Forms.ComboBox cmbPortType;
        private System.Windows.Forms.Label lblMediaType;
        private System.Windows.Forms.ComboBox cmbMediaType;
        private System.Windows.Forms.ComboBox cmbOperationMode;
        private System.Windows.Forms.ComboBox cmbUnits;
        private System.Windows.Forms.Label lblLength;
        private System.Windows.Forms.Label lblPageWidth;
        private System.Windows.Forms.ComboBox cmbPortName;
        private System.Windows.Forms.ComboBox cmbParity;
        private System.Windows.Forms.Label lblParity;
        private System.Windows.Forms.ComboBox cmbFlowCtrl;
        private System.Windows.Forms.ComboBox cmbStopBits;
        private System.Windows.Forms.ComboBox cmbBitsPerSec;
        private System.Windows.Forms.Label lblFlowCtrl;
        private System.Windows.Forms.Label lblStopBits;
        private System.Windows.Forms.Label lblDataBits;
        private System.Windows.Forms.Label lblBitsPerSec;
        private System.Windows.Forms.Label lblPortName;
        private System.Windows.Forms.ComboBox cmbDataBits;
        private System.Windows.Forms.GroupBox grpConfigSettings;
        private System.Windows.Forms.Label lblOutputBufferSize;
        private System.Windows.Forms.Label lblParallelPortName;
        private System.Windows.Forms.Label lblAvailablePrinters;
        private System.Windows.Forms.Label lblPortType;
        private System.Windows.Forms.TextBox txtLabelHomeLeft;
        private System.Windows.Forms.TextBox txtLabelHomeTop;
        private ToolBarButton tbtnHelp;
        private NumericUpDown txtDarkness;
        private ComboBox cmbPrintSpeed;
        private Label lblUnits;
        private Label lblLabellengthUnit;
        private Label lblLabelHomeTopUnit;
        private Label lblPageWidthUnit;
        private System.Windows.Forms.ErrorProvider dmErrorProvider;
        private System.Windows.Forms.Label lblLabelHomeLeftUnit;
        private Button btnCancel;
        private Button btnPreviousConfiguration;
        private Button btnNextCommunication;
        private Button btnPreviousCommunication;
        private Button btnNextGeneral;
        private MenuItem mnuAdd;
        private Label lblErrorMsg1;
        private Label lblErrorMsg;
        private Label lblIPSearch;
        private CheckBox chkIsCutterEquipped;
        private GroupBox grpForZPLValues;
        private Label lblConfigSettings;
        private Label lblCommInterface;
        private ComboBox cmbMode;
        private CheckBox chkNotify;
        private Label lblPollingInterval;
        private NumericUpDown txtPollingInterval;
        private Label lblPollingIntervalUnit;
        private CheckBox chkEnableAuditLog;
        #endregion
        #region Windows Controls Declaration
        private Button btnNextConfig;
        private CheckedComboBox.CheckedComboBox chkCmbCharacterSet;
        private Label lblDirection;
        private ComboBox cmbRightToLeft;
        private Button btnPrevModel;
        private Label lblHomeLeft;
        private Label lblCharSet;
        private Label lblDotWidth;
        private Label lblDotGap;
        private Label lblDotLineHeight;
        private Label lblDotFontWidth;
        private Label lblPrnModel;
        private Label lblCharWidth;
        private Label lblCharGap;
        private Label lblLineHeight;
        private Label lblFontWidth;
        private Label lblDummy;
        private Label lblFontHeight;
        private Label lblFontSize;

        private GroupBox grpKiosk;
        private GroupBox grpNewPage;
        private GroupBox grpCurrentPage;
        private GroupBox grpKioskValues;
        private TextBox txtRetractTimeout;
        private Label lblRetractTimeout;
        private Label lblSec;
        private RadioButton radEjectNewPage;
        private RadioButton radRetractNewPage;
        private RadioButton radDoNothing;
        private RadioButton radRetractTimeout;
        private RadioButton radClearPresenter;
        private RadioButton radEjectCurrentPage;
        private Label lblUncutAmount;
        private TextBox txtUncutAmount;
        private Label lblUnit2;
        private Label lblCutMargin;
        private TextBox txtCutMargin;
        private Label lblUnit3;
        private Label lblPresenterLength;
        private TextBox txtPresenterLoopLength;
        private Label lblUnit4;
        private Label lblAdditionalPresenterLength;
        private TextBox txtPresentLength;
        private Label lblUnit5;
        private Label lblWallCompensation;
        private TextBox txtWallCompensation;
        private Label lblUnit1;
        private GroupBox grpParallel;
#endregion

#region variable declaration
        // XML tag names
        private const string constCutAmount = "cutamount";
        private const string constCutMargin = "cutmargin";
        private const string constPresentMethod = "presentmethod";
        private const string constPresentTimeout = "presenttimeout";
        private const string constPresentLoop = "presentloop";
        private const string constPresentLengthadd = "presentlengthadd";
        private const string constWallCompensation = "wallCompensation";
        private const string constPresentLength = "presentlength";
        private const string constPresentClear = "presentclear";
        private const string constRetractTimeout = "retracttimeout";
        private const string constPresentLengthAdd = "presentlengthadd";
        //Constant variable for PollingInterval
        private const string constPollingInterval = "pollingInterval";
        private const string constEnableAuditLog = "EnableAuditLog";
#endregion
        
        /// <summary>
		/// Constructor to initialize
		/// </summary>
        public DeviceManager()
        {           
            // The combo box is constructed before InitializeComponent runs, so the field is
            // already non-null when the designer setup code executes.
            chkCmbCharacterSet = new CheckedComboBox.CheckedComboBox();
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            //To Override the Culture to en-US
            Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("en-US");
            // Any exception thrown in this block that the inner handler does not catch, including
            // a failure in the version lookup, shows the load error and terminates the
            // application.
            try
            {
                //Stores the values into RALREVEXDeviceConfig class
                objRALREVEXConfig = new RALREVEXDeviceconfig();
                //Initialize the printer representation in benchmark
                objReadPrinterNames = new ReadRALREVEXPrinters();
                
                //Copy the application configuration file if it is not present
                string destinationFile = string.Empty;
                string sourceFile = string.Empty;

                // Failures while locating or copying the configuration file, or while reading the
                // ProgID, are absorbed here so they never reach the outer handler.
                try
                {
                    // Full path of the configuration file that the current application domain
                    // uses.
                    destinationFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
                    if (!(File.Exists(destinationFile)))
                    {
                        // The source path is built from the same folder and the destination's name
                        // without its last extension, plus ".exe.config"; for example, a
                        // destination "D\Tool.config" gives the source "D\Tool.exe.config".
                        sourceFile = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(destinationFile), System.IO.Path.GetFileNameWithoutExtension(destinationFile) + ".exe.config");
                        // File.Copy throws if the source is missing or the destination cannot be
                        // written; the inner catch then applies the default ProgID.
                        File.Copy(sourceFile, destinationFile);
                    }

                    //Get the Progid from Device Manager config
                    programID = ConfigurationSettings.AppSettings["ProgID"].ToString();

                }
                catch (Exception ex)
                {
                    ex.ToString();
                    // Fallback ProgID. It is used when the copy throws, or when the "ProgID" app
                    // setting is absent: the indexer then returns null and calling ToString on it
                    // throws.
                    programID = "MelraLin.OPOSPOSPrinter";
                }
                //assembly version
                Assembly longName = this.GetType().Assembly;
                // The attribute lookup does not search inherited attributes; if the assembly has
                // no product attribute the array is empty, so arr[0] throws and the outer handler
                // terminates the application.
                object[] arr = longName.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                version = ((AssemblyProductAttribute)arr[0]).Product;
                // The product string is appended after a single space to the title set by the
                // designer code.
                this.Text = this.Text + " " + version;               
                // Created last, so if any earlier step throws, this field stays null.
                objRegistryAccess = new RegistryAccess();
            }
            catch
            {
                //Show error message 
                DisplayError("Error in loading Device Manager application.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                //Close the form
                TerminateApplication();

            }
        }

        /// <summary>
        /// Standard disposal pattern: the component container is released only on an explicit
        /// Dispose call, and the base form is always asked to release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // When called from the finalizer, disposing is false and the managed container is
                // left alone, because its objects may already have been finalized.
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                // Called in both cases so the base form always runs its own cleanup, whatever the
                // value of disposing.
                base.Dispose(disposing);
            }
            catch (Exception errdispose)
            {
                throw errdispose;
            }
        }
  }
}
