/*
 * A Windows Forms test dialog puts eleven buttons in one group box and, on each click, calls one
 * PosPrinter method with fixed arguments on the printer handed to its constructor. That printer,
 * held in objPOSPrinter, is the one piece of state the handlers read. The form never opens, claims
 * or enables it, so the caller must prepare it before showing the dialog. When a call fails, the
 * handler catches the exception: a PosControlException goes to RaiseException, which turns its
 * error-code name, or failing that its message text, into a short message box, while any other
 * exception gets either a fixed checklist or its own message. ViewProperties reads a long list of
 * printer properties into a CRLF-separated text report, and the first read that fails propagates
 * to its caller.
 */
namespace FendaVel
{
    using Microsoft.PointOfService;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Resources;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// A technician's test dialog with one button per PosPrinter method that a device may not
    /// support. Each click makes a single call and reports any failure in a message box. Nothing is
    /// returned to the code that opened the dialog.
    /// </summary>
    public class RALREVEXNonSupportMethods : Form
    {
        /// <summary>
        /// Each button field is created, sized and wired to its Click handler in
        /// InitializeComponent and added to gprProperties, so its Location is measured from the
        /// group box, not from the form.
        /// </summary>
        private Button btnPrintTwoNormal;
        private Button btnResetStatistics;
        private Button btnBeginRemoval;
        private Button btnRetrieveStatistics;
        private Button btnUpdateStatistics;
        private Container components;
        private Button btnEndInsertion;
        private Button btnBeginInsertion;
        private Button btnChangePrintSide;
        private Button btnEndRemoval;
        private Button btnUpdatefirmware;
        /// <summary>
        /// This box is the only control added to the form itself and is placed at (3, 0), so its
        /// right edge falls at 3 + 381 = 384, inside the 386-pixel-wide client area (0x182). Moving
        /// or resizing it shifts or clips all the buttons at once.
        /// </summary>
        private GroupBox gprProperties;
        /// <summary>
        /// Set only by the one-argument constructor and never replaced. The form uses this printer
        /// but does not dispose it.
        /// </summary>
        private PosPrinter objPOSPrinter;
        /// <summary>
        /// This button is declared apart from the others but is built, placed at (256, 56) and
        /// wired in InitializeComponent like them. Its handler is btnComparefirmware_Click, spelled
        /// with a lower-case f.
        /// </summary>
        private Button btnComparefirmware;

        /// <summary>
        /// Stores the printer handed in by the caller. This dialog never opens, claims, enables or
        /// closes it. The caller must put it in the state each method needs and keeps ownership of
        /// its lifetime; a wrong state comes back as an error shown through RaiseException.
        /// </summary>
        public RALREVEXNonSupportMethods(PosPrinter objPOSPrinter)
        {
            // The controls are built before the printer is stored. Nothing in InitializeComponent
            // reads objPOSPrinter, and no Click can run until the form is shown, by which time the
            // field below is set.
            this.InitializeComponent();
            // Only the reference is kept, so state changes the caller makes to the printer after
            // construction, such as claiming or enabling it, are seen by the next button press.
            this.objPOSPrinter = objPOSPrinter;
        }

        /// <summary>
        /// Leaves objPOSPrinter unset. On a form built this way, any button press fails inside its
        /// try block, and the resulting non-POS exception's message is shown by the last catch
        /// branch.
        /// </summary>
        public RALREVEXNonSupportMethods()
        {
            // The field keeps its default null here, and no handler or ViewProperties checks it
            // before use. In ViewProperties, null fails the ILegacyControlObject test, so str
            // becomes "None", and the AsyncMode read then throws a NullReferenceException, which
            // the catch rethrows.
            this.InitializeComponent();
        }

        /// <summary>
        /// components is never created in InitializeComponent, so the null check is what lets this
        /// reach base.Dispose without throwing. Disposing the form leaves objPOSPrinter untouched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is false when the call comes from a finalizer. Only the explicit path
            // touches components, because other managed objects may already have been finalized on
            // that path.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // This runs on both paths. Disposing a Form also disposes its child controls, so the
            // group box and its buttons go with the form, while the printer does not.
            base.Dispose(disposing);
        }

