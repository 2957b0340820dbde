/*
 * Builds a Windows Forms window around a Microsoft.PointOfService PosPrinter, declaring its
 * designer controls together with fields for the printer, its stations, barcode settings,
 * page-mode settings and an audit log path. The constructor builds the controls, sets four mode
 * flags to false, makes sure the application configuration file exists, and then reads the
 * local-machine registry to pick the folder for a fixed-name audit log file. Any exception thrown
 * during that setup is caught and reported in a message box, so construction always completes even
 * when setup fails part way. Dispose frees the designer container and closes the printer object.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Microsoft.Win32;
using Microsoft.PointOfService;
using System.Configuration;

namespace FendaVel
{
    public partial class RALREVEXTest : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Designer-created controls; they exist only after InitializeComponent has run in the
        /// constructor.
        /// </summary>
        private System.Windows.Forms.Button btnTransaction;
        private System.Windows.Forms.ComboBox cmbStation;
        private System.Windows.Forms.TextBox txtBarcodeWidth;
        private System.Windows.Forms.Button btnClearPrintArea;
        private System.Windows.Forms.ComboBox cmbSOType;
        private System.Windows.Forms.ComboBox cmbPrinter;
        private System.Windows.Forms.CheckBox chkDeviceEnabled;
        private System.Windows.Forms.Button btnClaim;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.ComboBox cmbBarcodeTextAlignment;
        private System.Windows.Forms.ComboBox cmbBarcodeAlignment;

        private System.Windows.Forms.Button btnBarcode;
        private System.Windows.Forms.TextBox txtBarWidth;
        private System.Windows.Forms.TextBox txtBarcodeHeight;
        private System.Windows.Forms.CheckBox chkAsync;
        private System.Windows.Forms.Button btnRelease;
        private System.Windows.Forms.TextBox txtPgXpos;
        private System.Windows.Forms.TextBox txtPgYpos;
        private System.Windows.Forms.TextBox txtPgHeight;
        private System.Windows.Forms.TextBox txtPgWidth;
        private System.Windows.Forms.StatusBar sbRALREVEX;


        /// <summary>
        /// Four mode flags, this one, transFlag, enableFlag and pagemodeFlag, are set to false in
        /// the constructor right after the controls are built.
        /// </summary>
        private bool asynFlag;
        private bool transFlag;
        private System.Windows.Forms.ErrorProvider prov;

        private string serviceObjectName;

        /// <summary>
        /// Printer instance that Dispose closes when it is not null, so it must stay null until a
        /// device is actually created.
        /// </summary>
        private PosPrinter objPOSPrinter;

        private PosExplorer objPosExplorer;

        /// <summary>
        /// Current printer station, print rotation and page-mode station, held as the library's own
        /// enum types.
        /// </summary>
        private PrinterStation currentStation;
        private PrintRotation currentRotation;
        private PrinterStation currentPageModeStation;

        /// <summary>
        /// Full path of the audit log, built in the constructor from a registry folder plus a fixed
        /// file name; it is left null if setup throws before that point.
        /// </summary>
        private string logFile;
        private System.Windows.Forms.ComboBox cmbPgDirection;
        private System.Windows.Forms.CheckBox chkPageModeOn;
        private System.Windows.Forms.CheckBox chkTransaction;
        private System.Windows.Forms.Button btnPageModeNormal;
        private System.Windows.Forms.Button btnPageModePrintSave;
        private System.Windows.Forms.Button btnPageModeCancel;

        private System.Windows.Forms.Button btnPrintNormal;
        private System.Windows.Forms.Button btnMarkFeed;

        private BarCodeSymbology CurrentSymbology;

        private BarCodeTextPosition barcodeTxtPosition;
        private System.Windows.Forms.Button btnImmPrint;
        private System.Windows.Forms.Button btnValidateData;
        private System.Windows.Forms.Button btnPrintBitmap;
        private System.Windows.Forms.Button btnCutReceipt;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnClearOutput;
        private System.Windows.Forms.GroupBox grpMain;
        private System.Windows.Forms.GroupBox grpPrintOptions;
        private System.Windows.Forms.GroupBox grpTransaction;
        private System.Windows.Forms.GroupBox grpBarcode;
        private System.Windows.Forms.GroupBox grpPageMode;
        private System.Windows.Forms.Label lblStation;
        private System.Windows.Forms.Label lblSOType;
        private System.Windows.Forms.Label lblPrnLogicalName;
        private System.Windows.Forms.Label lblPrintData;
        private System.Windows.Forms.GroupBox grpOpen;
        private System.Windows.Forms.GroupBox grpPrinterOpen;
        private System.Windows.Forms.Label lblTextPosition;
        private System.Windows.Forms.Label lblAlignment;
        private System.Windows.Forms.Label lblSymbology;
        private System.Windows.Forms.Label lblHeight;
        private System.Windows.Forms.Label lblWidth;
        private System.Windows.Forms.Label lblYPos;
        private System.Windows.Forms.Label lblXPos;
        private System.Windows.Forms.Label lblPgDirection;
        private System.Windows.Forms.Label lblPgWidth;
        private System.Windows.Forms.Label lblPgHeight;
        private System.Windows.Forms.GroupBox grpBitmapPrint;
        private System.Windows.Forms.ComboBox cmbBitmapAlign;
        private System.Windows.Forms.Label lblBitmapAlign;
        private System.Windows.Forms.TextBox txtBarcodeData;
        private System.Windows.Forms.Label lblBarcodeData;
        private System.Windows.Forms.ComboBox cmbPageModeStation;
        private PageModePrintDirection currentPageModeDir;
        private System.Windows.Forms.Button btnSetProp;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.TextBox ServerName;
        private System.Windows.Forms.TextBox PortNumber;
        private System.Windows.Forms.CheckBox PrnMgrEnable;
        private System.Windows.Forms.Button btnConnectServer;
        private System.Windows.Forms.GroupBox grpRotate;
        private System.Windows.Forms.Button btnRotatePrint;
        private System.Windows.Forms.Label lblRotationMode;
        private System.Windows.Forms.ComboBox cmbRotation;
        private System.Windows.Forms.ComboBox cmbCheckLevel;
        private System.Windows.Forms.Button btnChkHealth;
        private System.Windows.Forms.GroupBox grpCheck;
        private System.Windows.Forms.GroupBox grpPrintManager;
        private System.Windows.Forms.Button btnPrnNormalFile;
        private System.Windows.Forms.Label lblPagemodeStation;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.Label lblPortNumber;
        private System.Windows.Forms.Label lblServerName;
        private System.Windows.Forms.CheckBox chkSndtoAnyPrn;
        private System.Windows.Forms.Label lblLevel;
        private System.Windows.Forms.Button btnNotSupported;
        private System.Windows.Forms.Button btnSOVersion;
        private System.Windows.Forms.TextBox txtVerPos;
        private System.Windows.Forms.TextBox txtHorPos;
        private System.Windows.Forms.Button btnPageModeTest;
        private System.Windows.Forms.Label lblVerPos;
        private System.Windows.Forms.Label lblHorPos;
        private System.Windows.Forms.ComboBox cmbBarSymbology;
        /// <summary>
        /// Writer field next to the log path; the constructor builds only the path and does not
        /// create this writer.
        /// </summary>
        private System.IO.StreamWriter sw;   
        private bool enableFlag;
        private bool pagemodeFlag;
        /// <summary>
        /// Starts as the literal "OFF"; the constructor does not change it.
        /// </summary>
        private string logSwitch = "OFF";
        private System.Windows.Forms.TextBox txtPrintData1;
        private System.Windows.Forms.RichTextBox txtPrintData;
        private System.Windows.Forms.Button btnDirectIO;
        private System.Windows.Forms.GroupBox grpSet;
        private System.Windows.Forms.ComboBox cmbSetBitmap;
        private System.Windows.Forms.Label lblBitmapNo;
        private System.Windows.Forms.TextBox txtBitmapNumber;
        private System.Windows.Forms.TextBox txtLogoData;
        private System.Windows.Forms.Label lblLogoPosition;
        private System.Windows.Forms.Button btnSetTopLogo;
        private System.Windows.Forms.ComboBox cmbLogoPosition;
        private System.Windows.Forms.Label lblLogoString;
        private System.Windows.Forms.Button btnSetBitmap;
        private System.Windows.Forms.Label lblBitmapAlignment;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtCharSet;
        private System.Windows.Forms.Button btnSetCharSet;

        public RALREVEXTest()
        {
            // Everything in the constructor, including InitializeComponent, runs inside this try,
            // so a failure at any step skips the remaining steps but still shows a message box.
            try
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();
                // Flags are reset only after InitializeComponent, so if building the controls
                // throws they keep their default of false anyway.
                enableFlag = false;
                asynFlag = false;
                transFlag = false;
                pagemodeFlag = false;

                //Create Trace log

                Microsoft.Win32.RegistryKey rk;
                string sFile;
                string sSourceFile;
                // The configuration file path the runtime expects for this application domain.
                sFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
                // If the expected configuration file is missing, it is copied from a sibling file.
                // For example, an expected "C:\App\FendaVel.config" gives a source of
                // "C:\App\FendaVel.exe.config". File.Copy throws if the source is missing, and
                // that exception lands in the catch below.
                if (!File.Exists(sFile))
                {
                    sSourceFile = Path.Combine(Path.GetDirectoryName(sFile), Path.GetFileNameWithoutExtension(sFile) + ".exe.config");
                    File.Copy(sSourceFile, sFile);
                }
                  
                // OpenSubKey with only a name opens the key read-only and returns null when the
                // key does not exist, which selects between the two branches below.
                rk = Registry.LocalMachine.OpenSubKey("SOFTWARE\\POSfor.Net\\Logging");
                if (rk != null)
                {
                    // The "Location" value is read only when it is present; otherwise logFile
                    // keeps its earlier value, which is null on this first pass.
                    if (rk.GetValue("Location") != null)
                    {
                        logFile = rk.GetValue("Location").ToString();
                    }
                    // Directory.Exists returns false for a null or non-existent path, so both a
                    // missing "Location" value and a folder that is not there fall back to the
                    // ControlAssemblies key.
                    if (!Directory.Exists(logFile))
                    {
                        // Reassigning rk here replaces the handle to the Logging key, so the Close
                        // call below acts on this ControlAssemblies key instead.
                        rk = Registry.LocalMachine.OpenSubKey("SOFTWARE\\POSfor.Net\\ControlAssemblies");
                        if (rk.GetValue("") != null)
                        {
                            // An empty string as the value name reads the key's default (unnamed)
                            // value, which is used as the log folder.
                            logFile = rk.GetValue("").ToString();
                        }
                    }
                    // A fixed file name is appended to whichever folder was chosen. For example, a
                    // folder of "C:\Logs" gives "C:\Logs\FendaVel_Audit.txt". If neither registry
                    // value was found, logFile is still null at this point, and concatenation
                    // treats null as empty, giving "\FendaVel_Audit.txt".
                    logFile = logFile + "\\FendaVel_Audit.txt";
                    // Closes the key rk holds at this point; setting it to null afterwards stops
                    // it from being used again.
                    rk.Close();
                    rk = null;
                }
                else
                {
                    // Used when no Logging key exists: the log folder comes only from the
                    // ControlAssemblies default value.
                    rk = Registry.LocalMachine.OpenSubKey("SOFTWARE\\POSfor.Net\\ControlAssemblies");
                    if (rk.GetValue("") != null)
                    {
                        logFile = rk.GetValue("").ToString();
                    }
                    // The same fixed file name as in the other branch, so the log is named the
                    // same way whichever branch runs.
                    logFile = logFile + "\\FendaVel_Audit.txt";
                    rk.Close();
                    rk = null;
                }
            }
            catch (Exception e)
            {
                // Point-of-service exceptions go to RaiseException. Any other exception is checked
                // for the standard TargetInvocationException message, which gets a list of likely
                // device and configuration causes. All remaining exceptions show their own
                // message. Every box uses the same title.
                if (e is Microsoft.PointOfService.PosControlException)
                    RaiseException((PosControlException)e);
                else
                    if (e.Message.ToString() == "Exception has been thrown by the target of an invocation.")
                    MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)", "Zebra OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show(e.Message.ToString(), "Zebra OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }       

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container and printer are released only on an explicit Dispose(true), not when
            // called from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                    // The printer is closed only inside the container check, so it is closed here
                    // only when components is also non-null.
                    if (objPOSPrinter != null)
                        objPOSPrinter.Close();
                }
            }
            // Always runs, whatever the disposing value, so the base Form frees its own window
            // resources.
            base.Dispose(disposing);
        }
    }
}
