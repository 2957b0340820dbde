/*
 * Fills the device manager form with default settings for the printer named in cmbDeviceName, and
 * adds or removes the kiosk tab. LoadValues loads the defaults XML into a RALREVEXDeviceconfig and
 * asks objReadPrinterNames for the printer's language. It then reads values into form fields from
 * the "cpcl" or "zpl" node of that XML and from the printer's own properties, copies them into the
 * controls, and finally calls LoadKioskProperties. LoadKioskProperties sets flagKiosk and removes
 * a fourth tab page if present; ShowKioskSettings builds that page and narrows the mode, media and
 * operation lists. ReadKioskProperties and ResetKioskProperties fill the kiosk controls, and small
 * helpers turn stored codes into combo box text; every method rethrows what it catches.
 */
using System;
using CustomInstaller;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GallaTia;
using Microsoft.Win32;
#pragma warning disable 0168
#pragma warning disable 0162
namespace DeviceManager
{
    /// <summary>
    /// Summary description for DeviceManager
    /// </summary>
    public partial class DeviceManager : System.Windows.Forms.Form
    {
        #region "Form event-procedures"

        /// <summary>
        /// Resets the form for the printer currently named in cmbDeviceName. That name must be one
        /// objReadPrinterNames knows, because its language picks the branch. If the language
        /// matches neither the CPCL nor the ZPL constant, no branch runs: only the port selections,
        /// the cleared IP text and LoadKioskProperties take effect.
        /// </summary>
        private void LoadValues()
        {
            try
            {
                // Index 0 is chosen only when the list has items, since setting SelectedIndex to 0
                // on an empty ComboBox throws ArgumentOutOfRangeException. The serial block below
                // runs after this one, so when both lists have items portName ends as "COM1" until
                // a language branch replaces it with the stored port name.
                if (cmbParallelPortName.Items.Count == 0)
                    cmbParallelPortName.SelectedIndex = -1;
                else
                {
                    cmbParallelPortName.SelectedIndex = 0;
                    portName = "LPT1";
                }

                if (cmbPortName.Items.Count == 0)
                    cmbPortName.SelectedIndex = -1;
                else
                {
                    cmbPortName.SelectedIndex = 0;
                    portName = "COM1";
                }

                int result = 0;

                // The IP text is cleared for every language, including one that matches neither
                // branch.
                cmbIPAddress.Text = string.Empty;

                RALREVEXDeviceconfig objDF = new RALREVEXDeviceconfig();
                // A negative LoadXml result is treated as failure to load defaultvalues, and
                // TerminateApplication is called; zero or a positive result lets loading go on.
                result = objDF.LoadXml(defaultvalues);
                if (result < 0)
                {
                    TerminateApplication();
                }

                String logicalDeviceName = cmbDeviceName.Text.ToString();
                // The language is compared trimmed and case-insensitively against each constant; a
                // null result would make ToUpper throw NullReferenceException, which the outer
                // catch rethrows.
                string pmodel=objReadPrinterNames.GetPrinterLanguage(logicalDeviceName);
                if (pmodel.ToUpper().Trim() == constCPCLPrinter.ToUpper().Trim())
                {
                    // In the CPCL branch, serial, port, home position, media type, font and cutter
                    // defaults come from the "cpcl" node of the defaults XML. Units, label size,
                    // darkness, speed range, tracking mode, DPI and operation mode come from the
                    // printer's properties.
                    string nodename = "cpcl";

                    stopBit = objDF.ReadProperty(nodename, constStopBits);
                    dataBits = objDF.ReadProperty(nodename, constDataBits);
                    parity = objDF.ReadProperty(nodename, constParity);
                    flowControl = objDF.ReadProperty(nodename, constFlowControl);
                    bitsPerSec = objDF.ReadProperty(nodename, constBaudRate);
                    portName = objDF.ReadProperty(nodename, constPortName);
                    portNumber = objDF.ReadProperty(nodename, constPortNumber);
                    isCutterEquipped = objDF.ReadProperty(nodename, constIsCutterEquipped);
                    enableAuditLog = objDF.ReadProperty(nodename, constEnableAuditLog);
                    notifyTearOff = objDF.ReadProperty(nodename, constNotifyEnabled);
                    parOutBufSize = objDF.ReadProperty(nodename, constParOutBufSize);
                    
                    units = objReadPrinterNames.ReadProperty(cmbDeviceName.Text.ToString(), constUnits);
                    // This display is provisional; the units normalization further down assigns
                    // cmbUnits.Text again.
                    cmbUnits.Text = units.ToString();

                    labelLength = objReadPrinterNames.ReadProperty(cmbDeviceName.Text.ToString(), constLabelLength);
                    pageWidth = objReadPrinterNames.ReadProperty(cmbDeviceName.Text.ToString(), constPageWidth);
                    darkness = objReadPrinterNames.ReadProperty(cmbDeviceName.Text.ToString(), constDarkness);
                    // printspeedMax also picks the fixed default speed below, by string
                    // comparison: a maximum of "3" or "4" gives "2", and any other string, for
                    // example "5", "" or " 3", gives "4".
                    printspeedMax = objReadPrinterNames.ReadProperty(cmbDeviceName.Text.ToString(), constPrintSpeedMax);
                    printspeedMin = objReadPrinterNames.ReadProperty(cmbDeviceName.Text.ToString(), constPrintSpeedMin);
                    // The polling interval is fixed at "60" for CPCL rather than read from either
                    // source.
                    pollingInterval = "60";

                    // set these values manually because there is no such property in printer inf for print speed
                    if (printspeedMax == "3" || printspeedMax == "4")
                        printspeed = "2";
                    else
                        printspeed = "4";

                    lHomeLeft = objDF.ReadProperty(nodename, constLabelHomeLeft);
                    lHomeTop = objDF.ReadProperty(nodename, constLabelHomeTop);
                    mediaType = objDF.ReadProperty(nodename, constMediaType);
                    trackingMode = objReadPrinterNames.ReadProperty(cmbDeviceName.Text.ToString(), constTrackingMode);
                    dpiValue = objReadPrinterNames.ReadProperty(cmbDeviceName.Text.ToString(), constDPI);
                    RecLinesToPaperCut = objDF.ReadProperty(nodename, constRecLinesToPaperCut);
                    defaultFontSizeValue = objDF.ReadProperty(nodename, constDefaulFontSize);
                    defaultFontValue = objDF.ReadProperty(nodename, constDefaulFont);
                    try
                    {
                        // Only here is a failed read tolerated: it leaves OperationMode empty and
                        // loading continues. The ZPL branch reads the same property without this
                        // guard, so a failure there leaves LoadValues through the outer catch.
                        OperationMode = objReadPrinterNames.ReadProperty(cmbDeviceName.Text.ToString(), constOperationMode);
                    }                    
                    catch
                    {
                        OperationMode = string.Empty;
                    }

                    cmbStopBits.Text = stopBit;
                    cmbDataBits.Text = dataBits;
                    // Only the code "0" selects the first item; any other parity or flow control
                    // code leaves the current selection as it is, because ParityValues and
                    // FlowControlValues are not called here.
                    if (parity == "0")
                        cmbParity.SelectedIndex = 0;
                    if (flowControl == "0")
                        cmbFlowCtrl.SelectedIndex = 0;
                    cmbBitsPerSec.Text = bitsPerSec;
                    cmbPortName.Text = portName;
                    txtPortNumber.Text = portNumber;
                    txtParOutBufSize.Text = parOutBufSize;                    
                                                           
                    // load print speeds dynamic
                    int printSpeedMinVal = Convert.ToInt32(printspeedMin);
                    int printSpeedMaxVal = Convert.ToInt32(printspeedMax);
                    // The list is rebuilt from the integer range read above. A minimum of "2" and
                    // maximum of "5" give int items 2, 3, 4 and 5; a minimum above the maximum
                    // leaves the list empty; an empty or non-numeric string makes Convert.ToInt32
                    // throw FormatException.
                    cmbPrintSpeed.Items.Clear();
                    for (int counter = printSpeedMinVal; counter <= printSpeedMaxVal; counter++)
                        cmbPrintSpeed.Items.Add(counter);
                    
                    // CPCL items are bare integers, so the speed is written without a unit suffix.
                    PrintspeedCPCLValues(printspeed);
                    txtLabelLength.Text = labelLength;
                    txtPageWidth.Text = pageWidth;
                    txtDarkness.Text = darkness;
                    txtPollingInterval.Text = pollingInterval;

                    txtLabelHomeLeft.Text = lHomeLeft;
                    txtLabelHomeTop.Text = lHomeTop;
                    // A stored "Direct", in any case, is widened to "Direct Thermal" so the text
                    // matches the media list entry; other values are shown as read.
                    if (mediaType.ToUpper().Trim() == "Direct".ToUpper().Trim())
                        mediaType = "Direct Thermal";

                    cmbMediaType.Text = mediaType;
                    cmbMode.Text = trackingMode;

                    // For CPCL, units of "mm" in any case, or blank, are displayed as "Cm"; any
                    // other value, such as "Inches", is shown unchanged.
                    if (units.ToUpper().Trim() == "Mm".ToUpper().Trim() || units.Trim().Length == 0)
                        cmbUnits.Text = "Cm".Trim();
                    else
                        cmbUnits.Text = units;

                    chkMirrorImage.Checked = false;

                    // The cutter box is re-enabled here because ShowKioskSettings disables and
                    // checks it.
                    chkIsCutterEquipped.Enabled = true;

                    // Notify is offered only when the cutter is checked, the language is CPCL
                    // (always so in this branch), the operation mode combo reads "Tear Off" and
                    // the tracking mode is not "Continuous". cmbOperationMode still holds its
                    // earlier text here, because it is assigned from OperationMode only after this
                    // check.
                    if ((chkIsCutterEquipped.Checked) && (pmodel.ToUpper().Trim() == constCPCLPrinter.ToUpper().Trim()) && (cmbOperationMode.Text.ToUpper().Trim() == "Tear Off".ToUpper().Trim()) && (cmbMode.Text.ToUpper().Trim() != "Continuous".ToUpper().Trim()))
                    {
                        chkNotify.Visible = true;
                        chkNotify.Enabled = true;
                    }
                    else
                    {
                        // In every other case the box stays visible but is unchecked and disabled,
                        // and notifyTearOff becomes "No", replacing the value read from the
                        // defaults.
                        chkNotify.Visible = true;
                        chkNotify.Checked = false;
                        chkNotify.Enabled = false;
                        notifyTearOff = "No";
                    }                        

                    cmbOperationMode.Text = OperationMode;

                    txtDNSName.Text = string.Empty;
                    // The audit log value read from the defaults is replaced with "Off" before
                    // LoadValues returns.
                    enableAuditLog = "Off";
                }
                else if (pmodel.ToUpper().Trim()  == constZPLPrinter.ToUpper().Trim())
                {
                    // The ZPL branch differs from CPCL in a few ways. Print speed, media type and
                    // operation mode come from the printer's properties, orientation and mirror
                    // image are also read, and the speed items carry an " inches/sec" suffix.
                    string nodename = "zpl";
                                        
                    stopBit = objDF.ReadProperty(nodename, constStopBits);
                    dataBits = objDF.ReadProperty(nodename, constDataBits);
                    parity = objDF.ReadProperty(nodename, constParity);
                    flowControl = objDF.ReadProperty(nodename, constFlowControl);
                    bitsPerSec = objDF.ReadProperty(nodename, constBaudRate);
                    portName = objDF.ReadProperty(nodename, constPortName);
                    portNumber = objDF.ReadProperty(nodename, constPortNumber);
                    parOutBufSize = objDF.ReadProperty(nodename, constParOutBufSize);
                    enableAuditLog = objDF.ReadProperty(nodename, constEnableAuditLog);
                    
                    units = objReadPrinterNames.ReadProperty(cmbDeviceName.Text.ToString(), constUnits);
                    cmbUnits.Text = units.ToString();
                    
                    labelLength = objReadPrinterNames.ReadProperty(cmbDeviceName.Text.ToString(), constLabelLength);
                    pageWidth = objReadPrinterNames.ReadProperty(cmbDeviceName.Text.ToString(), constPageWidth);
                    darkness = objReadPrinterNames.ReadProperty(cmbDeviceName.Text.ToString(), constDarkness);
                    printspeedMax = objReadPrinterNames.ReadProperty(cmbDeviceName.Text.ToString(), constPrintSpeedMax);
                    printspeedMin = objReadPrinterNames.ReadProperty(cmbDeviceName.Text.ToString(), constPrintSpeedMin);
                    pollingInterval = "60";
                    printspeed = objReadPrinterNames.ReadProperty(cmbDeviceName.Text.ToString(), constPrintSpeed);
                    orientation = objDF.ReadProperty(nodename, constOrientation);
                    mirrorImage = objDF.ReadProperty(nodename, constMirrorImage);
                    isCutterEquipped = objDF.ReadProperty(nodename, constIsCutterEquipped);
                    lHomeLeft = objDF.ReadProperty(nodename, constLabelHomeLeft);
                    lHomeTop = objDF.ReadProperty(nodename, constLabelHomeTop);
                    mediaType = objReadPrinterNames.ReadProperty(cmbDeviceName.Text.ToString(), constMediaType);
                    trackingMode = objReadPrinterNames.ReadProperty(cmbDeviceName.Text.ToString(), constTrackingMode);
                    OperationMode = objReadPrinterNames.ReadProperty(cmbDeviceName.Text.ToString(), constOperationMode);
                    dpiValue = objReadPrinterNames.ReadProperty(cmbDeviceName.Text.ToString(), constDPI);
                    RecLinesToPaperCut = objDF.ReadProperty(nodename, constRecLinesToPaperCut);
                    defaultFontSizeValue = objDF.ReadProperty(nodename, constDefaulFontSize);
                    defaultFontValue = objDF.ReadProperty(nodename, constDefaulFont);
                    
                    cmbStopBits.Text = stopBit;
                    cmbDataBits.Text = dataBits;
                    if (parity == "0")
                        cmbParity.SelectedIndex = 0;
                    if (flowControl == "0")
                        cmbFlowCtrl.SelectedIndex = 0;
                    cmbBitsPerSec.Text = bitsPerSec;
                    cmbPortName.Text = portName;
                    txtPortNumber.Text = portNumber;
                    txtParOutBufSize.Text = parOutBufSize;                    
                    
                    cmbPrintSpeed.Items.Clear();                    
                    int printSpeedMinVal = Convert.ToInt32(printspeedMin);                    
                    int printSpeedMaxVal = Convert.ToInt32(printspeedMax);                    
                    for (int counter = printSpeedMinVal; counter <= printSpeedMaxVal; counter++)
                      cmbPrintSpeed.Items.Add(counter+" inches/sec");

                    PrintspeedZPLValues(printspeed);
                    txtLabelLength.Text = labelLength;
                    txtPageWidth.Text = pageWidth;
                    txtDarkness.Text = darkness;
                    txtPollingInterval.Text = pollingInterval;
                    
                    txtLabelHomeLeft.Text = lHomeLeft;
                    txtLabelHomeTop.Text = lHomeTop;
                    // For ZPL it is "inches" in any case, or blank, that is displayed as "Cm";
                    // other units are shown as read.
                    if (units.ToUpper().Trim() == "Inches".ToUpper().Trim() || units.Trim().Length == 0)
                        cmbUnits.Text = "Cm".Trim();
                    else
                        cmbUnits.Text = units;
                    
                    cmbMediaType.Text = mediaType;
                    cmbMode.Text = trackingMode;
                    // In continuous tracking mode the label length and home top boxes show "0".
                    // The labelLength and lHomeTop fields keep the values read from the printer.
                    if (trackingMode.ToUpper().Trim() == "Continuous".ToUpper().Trim())
                    {
                        txtLabelLength.Text = "0";
                        txtLabelHomeTop.Text = "0";
                    }

                    cmbOperationMode.Text = OperationMode;
                                  
                    txtDNSName.Text = string.Empty;

                    // The notify box is hidden for ZPL, while the CPCL branch always leaves it
                    // visible.
                    chkNotify.Visible = false;
                    enableAuditLog = "Off";
                }
                
                // This runs for any language, including one that matched neither branch.
                LoadKioskProperties();
            }
            catch (System.Exception err)
            {                
                throw err;
            }
        }