        /// <summary>
        /// The buttons are 112 by 23 pixels (0x70 by 0x17) and sit in three columns at x 16, 136
        /// and 256, with rows 32 pixels apart at y 24, 56, 88 and 120. The last column ends at 256
        /// + 112 = 368, inside the 381-wide group box (0x17d). The lowest row ends at 120 + 23 =
        /// 143, inside its height of 152 (0x98). Every Click subscription is made here, so renaming
        /// a handler needs the matching change in this method.
        /// </summary>
        private void InitializeComponent()
        {
            ResourceManager manager = new ResourceManager(typeof(RALREVEXNonSupportMethods));
            this.gprProperties = new GroupBox();
            this.btnUpdatefirmware = new Button();
            this.btnEndRemoval = new Button();
            this.btnChangePrintSide = new Button();
            this.btnBeginInsertion = new Button();
            this.btnEndInsertion = new Button();
            this.btnUpdateStatistics = new Button();
            this.btnRetrieveStatistics = new Button();
            this.btnBeginRemoval = new Button();
            this.btnResetStatistics = new Button();
            this.btnPrintTwoNormal = new Button();
            this.btnComparefirmware = new Button();
            this.gprProperties.SuspendLayout();
            base.SuspendLayout();
            this.gprProperties.Controls.Add(this.btnComparefirmware);
            this.gprProperties.Controls.Add(this.btnUpdatefirmware);
            this.gprProperties.Controls.Add(this.btnEndRemoval);
            this.gprProperties.Controls.Add(this.btnChangePrintSide);
            this.gprProperties.Controls.Add(this.btnBeginInsertion);
            this.gprProperties.Controls.Add(this.btnEndInsertion);
            this.gprProperties.Controls.Add(this.btnUpdateStatistics);
            this.gprProperties.Controls.Add(this.btnRetrieveStatistics);
            this.gprProperties.Controls.Add(this.btnBeginRemoval);
            this.gprProperties.Controls.Add(this.btnResetStatistics);
            this.gprProperties.Controls.Add(this.btnPrintTwoNormal);
            this.gprProperties.Location = new Point(3, 0);
            this.gprProperties.Name = "gprProperties";
            this.gprProperties.Size = new Size(0x17d, 0x98);
            this.gprProperties.TabIndex = 10;
            this.gprProperties.TabStop = false;
            this.gprProperties.Text = "Non Supported Methods";
            this.btnUpdatefirmware.Location = new Point(0x100, 0x58);
            this.btnUpdatefirmware.Name = "btnUpdatefirmware";
            this.btnUpdatefirmware.Size = new Size(0x70, 0x17);
            this.btnUpdatefirmware.TabIndex = 0x1a;
            this.btnUpdatefirmware.Text = "UpdateFirmware";
            this.btnUpdatefirmware.Click += new EventHandler(this.btnUpdatefirmware_Click);
            this.btnEndRemoval.Location = new Point(0x88, 120);
            this.btnEndRemoval.Name = "btnEndRemoval";
            this.btnEndRemoval.Size = new Size(0x70, 0x17);
            this.btnEndRemoval.TabIndex = 0x19;
            this.btnEndRemoval.Text = "EndRemoval";
            this.btnEndRemoval.Click += new EventHandler(this.btnEndRemoval_Click);
            this.btnChangePrintSide.Location = new Point(0x100, 0x18);
            this.btnChangePrintSide.Name = "btnChangePrintSide";
            this.btnChangePrintSide.Size = new Size(0x70, 0x17);
            this.btnChangePrintSide.TabIndex = 0x18;
            this.btnChangePrintSide.Text = "ChangePrintSide";
            this.btnChangePrintSide.Click += new EventHandler(this.btnChangePrintSide_Click);
            this.btnBeginInsertion.Location = new Point(0x88, 0x18);
            this.btnBeginInsertion.Name = "btnBeginInsertion";
            this.btnBeginInsertion.Size = new Size(0x70, 0x17);
            this.btnBeginInsertion.TabIndex = 0x17;
            this.btnBeginInsertion.Text = "BeginInsertion";
            this.btnBeginInsertion.Click += new EventHandler(this.btnBeginInsertion_Click);
            this.btnEndInsertion.Location = new Point(0x88, 0x38);
            this.btnEndInsertion.Name = "btnEndInsertion";
            this.btnEndInsertion.Size = new Size(0x70, 0x17);
            this.btnEndInsertion.TabIndex = 0x16;
            this.btnEndInsertion.Text = "EndInsertion";
            this.btnEndInsertion.Click += new EventHandler(this.btnEndInsertion_Click);
            this.btnUpdateStatistics.Location = new Point(0x10, 0x38);
            this.btnUpdateStatistics.Name = "btnUpdateStatistics";
            this.btnUpdateStatistics.Size = new Size(0x70, 0x17);
            this.btnUpdateStatistics.TabIndex = 20;
            this.btnUpdateStatistics.Text = "UpdateStatistics";
            this.btnUpdateStatistics.Click += new EventHandler(this.btnUpdateStatistics_Click);
            this.btnRetrieveStatistics.Location = new Point(0x10, 120);
            this.btnRetrieveStatistics.Name = "btnRetrieveStatistics";
            this.btnRetrieveStatistics.Size = new Size(0x70, 0x17);
            this.btnRetrieveStatistics.TabIndex = 0x13;
            this.btnRetrieveStatistics.Text = "RetrieveStatistics";
            this.btnRetrieveStatistics.Click += new EventHandler(this.btnRetrieveStatistics_Click);
            this.btnBeginRemoval.Location = new Point(0x88, 0x58);
            this.btnBeginRemoval.Name = "btnBeginRemoval";
            this.btnBeginRemoval.Size = new Size(0x70, 0x17);
            this.btnBeginRemoval.TabIndex = 0x12;
            this.btnBeginRemoval.Text = "BeginRemoval";
            this.btnBeginRemoval.Click += new EventHandler(this.btnBeginRemoval_Click);
            this.btnResetStatistics.Location = new Point(0x10, 0x58);
            this.btnResetStatistics.Name = "btnResetStatistics";
            this.btnResetStatistics.Size = new Size(0x70, 0x17);
            this.btnResetStatistics.TabIndex = 0x11;
            this.btnResetStatistics.Text = "ResetStatistics";
            this.btnResetStatistics.Click += new EventHandler(this.btnResetStatistics_Click);
            this.btnPrintTwoNormal.Location = new Point(0x10, 0x18);
            this.btnPrintTwoNormal.Name = "btnPrintTwoNormal";
            this.btnPrintTwoNormal.Size = new Size(0x70, 0x17);
            this.btnPrintTwoNormal.TabIndex = 0x0e;
            this.btnPrintTwoNormal.Text = "PrintTwoNormal";
            this.btnPrintTwoNormal.Click += new EventHandler(this.btnPrintTwoNormal_Click);
            this.btnComparefirmware.Location = new Point(0x100, 0x38);
            this.btnComparefirmware.Name = "btnComparefirmware";
            this.btnComparefirmware.Size = new Size(0x70, 0x17);
            this.btnComparefirmware.TabIndex = 0x1b;
            this.btnComparefirmware.Text = "CompareFirmware";
            this.btnComparefirmware.Click += new EventHandler(this.btnComparefirmware_Click);
            this.AutoScaleBaseSize = new Size(5, 13);
            base.ClientSize = new Size(0x182, 0x98);
            base.Controls.Add(this.gprProperties);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "RALREVEXNonSupportMethods";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Norvik OPOS - Non Supported Methods";
            base.Load += new EventHandler(this.RALREVEXSetProperties_Load);
            this.gprProperties.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        private void SetProperties_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Load is subscribed to this handler in InitializeComponent, so removing it means removing
        /// that subscription as well.
        /// </summary>
        private void RALREVEXSetProperties_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Turns a PosControlException into a message box and then returns. Nothing is thrown, so
        /// the caller's catch block ends normally once the box is closed. Every branch uses the
        /// same caption and the Hand icon.
        /// </summary>
        private void RaiseException(PosControlException objExcep)
        {
            // str is filled only after the switch, with the trimmed, upper-cased message text.
            // Every switch case returns before str is assigned.
            string str;
            // The error code's enum name is upper-cased before matching, so every case label must
            // be that name in capitals with no separators: ErrorCode.NotClaimed becomes
            // "NOTCLAIMED". Codes with no case here, such as Illegal, Timeout or Extended, fall
            // through to the message-text checks below.
            switch (objExcep.ErrorCode.ToString().Trim().ToUpper())
            {
                // Each case shows one box and returns at once, so a matched code yields exactly
                // one box and skips the message-text checks.
                case "EXTENEDERRORBADFORMAT":
                    MessageBox.Show("Bad Format", "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;

                // The box text replaces the exception's own message, so whatever detail the
                // service object gave for a Busy code is not shown to the technician.
                case "BUSY":
                    MessageBox.Show("Printer Busy", "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;

                // The switch compares whole strings, so "CLAIMED" does not catch NotClaimed, whose
                // name upper-cases to "NOTCLAIMED" and has its own case further down.
                case "CLAIMED":
                    MessageBox.Show("Printer already claimed", "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;

                case "CLOSED":
                    MessageBox.Show("Printer closed", "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;

                case "EXTENEDERRORCOVEROPEN":
                    MessageBox.Show("Printer Cover open", "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;

                // A Disabled code maps to "Printer not enabled". Setting DeviceEnabled is up to
                // the caller, since this dialog never sets it.
                case "DISABLED":
                    MessageBox.Show("Printer not enabled", "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;

                // The two labels share one box, so Exists and Failure codes both show the "already
                // exists" text.
                case "EXISTS":
                case "FAILURE":
                    MessageBox.Show("Specified value already exists", "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;

                case "NOEXIST":
                    MessageBox.Show("Specified value/file doesn't exist", "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;

                case "NOHARDWARE":
                    MessageBox.Show("Printer not connected", "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;

                case "NOSERVICE":
                    MessageBox.Show("Check Configuration", "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;

                case "NOTCLAIMED":
                    MessageBox.Show("Printer not claimed", "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;

                case "OFFLINE":
                    MessageBox.Show("Printer offline", "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;

                // A Success code shows "Success" under the same Hand icon as the errors. The
                // handlers reach this method only from their catch blocks or with a code they
                // build, so this case needs an exception that carries Success.
                case "SUCCESS":
                    MessageBox.Show("Success", "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;

                // The journal labels share their texts with the receipt labels below. A box
                // reading "Cartridge empty", "No Cartridge", "Out of Paper" or "Head cleaning in
                // progress" therefore does not say which station raised it.
                case "EXTENEDERRORJRNCARTRIDGEEMPTY":
                    MessageBox.Show("Cartridge empty", "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;

                case "EXTENEDERRORJRNCARTRIDGEREMOVED":
                    MessageBox.Show("No Cartridge", "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;

                case "EXTENEDERRORJRNEMPTY":
                    MessageBox.Show("Out of Paper", "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;

                case "EXTENEDERRORJRNHEADCLEANING":
                    MessageBox.Show("Head cleaning in progress", "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;

                case "EXTENEDERRORRECCARTRIDGEEMPTY":
                    MessageBox.Show("Cartridge empty", "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;

                case "EXTENEDERRORRECCARTRIDGEREMOVED":
                    MessageBox.Show("No Cartridge", "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;

                case "EXTENEDERRORRECEMPTY":
                    MessageBox.Show("Out of Paper", "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;

                case "EXTENEDERRORRECHEADCLEANING":
                    MessageBox.Show("Head cleaning in progress", "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
            }
            // From here on the match is on the message text only. Both sides are trimmed and
            // upper-cased, so case and surrounding spaces are ignored. Any other change in
            // wording, punctuation or language misses every check and reaches the raw display at
            // the end.
            str = objExcep.Message.ToString().Trim().ToUpper();
            // Both sides are upper-cased with the current culture's rules. Each literal has no
            // leading or trailing spaces, so trimming only the exception's side is enough for an
            // exact match.
            if (str == "The station specified by the PageModeStation property is not currently in page mode.".ToUpper())
            {
                MessageBox.Show("Set page mode", "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // Example: a message of " PageModePrintArea must be set to a valid value before this
            // action can be performed. " is trimmed and upper-cased, equals this upper-cased
            // literal, and shows "Set page mode print area".
            if (str == "PageModePrintArea must be set to a valid value before this action can be performed.".ToUpper())
            {
                MessageBox.Show("Set page mode print area", "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // The checks run in order and each returns on a match. All six texts differ, so at
            // most one of them can match a given message.
            if (str == "The PageModeStation property must be set to a valid printer station before this method can be called.".ToUpper())
            {
                MessageBox.Show("Set page mode Station", "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // A code with no switch case, such as Illegal, lands here when its message is exactly
            // this sentence, and the technician sees "Illegal Operation" instead of the full text.
            if (str == "An attempt was made to perform an illegal or unsupported operation with the device, or an invalid parameter value was used.".ToUpper())
            {
                MessageBox.Show("Illegal Operation", "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (str == "An invalid property value was specified.".ToUpper())
            {
                MessageBox.Show("Invalid property value", "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (str == "An invalid parameter value was specified.".ToUpper())
            {
                MessageBox.Show("Invalid parameter value", "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // The original message is shown here, not the upper-cased copy held in str, so the
            // technician sees the service object's own wording.
            MessageBox.Show(objExcep.Message.ToString(), "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Builds a report of PosPrinter properties as "Name=value" lines separated by CRLF. Each
        /// value is read from the printer at the time of the call. The first getter that throws
        /// aborts the whole report, because the catch only rethrows; no partial text is returned.
        /// </summary>
        private StringBuilder ViewProperties()
        {
            // builder2 is declared outside the try so the finished report can be returned after
            // it. It is assigned only at the end of the try, once every read has succeeded.
            StringBuilder builder2;
            try
            {
                // The builder is local to this call, so each call starts a fresh report and never
                // appends to the text of an earlier one.
                StringBuilder builder = new StringBuilder();
                // str holds the BinaryConversion text. For a legacy object whose conversion is
                // neither Nibble nor Decimal it stays empty, giving a blank "BinaryConversion ="
                // line; for any other printer it becomes "None".
                string str = string.Empty;
                string str2 = string.Empty;
                new Version();
                // Only objects implementing ILegacyControlObject expose BinaryConversion and the
                // control object fields; any other printer is reported as None.
                if (this.objPOSPrinter is ILegacyControlObject)
                {
                    // Each test casts again. The checks exclude each other, so the Decimal branch
                    // runs only when Nibble did not match.
                    if (((ILegacyControlObject) this.objPOSPrinter).BinaryConversion == BinaryConversion.Nibble)
                    {
                        str = "Nibble";
                    }
                    else if (((ILegacyControlObject) this.objPOSPrinter).BinaryConversion == BinaryConversion.Decimal)
                    {
                        str = "Decimal";
                    }
                    str2 = ((ILegacyControlObject) this.objPOSPrinter).ControlObjectDescription;
                    string controlObjectVersion = ((ILegacyControlObject) this.objPOSPrinter).ControlObjectVersion.ToString();
                }
                else
                {
                    str = "None";
                }
                // The header and its underline of 16 '=' characters end with the same CRLF break
                // as every property line.
                builder.Append("UPOS Properties:");
                builder.Append("\r\n");
                builder.Append("================");
                builder.Append("\r\n");
                // Each line is the name, "=" and the value's ToString text, so a false AsyncMode
                // gives "AsyncMode=False". Values are read one at a time, so a property that
                // changes while the report is built can disagree with a line written earlier.
                builder.Append("AsyncMode=").Append(this.objPOSPrinter.AsyncMode.ToString());
                builder.Append("\r\n");
                builder.Append("CapCharacterSet=").Append(this.objPOSPrinter.CapCharacterSet.ToString());
                builder.Append("\r\n");
                builder.Append("CapCompareFirmwareVersion=").Append(this.objPOSPrinter.CapCompareFirmwareVersion.ToString());
                builder.Append("\r\n");
                builder.Append("CapConcurrentJrnRec=").Append(this.objPOSPrinter.CapConcurrentJrnRec.ToString());
                builder.Append("\r\n");
                builder.Append("CapConcurrentRecSlp=").Append(this.objPOSPrinter.CapConcurrentRecSlp.ToString());
                builder.Append("\r\n");
                builder.Append("CapConcurrentJrnSlp=").Append(this.objPOSPrinter.CapConcurrentJrnSlp.ToString());
                builder.Append("\r\n");
                builder.Append("CapConcurrentPageMode=").Append(this.objPOSPrinter.CapConcurrentPageMode.ToString());
                builder.Append("\r\n");
                builder.Append("CapCoverSensor=").Append(this.objPOSPrinter.CapCoverSensor.ToString());
                builder.Append("\r\n");
                builder.Append("CapJrn2Color=").Append(this.objPOSPrinter.CapJrn2Color.ToString());
                builder.Append("\r\n");
                builder.Append("CapJrnBold=").Append(this.objPOSPrinter.CapJrnBold.ToString());
                builder.Append("\r\n");
                builder.Append("CapJrnCartridgeSensor=").Append(this.objPOSPrinter.CapJrnCartridgeSensor.ToString());
                builder.Append("\r\n");
                builder.Append("CapJrnColor=").Append(this.objPOSPrinter.CapJrnColor.ToString());
                builder.Append("\r\n");
                builder.Append("CapJrnDHigh=").Append(this.objPOSPrinter.CapJrnDHigh.ToString());
                builder.Append("\r\n");
                builder.Append("CapJrnDWide=").Append(this.objPOSPrinter.CapJrnDWide.ToString());
                builder.Append("\r\n");
                builder.Append("CapJrnDWideDHigh=").Append(this.objPOSPrinter.CapJrnDWideDHigh.ToString());
                builder.Append("\r\n");
                builder.Append("CapJrnEmptySensor=").Append(this.objPOSPrinter.CapJrnEmptySensor.ToString());
                builder.Append("\r\n");
                builder.Append("CapJrnItalic=").Append(this.objPOSPrinter.CapJrnItalic.ToString());
                builder.Append("\r\n");
                builder.Append("CapJrnNearEndSensor=").Append(this.objPOSPrinter.CapJrnNearEndSensor.ToString());
                builder.Append("\r\n");
                builder.Append("CapJrnPresent=").Append(this.objPOSPrinter.CapJrnPresent.ToString());
                builder.Append("\r\n");
                builder.Append("CapJrnUnderline=").Append(this.objPOSPrinter.CapJrnUnderline.ToString());
                builder.Append("\r\n");
                builder.Append("CapMapCharacterSet=").Append(this.objPOSPrinter.CapMapCharacterSet.ToString());
                builder.Append("\r\n");
                builder.Append("CapPowerReporting=").Append(this.objPOSPrinter.CapPowerReporting.ToString());
                builder.Append("\r\n");
                builder.Append("CapRecPresent=").Append(this.objPOSPrinter.CapRecPresent.ToString());
                builder.Append("\r\n");
                builder.Append("CapRec2Color=").Append(this.objPOSPrinter.CapRec2Color.ToString());
                builder.Append("\r\n");
                builder.Append("CapRecBarCode=").Append(this.objPOSPrinter.CapRecBarCode.ToString());
                builder.Append("\r\n");
                builder.Append("CapRecBitmap=").Append(this.objPOSPrinter.CapRecBitmap.ToString());
                builder.Append("\r\n");
                builder.Append("CapRecBold=").Append(this.objPOSPrinter.CapRecBold.ToString());
                builder.Append("\r\n");
                builder.Append("CapRecCartridgeSensor=").Append(this.objPOSPrinter.CapRecCartridgeSensor.ToString());
                builder.Append("\r\n");
                builder.Append("CapRecColor=").Append(this.objPOSPrinter.CapRecColor.ToString());
                builder.Append("\r\n");
                builder.Append("CapRecDHigh=").Append(this.objPOSPrinter.CapRecDHigh.ToString());
                builder.Append("\r\n");
                builder.Append("CapRecDWide=").Append(this.objPOSPrinter.CapRecDWide.ToString());
                builder.Append("\r\n");
                builder.Append("CapRecDWideDHigh=").Append(this.objPOSPrinter.CapRecDWideDHigh.ToString());
                builder.Append("\r\n");
                builder.Append("CapRecEmptySensor=").Append(this.objPOSPrinter.CapRecEmptySensor.ToString());
                builder.Append("\r\n");
                builder.Append("CapRecItalic=").Append(this.objPOSPrinter.CapRecItalic.ToString());
                builder.Append("\r\n");
                builder.Append("CapRecLeft90=").Append(this.objPOSPrinter.CapRecLeft90.ToString());
                builder.Append("\r\n");
                builder.Append("CapRecRight90=").Append(this.objPOSPrinter.CapRecRight90.ToString());
                builder.Append("\r\n");
                builder.Append("CapRecRotate180=").Append(this.objPOSPrinter.CapRecRotate180.ToString());
                builder.Append("\r\n");
                builder.Append("CapRecNearEndSensor=").Append(this.objPOSPrinter.CapRecNearEndSensor.ToString());
                builder.Append("\r\n");
                builder.Append("CapRecStamp=").Append(this.objPOSPrinter.CapRecStamp.ToString());
                builder.Append("\r\n");
                builder.Append("CapRecUnderline=").Append(this.objPOSPrinter.CapRecUnderline.ToString());
                builder.Append("\r\n");
                builder.Append("CapSlp2Color=").Append(this.objPOSPrinter.CapSlp2Color.ToString());
                builder.Append("\r\n");
                builder.Append("CapSlpBarCode=").Append(this.objPOSPrinter.CapSlpBarCode.ToString());
                builder.Append("\r\n");
                builder.Append("CapSlpBitmap=").Append(this.objPOSPrinter.CapSlpBitmap.ToString());
                builder.Append("\r\n");
                builder.Append("CapSlpBold=").Append(this.objPOSPrinter.CapSlpBold.ToString());
                builder.Append("\r\n");
                builder.Append("CapSlpBothSidesPrint=").Append(this.objPOSPrinter.CapSlpBothSidesPrint.ToString());
                builder.Append("\r\n");
                builder.Append("CapSlpCartridgeSensor=").Append(this.objPOSPrinter.CapSlpCartridgeSensor.ToString());
                builder.Append("\r\n");
                builder.Append("CapSlpColor=").Append(this.objPOSPrinter.CapSlpColor.ToString());
                builder.Append("\r\n");
                builder.Append("CapSlpDHigh=").Append(this.objPOSPrinter.CapSlpDHigh.ToString());
                builder.Append("\r\n");
                builder.Append("CapSlpDWide=").Append(this.objPOSPrinter.CapSlpDWide.ToString());
                builder.Append("\r\n");
                builder.Append("CapSlpDWideDHigh=").Append(this.objPOSPrinter.CapSlpDWideDHigh.ToString());
                builder.Append("\r\n");
                builder.Append("CapSlpEmptySensor=").Append(this.objPOSPrinter.CapSlpEmptySensor.ToString());
                builder.Append("\r\n");
                builder.Append("CapSlpFullSlip=").Append(this.objPOSPrinter.CapSlpFullSlip.ToString());
                builder.Append("\r\n");
                builder.Append("CapSlpItalic=").Append(this.objPOSPrinter.CapSlpItalic.ToString());
                builder.Append("\r\n");
                builder.Append("CapSlpLeft90=").Append(this.objPOSPrinter.CapSlpLeft90.ToString());
                builder.Append("\r\n");
                builder.Append("CapSlpNearEndSensor=").Append(this.objPOSPrinter.CapSlpNearEndSensor.ToString());
                builder.Append("\r\n");
                builder.Append("CapSlpPageMode=").Append(this.objPOSPrinter.CapSlpPageMode.ToString());
                builder.Append("\r\n");
                builder.Append("CapSlpPresent=").Append(this.objPOSPrinter.CapSlpPresent.ToString());
                builder.Append("\r\n");
                builder.Append("CapSlpRight90=").Append(this.objPOSPrinter.CapSlpRight90.ToString());
                builder.Append("\r\n");
                builder.Append("CapSlpRotate180=").Append(this.objPOSPrinter.CapSlpRotate180.ToString());
                builder.Append("\r\n");
                builder.Append("CapSlpUnderline=").Append(this.objPOSPrinter.CapSlpUnderline.ToString());
                builder.Append("\r\n");
                // This is the same capability that btnRetrieveStatistics_Click tests before it
                // calls RetrieveStatistics.
                builder.Append("CapStatisticsReporting=").Append(this.objPOSPrinter.CapStatisticsReporting.ToString());
                builder.Append("\r\n");
                builder.Append("CapTransaction=").Append(this.objPOSPrinter.CapTransaction.ToString());
                builder.Append("\r\n");
                builder.Append("CapUpdateFirmware=").Append(this.objPOSPrinter.CapUpdateFirmware.ToString());
                builder.Append("\r\n");
                builder.Append("CapUpdateStatistics=").Append(this.objPOSPrinter.CapUpdateStatistics.ToString());
                builder.Append("\r\n");
                builder.Append("CartridgeNotify=").Append(this.objPOSPrinter.CartridgeNotify.ToString());
                builder.Append("\r\n");
                // CheckHealthText is read as it stands. This method never calls CheckHealth, so
                // the text reflects whatever check, if any, ran before.
                builder.Append("CheckHealthText=").Append(this.objPOSPrinter.CheckHealthText.ToString());
                builder.Append("\r\n");
                // Claimed here, DeviceEnabled a few lines below and State together show whether
                // the printer is in the state the button calls expect.
                builder.Append("Claimed=").Append(this.objPOSPrinter.Claimed.ToString());
                builder.Append("\r\n");
                builder.Append("State=").Append(this.objPOSPrinter.State.ToString());
                builder.Append("\r\n");
                builder.Append("Compatibility=").Append(this.objPOSPrinter.Compatibility.ToString());
                builder.Append("\r\n");
                builder.Append("DeviceDescription=").Append(this.objPOSPrinter.DeviceDescription.ToString());
                builder.Append("\r\n");
                builder.Append("DeviceEnabled=").Append(this.objPOSPrinter.DeviceEnabled.ToString());
                builder.Append("\r\n");
                builder.Append("ErrorLevel=").Append(this.objPOSPrinter.ErrorLevel.ToString());
                builder.Append("\r\n");
                builder.Append("ErrorStation=").Append(this.objPOSPrinter.ErrorStation.ToString());
                builder.Append("\r\n");
                // Every value goes through ToString. If any string-valued getter returns null,
                // that throws a NullReferenceException, the catch rethrows it, and the whole
                // report is lost.
                builder.Append("ErrorString=").Append(this.objPOSPrinter.ErrorString.ToString());
                builder.Append("\r\n");
                builder.Append("FlagWhenIdle=").Append(this.objPOSPrinter.FlagWhenIdle.ToString());
                builder.Append("\r\n");
                builder.Append("FreezeEvents=").Append(this.objPOSPrinter.FreezeEvents.ToString());
                builder.Append("\r\n");
                builder.Append("MapCharacterSet=").Append(this.objPOSPrinter.MapCharacterSet.ToString());
                builder.Append("\r\n");
                builder.Append("MapMode=").Append(this.objPOSPrinter.MapMode.ToString());
                builder.Append("\r\n");
                builder.Append("OutputId=").Append(this.objPOSPrinter.OutputId.ToString());
                builder.Append("\r\n");
                // The page-mode values are read whether or not the device reports page-mode
                // capability. A getter that throws for that reason ends the report at this point.
                builder.Append("PageModeArea=").Append(this.objPOSPrinter.PageModeArea.ToString());
                builder.Append("\r\n");
                builder.Append("PageModeDescriptor=").Append(this.objPOSPrinter.PageModeDescriptor.ToString());
                builder.Append("\r\n");
                builder.Append("PageModeHorizontalPosition=").Append(this.objPOSPrinter.PageModeHorizontalPosition.ToString());
                builder.Append("\r\n");
                builder.Append("PageModePrintArea=").Append(this.objPOSPrinter.PageModePrintArea.ToString());
                builder.Append("\r\n");
                builder.Append("PageModePrintDirection=").Append(this.objPOSPrinter.PageModePrintDirection.ToString());
                builder.Append("\r\n");
                builder.Append("PageModeStation=").Append(this.objPOSPrinter.PageModeStation.ToString());
                builder.Append("\r\n");
                builder.Append("PageModeVerticalPosition=").Append(this.objPOSPrinter.PageModeVerticalPosition.ToString());
                builder.Append("\r\n");
                builder.Append("PowerNotify=").Append(this.objPOSPrinter.PowerNotify.ToString());
                builder.Append("\r\n");
                builder.Append("PowerState=").Append(this.objPOSPrinter.PowerState.ToString());
                builder.Append("\r\n");
                // From this label on, names are followed by " =" with a space. Anything that
                // splits the report on "=" must trim the key.
                builder.Append("RotateSpecial =").Append(this.objPOSPrinter.RotateSpecial.ToString());
                builder.Append("\r\n");
                builder.Append("CapRecMarkFeed =").Append(this.objPOSPrinter.CapRecMarkFeed.ToString());
                builder.Append("\r\n");
                builder.Append("CapRecPageMode =").Append(this.objPOSPrinter.CapRecPageMode.ToString());
                builder.Append("\r\n");
                builder.Append("CapRecPaperCut =").Append(this.objPOSPrinter.CapRecPaperCut.ToString());
                builder.Append("\r\n");
                // str is already a string, so ToString returns it as is. Its value is the one
                // chosen in the ILegacyControlObject block above.
                builder.Append("BinaryConversion =").Append(str.ToString());
                builder.Append("\r\n");
                // Both control-object lines carry fixed literal text, so they read the same for
                // every printer.
                builder.Append("ControlObjectDescription =").Append("Test Application");
                builder.Append("\r\n");
                builder.Append("ControlObjectVersion =").Append("1.1.9.0");
                builder.Append("\r\n");
                builder.Append("ServiceObjectDescription =").Append(this.objPOSPrinter.ServiceObjectDescription.ToString());
                builder.Append("\r\n");
                builder.Append("ServiceObjectVersion =").Append(this.objPOSPrinter.ServiceObjectVersion.ToString());
                builder.Append("\r\n");
                // PhysicalDeviceName is filled from DeviceName, and PhysicalDeviceDescription from
                // DeviceDescription, so the same description appears twice in the report.
                builder.Append("PhysicalDeviceName =").Append(this.objPOSPrinter.DeviceName.ToString());
                builder.Append("\r\n");
                builder.Append("PhysicalDeviceDescription =").Append(this.objPOSPrinter.DeviceDescription.ToString());
                builder.Append("\r\n");
                // The blank line separates the device-wide block above from the station values and
                // lists below.
                builder.Append("\r\n");
                // The station block after the blank line lists the Jrn values first, then the Rec
                // values, then the joined lists.
                builder.Append("CharacterSet=").Append(this.objPOSPrinter.CharacterSet.ToString());
                builder.Append("\r\n");
                builder.Append("CoverOpen=").Append(this.objPOSPrinter.CoverOpen.ToString());
                builder.Append("\r\n");
                builder.Append("JrnCartridgeState=").Append(this.objPOSPrinter.JrnCartridgeState.ToString());
                builder.Append("\r\n");
                builder.Append("JrnCurrentCartridge=").Append(this.objPOSPrinter.JrnCurrentCartridge.ToString());
                builder.Append("\r\n");
                builder.Append("JrnEmpty=").Append(this.objPOSPrinter.JrnEmpty.ToString());
                builder.Append("\r\n");
                builder.Append("JrnLetterQuality=").Append(this.objPOSPrinter.JrnLetterQuality.ToString());
                builder.Append("\r\n");
                builder.Append("JrnLineChars=").Append(this.objPOSPrinter.JrnLineChars.ToString());
                builder.Append("\r\n");
                builder.Append("JrnLineHeight=").Append(this.objPOSPrinter.JrnLineHeight.ToString());
                builder.Append("\r\n");
                builder.Append("JrnLineSpacing=").Append(this.objPOSPrinter.JrnLineSpacing.ToString());
                builder.Append("\r\n");
                builder.Append("JrnLineWidth=").Append(this.objPOSPrinter.JrnLineWidth.ToString());
                builder.Append("\r\n");
                builder.Append("JrnNearEnd=").Append(this.objPOSPrinter.JrnNearEnd.ToString());
                builder.Append("\r\n");
                builder.Append("RecCartridgeState=").Append(this.objPOSPrinter.RecCartridgeState.ToString());
                builder.Append("\r\n");
                builder.Append("RecCurrentCartridge=").Append(this.objPOSPrinter.RecCurrentCartridge.ToString());
                builder.Append("\r\n");
                builder.Append("RecEmpty=").Append(this.objPOSPrinter.RecEmpty.ToString());
                builder.Append("\r\n");
                builder.Append("RecLetterQuality=").Append(this.objPOSPrinter.RecLetterQuality.ToString());
                builder.Append("\r\n");
                builder.Append("RecLineChars=").Append(this.objPOSPrinter.RecLineChars.ToString());
                builder.Append("\r\n");
                builder.Append("RecLineHeight=").Append(this.objPOSPrinter.RecLineHeight.ToString());
                builder.Append("\r\n");
                builder.Append("RecLineSpacing=").Append(this.objPOSPrinter.RecLineSpacing.ToString());
                builder.Append("\r\n");
                builder.Append("RecLinesToPaperCut=").Append(this.objPOSPrinter.RecLinesToPaperCut.ToString());
                builder.Append("\r\n");
                builder.Append("RecLineWidth=").Append(this.objPOSPrinter.RecLineWidth.ToString());
                builder.Append("\r\n");
                builder.Append("RecNearEnd=").Append(this.objPOSPrinter.RecNearEnd.ToString());
                builder.Append("\r\n");
                builder.Append("RecSidewaysMaxChars=").Append(this.objPOSPrinter.RecSidewaysMaxChars.ToString());
                builder.Append("\r\n");
                builder.Append("RecSidewaysMaxLines=").Append(this.objPOSPrinter.RecSidewaysMaxLines.ToString());
                builder.Append("\r\n");
                // str2 is reused as the join buffer for each list and reset before each one. Items
                // are joined with commas and no spaces: a RecLineCharsList of {42, 56} gives
                // "RecLineCharsList Values=42,56". An empty list leaves the value blank.
                str2 = string.Empty;
                // The Length test and each element come from a fresh property read on every pass.
                // A list of n items therefore costs 2n + 1 getter calls: n + 1 Length tests and n
                // element reads.
                for (int j = 0; j < this.objPOSPrinter.FontTypefaceList.Length; j++)
                {
                    // The first item is copied without a comma and each later one gets a comma in
                    // front, so a two-item list {"A", "B"} builds "A" and then "A,B".
                    if (str2.Length > 0)
                    {
                        str2 = str2 + "," + this.objPOSPrinter.FontTypefaceList[j].ToString();
                    }
                    else
                    {
                        str2 = this.objPOSPrinter.FontTypefaceList[j].ToString();
                    }
                }
                builder.Append("FontTypefaceList Values=").Append(str2);
                builder.Append("\r\n");
                // str2 is cleared so the previous list's text does not carry into this line. Every
                // list below repeats this reset.
                str2 = string.Empty;
                for (int k = 0; k < this.objPOSPrinter.RecBarCodeRotationList.Length; k++)
                {
                    if (str2.Length > 0)
                    {
                        str2 = str2 + "," + this.objPOSPrinter.RecBarCodeRotationList[k].ToString();
                    }
                    else
                    {
                        str2 = this.objPOSPrinter.RecBarCodeRotationList[k].ToString();
                    }
                }
                builder.Append("RecBarCodeRotationList Values=").Append(str2);
                builder.Append("\r\n");
                str2 = string.Empty;
                for (int m = 0; m < this.objPOSPrinter.RecBitmapRotationList.Length; m++)
                {
                    if (str2.Length > 0)
                    {
                        str2 = str2 + "," + this.objPOSPrinter.RecBitmapRotationList[m].ToString();
                    }
                    else
                    {
                        str2 = this.objPOSPrinter.RecBitmapRotationList[m].ToString();
                    }
                }
                builder.Append("RecBitmapRotationList Values=").Append(str2);
                builder.Append("\r\n");
                str2 = string.Empty;
                for (int i = 0; i < this.objPOSPrinter.RecLineCharsList.Length; i++)
                {
                    if (str2.Length > 0)
                    {
                        str2 = str2 + "," + this.objPOSPrinter.RecLineCharsList[i].ToString();
                    }
                    else
                    {
                        str2 = this.objPOSPrinter.RecLineCharsList[i].ToString();
                    }
                }
                builder.Append("RecLineCharsList Values=").Append(str2);
                builder.Append("\r\n");
                str2 = string.Empty;
                for (int n = 0; n < this.objPOSPrinter.JrnLineCharsList.Length; n++)
                {
                    if (str2.Length > 0)
                    {
                        str2 = str2 + "," + this.objPOSPrinter.JrnLineCharsList[n].ToString();
                    }
                    else
                    {
                        str2 = this.objPOSPrinter.JrnLineCharsList[n].ToString();
                    }
                }
                builder.Append("JrnLineCharsList Values=").Append(str2);
                builder.Append("\r\n");
                str2 = string.Empty;
                // CharacterSetList is the last line, and the report ends with the CRLF after it,
                // so splitting the text on CRLF gives one empty trailing entry.
                for (int num6 = 0; num6 < this.objPOSPrinter.CharacterSetList.Length; num6++)
                {
                    if (str2.Length > 0)
                    {
                        str2 = str2 + "," + this.objPOSPrinter.CharacterSetList[num6].ToString();
                    }
                    else
                    {
                        str2 = this.objPOSPrinter.CharacterSetList[num6].ToString();
                    }
                }
                builder.Append("CharacterSetList Values=").Append(str2);
                builder.Append("\r\n");
                // This line is reached only when every read above has succeeded.
                builder2 = builder;
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return builder2;
        }

        /// <summary>
        /// Each button handler makes one call with fixed test arguments and routes failures the
        /// same way. A PosControlException goes to RaiseException, a reflection-invocation failure
        /// gets a checklist of likely causes, and anything else shows its raw message. A call that
        /// completes shows nothing.
        /// </summary>
        private void btnPrintTwoNormal_Click(object sender, EventArgs e)
        {
            // The call sits alone in the try, so the catch sees only failures from PrintTwoNormal
            // itself or from a null objPOSPrinter.
            try
            {
                // Prints fixed test text on the journal and receipt stations in one call. A device
                // that cannot do this reports an error, which is shown through the catch below.
                this.objPOSPrinter.PrintTwoNormal(PrinterStation.TwoReceiptJournal, "Test1", "Test2");
            }
            catch (Exception exception)
            {
                // PosControlException is tested first because RaiseException accepts only that
                // type. After the is test, the cast cannot fail.
                if (exception is PosControlException)
                {
                    this.RaiseException((PosControlException) exception);
                }
                else if (exception.Message.ToString() == "Exception has been thrown by the target of an invocation.")
                {
                    // This box is shown when the message equals the runtime's English text for a
                    // TargetInvocationException. The comparison is exact, case-sensitive and
                    // untrimmed, unlike RaiseException's, so any other wording skips it.
                    MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)", "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    // Anything else, such as the NullReferenceException from a form built without
                    // a printer, shows its own message.
                    MessageBox.Show(exception.Message.ToString(), "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Like every handler here, it catches the failure and returns normally, so the dialog
        /// stays open after an error and the button can be pressed again.
        /// </summary>
        private void btnBeginInsertion_Click(object sender, EventArgs e)
        {
            // With 10 ms the slip must be there almost at once. A wait that runs out comes back as
            // a Timeout code, which has no case in RaiseException and so is shown by its message
            // text.
            try
            {
                // The argument is the time, in milliseconds, allowed for the slip to be inserted.
                this.objPOSPrinter.BeginInsertion(10);
            }
            catch (Exception exception)
            {
                // This error routing is repeated in each handler rather than kept in a shared
                // helper, so a change to it must be made in every copy.
                if (exception is PosControlException)
                {
                    this.RaiseException((PosControlException) exception);
                }
                else if (exception.Message.ToString() == "Exception has been thrown by the target of an invocation.")
                {
                    MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)", "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    MessageBox.Show(exception.Message.ToString(), "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// EndInsertion pairs with btnBeginInsertion_Click. They are separate buttons, so the
        /// technician presses them in turn.
        /// </summary>
        private void btnEndInsertion_Click(object sender, EventArgs e)
        {
            try
            {
                // Completes the insertion started by BeginInsertion. Pressed on its own, it gets
                // the device's error, shown through the catch below.
                this.objPOSPrinter.EndInsertion();
            }
            catch (Exception exception)
            {
                if (exception is PosControlException)
                {
                    this.RaiseException((PosControlException) exception);
                }
                else if (exception.Message.ToString() == "Exception has been thrown by the target of an invocation.")
                {
                    MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)", "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    MessageBox.Show(exception.Message.ToString(), "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        private void btnDirectIO_Click(object sender, EventArgs e)
        {
            try
            {
                object data = new object();
                this.objPOSPrinter.DirectIO(1, 2, data);
            }
            catch (Exception exception)
            {
                if (exception is PosControlException)
                {
                    this.RaiseException((PosControlException) exception);
                }
                else if (exception.Message.ToString() == "Exception has been thrown by the target of an invocation.")
                {
                    MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)", "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    MessageBox.Show(exception.Message.ToString(), "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        private void btnCompareFirmware_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// ResetStatistics is called without checking any capability, unlike
        /// btnRetrieveStatistics_Click, so a device that cannot do it answers with its own error.
        /// </summary>
        private void btnResetStatistics_Click(object sender, EventArgs e)
        {
            try
            {
                // The no-argument call asks the device to reset every resettable statistic.
                // Counters the technician has not yet read with RetrieveStatistics are cleared
                // too.
                this.objPOSPrinter.ResetStatistics();
            }
            catch (Exception exception)
            {
                if (exception is PosControlException)
                {
                    this.RaiseException((PosControlException) exception);
                }
                else if (exception.Message.ToString() == "Exception has been thrown by the target of an invocation.")
                {
                    MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)", "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    MessageBox.Show(exception.Message.ToString(), "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// This is the only handler that shows something when its call succeeds: the statistics
        /// text returned by the device.
        /// </summary>
        private void btnRetrieveStatistics_Click(object sender, EventArgs e)
        {
            try
            {
                // The device is asked for statistics only when it reports statistics capability.
                // Otherwise the message path below runs, and RetrieveStatistics is never called.
                if (this.objPOSPrinter.CapStatisticsReporting)
                {
                    // The returned statistics string is shown unparsed, in a message box with no
                    // caption.
                    string messageBoxText = this.objPOSPrinter.RetrieveStatistics();
                    MessageBox.Show(messageBoxText);
                }
                else
                {
                    // This plain box is followed by RaiseException's box, which carries the same
                    // text. A device without statistics capability therefore produces two boxes,
                    // one after the other.
                    MessageBox.Show("Set CapStatisticsReporting property to true");
                    // The exception built here carries ErrorCode.Illegal, which has no case in
                    // RaiseException. Its text also matches none of the known messages, so
                    // RaiseException shows this same text unchanged.
                    this.RaiseException(new PosControlException("Set CapStatisticsReporting property to true", ErrorCode.Illegal));
                }
            }
            catch (Exception exception)
            {
                // The catch also covers failures from reading CapStatisticsReporting itself, as
                // well as from RetrieveStatistics.
                if (exception is PosControlException)
                {
                    this.RaiseException((PosControlException) exception);
                }
                else if (exception.Message.ToString() == "Exception has been thrown by the target of an invocation.")
                {
                    MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)", "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    MessageBox.Show(exception.Message.ToString(), "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// No capability is tested before the call, so whether the request is accepted is up to the
        /// device.
        /// </summary>
        private void btnUpdateStatistics_Click(object sender, EventArgs e)
        {
            try
            {
                new object();
                // The ten entries are never filled in, so this exercises the device's
                // UpdateStatistics call without supplying any specific statistic values.
                Statistic[] statisticArray = new Statistic[10];
                this.objPOSPrinter.UpdateStatistics(statisticArray);
            }
            catch (Exception exception)
            {
                if (exception is PosControlException)
                {
                    this.RaiseException((PosControlException) exception);
                }
                else if (exception.Message.ToString() == "Exception has been thrown by the target of an invocation.")
                {
                    MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)", "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    MessageBox.Show(exception.Message.ToString(), "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        private void btnUpdateFirmware_Click(object sender, EventArgs e)
        {
        }

        private void btnBeginRemoval_Click(object sender, EventArgs e)
        {
            try
            {
                // The argument is the time, in milliseconds, allowed for the slip to be removed.
                this.objPOSPrinter.BeginRemoval(10);
            }
            catch (Exception exception)
            {
                if (exception is PosControlException)
                {
                    this.RaiseException((PosControlException) exception);
                }
                else if (exception.Message.ToString() == "Exception has been thrown by the target of an invocation.")
                {
                    MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)", "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    MessageBox.Show(exception.Message.ToString(), "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        private void btnEndRemoval_Click(object sender, EventArgs e)
        {
            try
            {
                // Completes the removal started by BeginRemoval. Pressed on its own, it gets the
                // device's error, shown through the catch below.
                this.objPOSPrinter.EndRemoval();
            }
            catch (Exception exception)
            {
                if (exception is PosControlException)
                {
                    this.RaiseException((PosControlException) exception);
                }
                else if (exception.Message.ToString() == "Exception has been thrown by the target of an invocation.")
                {
                    MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)", "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    MessageBox.Show(exception.Message.ToString(), "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Side2 is fixed in this handler, so the dialog offers no way to ask for the other side.
        /// </summary>
        private void btnChangePrintSide_Click(object sender, EventArgs e)
        {
            try
            {
                // Asks for printing on side 2 of the slip. This applies to devices that report
                // CapSlpBothSidesPrint; others return an error through the catch below.
                this.objPOSPrinter.ChangePrintSide(PrinterSide.Side2);
            }
            catch (Exception exception)
            {
                if (exception is PosControlException)
                {
                    this.RaiseException((PosControlException) exception);
                }
                else if (exception.Message.ToString() == "Exception has been thrown by the target of an invocation.")
                {
                    MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)", "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    MessageBox.Show(exception.Message.ToString(), "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        private void btnPrintMemoryBitmap_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// This is the handler subscribed to the CompareFirmware button. The comparison result is
        /// not kept, so only a failure produces a message.
        /// </summary>
        private void btnComparefirmware_Click(object sender, EventArgs e)
        {
            // The argument is a fixed empty string. Whatever the device does with it, a failure
            // arrives through the catch below.
            try
            {
                this.objPOSPrinter.CompareFirmwareVersion("");
            }
            catch (Exception exception)
            {
                if (exception is PosControlException)
                {
                    this.RaiseException((PosControlException) exception);
                }
                else if (exception.Message.ToString() == "Exception has been thrown by the target of an invocation.")
                {
                    MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)", "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    MessageBox.Show(exception.Message.ToString(), "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// This is the handler subscribed to the UpdateFirmware button. Only a failure produces a
        /// message; a call that returns shows nothing.
        /// </summary>
        private void btnUpdatefirmware_Click(object sender, EventArgs e)
        {
            try
            {
                // UpdateFirmware also gets a fixed empty string, and its failure handling is the
                // same as in every other handler.
                this.objPOSPrinter.UpdateFirmware("");
            }
            catch (Exception exception)
            {
                if (exception is PosControlException)
                {
                    this.RaiseException((PosControlException) exception);
                }
                else if (exception.Message.ToString() == "Exception has been thrown by the target of an invocation.")
                {
                    MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)", "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    MessageBox.Show(exception.Message.ToString(), "Norvik OPOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }
    }
}