        /// <summary>
        /// Determines whether the selected printer is a kiosk printer
        /// and removes the kiosk tab from the main UI if it is shown
        /// </summary>
        private void LoadKioskProperties()
        {
            // flagKiosk is recomputed on each call and is true only when the printer's operation
            // mode upper-cases to exactly "KIOSK"; surrounding spaces are not trimmed.
            try
            {
                flagKiosk = false;
                if (objReadPrinterNames.ReadProperty(cmbDeviceName.Text.ToString(), constOperationMode).ToUpper() == "KIOSK")
                    flagKiosk = true;

                // The kiosk page is recognized only by the count: with exactly four pages, index 3
                // is taken to be the page ShowKioskSettings appended. Removing it restores the
                // non-kiosk mode and media lists and selects their first entries. When called from
                // LoadValues, this replaces the mode and media text set there with "Continuous"
                // and "Direct Thermal".
                if (tabctrlMain.TabPages.Count == 4)
                {
                    tabctrlMain.TabPages.RemoveAt(3);
                    cmbMode.Items.Clear();
                    this.cmbMode.Items.AddRange(new object[] { "Continuous", "Non Continuous", "Non Continuous Mark Sensing" });
                    cmbMode.SelectedIndex = 0;
                    cmbMediaType.Items.Clear();
                    this.cmbMediaType.Items.AddRange(new object[] { "Direct Thermal", "Thermal Transfer" });
                    cmbMediaType.SelectedIndex = 0;
                }
            }
            catch (System.Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// To be called while reading to load the Kiosk properties
        /// after reload from default.
        /// </summary>
        /// <param name="logicalDeviceName"></param>
        private void ReadKioskProperties(String logicalDeviceName)
        {
            try
            {
                // Fills the kiosk controls from the configuration stored for the logical device;
                // it changes neither flagKiosk nor the tab pages.
                String cutamount;
                String cutmargin;
                String presentloop;
                String presentlength;
                String presentlengthadd;
                String retracttimeout;
                String presentmethod;
                String presentclear;

                // These values come from objRALREVEXConfig for the logical device, while
                // ResetKioskProperties reads the printer's values from objReadPrinterNames.
                cutamount = objRALREVEXConfig.ReadProperty(logicalDeviceName, constCutAmount);
                cutmargin = objRALREVEXConfig.ReadProperty(logicalDeviceName, constCutMargin);
                presentloop = objRALREVEXConfig.ReadProperty(logicalDeviceName, constPresentLoop);
                presentlength = objRALREVEXConfig.ReadProperty(logicalDeviceName, constPresentLength);
                // This key is passed as a literal rather than a constant, and its value goes to
                // the wall compensation box.
                presentlengthadd = objRALREVEXConfig.ReadProperty(logicalDeviceName, "presentlengthadd");
                retracttimeout = objRALREVEXConfig.ReadProperty(logicalDeviceName, constRetractTimeout);
                presentmethod = objRALREVEXConfig.ReadProperty(logicalDeviceName, constPresentMethod);
                presentclear = objRALREVEXConfig.ReadProperty(logicalDeviceName, constPresentClear);
                
                txtUncutAmount.Text = cutamount;
                txtCutMargin.Text = cutmargin;
                txtPresenterLoopLength.Text = presentloop;
                txtPresentLength.Text = presentlength;
                txtWallCompensation.Text = presentlengthadd;

                // Codes "0", "1" and "2" select eject, retract or do-nothing; any other value
                // leaves whichever radio button was already checked.
                switch (presentmethod)
                {
                    case "0":
                        radEjectNewPage.Checked = true;
                        break;
                    case "1":
                        radRetractNewPage.Checked = true;
                        break;
                    case "2":
                        radDoNothing.Checked = true;
                        break;
                }

                // With "0", the retract timeout is editable and shows the stored value. With "1",
                // the presenter is cleared and the timeout shows "0" read-only. Any other value
                // changes neither the radios nor the timeout box, and retracttimeout is not shown.
                switch (presentclear)
                {
                    case "0":
                        radRetractTimeout.Checked = true;
                        txtRetractTimeout.Text = retracttimeout;
                        txtRetractTimeout.ReadOnly = false;
                        break;
                    case "1":
                        radClearPresenter.Checked = true;
                        txtRetractTimeout.Text = "0";
                        txtRetractTimeout.ReadOnly = true;
                        break;
                }
                
                
           }
            catch (System.Exception err)
            {                
                throw err;
            }

        }


        /// <summary>
        /// Used to reset the kiosk properties to the printer's values
        /// </summary>
        private void ResetKioskProperties()
        {
            try
            {
                // The values come from the printer through objReadPrinterNames, and the label home
                // left box is reset along with the kiosk boxes.
                txtLabelHomeLeft.Text = objReadPrinterNames.ReadProperty(cmbDeviceName.Text.ToString(),constLabelHomeLeft);
                txtUncutAmount.Text = objReadPrinterNames.ReadProperty(cmbDeviceName.Text.ToString(), constCutAmount);
                txtCutMargin.Text = objReadPrinterNames.ReadProperty(cmbDeviceName.Text.ToString(), constCutMargin);
                txtPresenterLoopLength.Text = objReadPrinterNames.ReadProperty(cmbDeviceName.Text.ToString(), constPresentLoop);
                txtPresentLength.Text = objReadPrinterNames.ReadProperty(cmbDeviceName.Text.ToString(), constPresentLength);
                txtWallCompensation.Text = objReadPrinterNames.ReadProperty(cmbDeviceName.Text.ToString(), "presentlengthadd");
                objReadPrinterNames.ReadProperty(cmbDeviceName.Text.ToString(), constPresentMethod);
                // Eject is checked first as the default. The present method is then read again for
                // each comparison: "0" gives eject, "1" gives retract, and anything else,
                // including "", gives do nothing. ReadKioskProperties differs, leaving the
                // selection unchanged for an unknown code.
                radEjectNewPage.Checked = true;
                if (objReadPrinterNames.ReadProperty(cmbDeviceName.Text.ToString(), constPresentMethod) == "0")
                    radEjectNewPage.Checked = true;
                else if (objReadPrinterNames.ReadProperty(cmbDeviceName.Text.ToString(), constPresentMethod) == "1")
                    radRetractNewPage.Checked = true;
                else
                    radDoNothing.Checked = true;
                // The presenter clear setting is always put into timeout mode with an editable
                // timeout, whatever the printer stores.
                radClearPresenter.Checked = false;
                radRetractTimeout.Checked = true;
                txtRetractTimeout.ReadOnly = false;
                txtRetractTimeout.Text = objReadPrinterNames.ReadProperty(cmbDeviceName.Text.ToString(), constRetractTimeout);


            }
            catch (System.Exception err)
            {
                throw err;
            }

        }

        /// <summary>
        /// Builds a new page on each call and moves grpKiosk onto it, since adding a control to a
        /// collection re-parents it. LoadKioskProperties removes the page by index 3, so this
        /// depends on three pages existing before the call.
        /// </summary>
        private void ShowKioskSettings()
        {
            try
            {
                TabPage myTabPage = new TabPage();
                myTabPage.Controls.Add(this.grpKiosk);
                myTabPage.Text = "Kiosk Printer Settings";
                grpKiosk.Visible = true;
                grpKiosk.Location = new System.Drawing.Point(8, 8);
                // The label and both buttons are created fresh for the page and placed at fixed
                // pixel positions along its bottom edge.
                System.Windows.Forms.Label lblPlacement = new System.Windows.Forms.Label();
                System.Windows.Forms.Button btnPrev1 = new System.Windows.Forms.Button();
                System.Windows.Forms.Button btnNext1 = new System.Windows.Forms.Button();

                myTabPage.Controls.Add(lblPlacement);

                lblPlacement.Location = new System.Drawing.Point(16, 304);
                lblPlacement.ForeColor = System.Drawing.Color.Blue;
                lblPlacement.Size = new System.Drawing.Size(300, 23);
                btnPrev1.Location = new System.Drawing.Point(328, 296);
                btnNext1.Location = new System.Drawing.Point(392, 296);
                btnNext1.Size = new System.Drawing.Size(56, 24);
                btnPrev1.Size = new System.Drawing.Size(56, 24);

                btnNext1.Text = "Next";
                btnPrev1.Text = "Previous";
                lblPlacement.BringToFront();
                btnPrev1.BringToFront();
                btnNext1.BringToFront();
                // Next is disabled and gets no click handler; only Previous is wired, to
                // btnPrevious_Click.
                btnNext1.Enabled = false;
                btnPrev1.Click += new System.EventHandler(this.btnPrevious_Click);
                myTabPage.Controls.Add(btnPrev1);
                myTabPage.Controls.Add(btnNext1);
                // SelectedNode must not be null, or reading its Text throws
                // NullReferenceException. The three fixed root node names disable Apply; any other
                // node shows the logical name and leaves Apply as it was.
                if (tvListDevice.SelectedNode.Text.ToUpper().Trim() == "Zebra OPOS Printer".ToUpper().Trim())
                {
                    lblPlacement.Text = "Current node is Zebra OPOS Printer";
                    btnApply.Enabled = false;
                }
                else if (tvListDevice.SelectedNode.Text.ToUpper().Trim() == constZPLPrinter.ToUpper().Trim())
                {
                    lblPlacement.Text = "Current node is ZPL";
                    btnApply.Enabled = false;
                }
                else if (tvListDevice.SelectedNode.Text.ToUpper().Trim() == constCPCLPrinter.ToUpper().Trim())
                {
                    lblPlacement.Text = "Current node is CPCL";
                    btnApply.Enabled = false;
                }
                else
                    lblPlacement.Text = "Current node is " + txtLogicalName.Text;

                tabctrlMain.TabPages.Add(myTabPage);
                // The kiosk lists use "Variable Continuous" in place of "Continuous" and offer
                // "Direct Thermal" as the only media type, each with its first entry selected.
                cmbMode.Items.Clear();
                this.cmbMode.Items.AddRange(new object[] { "Variable Continuous", "Non Continuous", "Non Continuous Mark Sensing" });
                cmbMode.SelectedIndex = 0;
                cmbMediaType.Items.Clear();
                this.cmbMediaType.Items.AddRange(new object[] { "Direct Thermal" });
                cmbMediaType.SelectedIndex = 0;

                // On the kiosk page the cutter box is checked and locked, and operationKiosk
                // becomes the only operation mode.
                chkIsCutterEquipped.Enabled = false;
                chkIsCutterEquipped.Checked = true;
                cmbOperationMode.Items.Clear();
                this.cmbOperationMode.Items.AddRange(new object[] {operationKiosk});
                cmbOperationMode.SelectedIndex = 0; 


            }
            catch (System.Exception err)
            {
                throw err;
            }

        }

        /// <summary>
        /// Loads serial parity values dynamically to combobox
        /// Values can be used as it stands without mapping in dpl file.
        /// </summary>
        /// <param name="parity"></param>
        private void ParityValues(string parity)
        {
            try
            {
                // Codes "0" to "4" map to None, Odd, Even, Mark and Space, compared without
                // trimming; any other code leaves the combo text unchanged.
                switch (parity)
                {
                    case "0":
                        cmbParity.Text = "None";
                        break;
                    case "1":
                        cmbParity.Text = "Odd";
                        break;
                    case "2":
                        cmbParity.Text = "Even";
                        break;
                    case "3":
                        cmbParity.Text = "Mark";
                        break;
                    case "4":
                        cmbParity.Text = "Space";
                        break;
                }
            }
            catch (System.Exception err)
            {
                throw err;
            }
        }
        /// <summary>
        /// Loads flowcontrol values dynamically to combo box
        /// Values can be used as it stands without mapping in dpl file.
        /// </summary>
        /// <param name="flowControl"></param>
        private void FlowControlValues(string flowControl)
        {
            try
            {
                // The code is trimmed before matching, so " 1 " gives "Xon / Xoff". An unmapped
                // value is written as-is, for example "Hardware" stays "Hardware". A null argument
                // makes Trim throw NullReferenceException.
                switch (flowControl.Trim())
                {
                    case "0":
                        flowControl = "None";
                        break;
                    case "1":
                        flowControl = "Xon / Xoff";
                        break;
                    case "2":
                        flowControl = "Hardware";
                        break;
                }
                cmbFlowCtrl.Text = flowControl;
            }
            catch (System.Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// Sets the CPCL print speed in the combo box
        /// </summary>
        /// <param name="printspeed"></param>
        private void PrintspeedCPCLValues(string printspeed)
        {
            try
            {
                // The bare number is written, matching the integer items LoadValues adds for CPCL.
                cmbPrintSpeed.Text = printspeed;                
            }
            catch (System.Exception err)
            {
                throw err;
            }
        }
        /// <summary>
        /// Sets the ZPL print speed in inches/sec in the combo box
        /// </summary>
        /// <param name="printspeed"></param>
        private void PrintspeedZPLValues(string printspeed)
        {
            try
            {
                // The suffix makes "6" show as "6 inches/sec", matching the ZPL item format.
                cmbPrintSpeed.Text = printspeed + " inches/sec";
            }
            catch (System.Exception err)
            {
                throw err;
            }
        }

        #endregion

    }
}
