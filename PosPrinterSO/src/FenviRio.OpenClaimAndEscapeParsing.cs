/*
 * Implements the opening, claiming and escape-parsing side of a label printer service object built
 * on PosPrinterBase. Open reads optional configuration properties into fields, derives margins,
 * label height and polling period, publishes capability properties and, unless the device type is
 * "virtual", connects. Claim checks status and starts a polling timer, so it relies on the values
 * Open set. Print text is split into lines and then at escape prefixes, and each escape segment is
 * scanned by UPOSParserWithNormal for printing or by UPOSParserValidate for checking only. The
 * formattedData buffer and the position fields (yPos, currentXPos and their defaults) are shared
 * state: the PrintOn* methods send the buffer as a job ending in PRINT once the next object would
 * not fit, then reset positions.
 */
namespace PosPrinterSO
{
    using System;
    using System.Net;
    using System.Text;
    using System.Threading;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using Microsoft.Win32;
    using Microsoft.PointOfService;
    using Microsoft.PointOfService.BaseServiceObjects;
    using global::FenviRio.WebReference;
    
    public partial class FenviRio : PosPrinterBase
    {
        /// <summary>
        /// Each configuration read is optional: an absent property leaves its field at the prior
        /// value, while a non-numeric value for a numeric setting makes Convert throw, and the
        /// exception leaves Open. Later steps depend on earlier ones, so keep the order: positions
        /// are read before the defaults are taken near the end, and logging is switched on before
        /// the configuration is logged.
        /// </summary>
        public override void Open()
        {
            try
            {
                base.Open();

                this.MyHealthText = string.Empty;

                this.SetStatisticValue("ManufacturerName", "Zebra");
                this.SetStatisticValue("ManufactureDate", "2008-01-01");
                this.SetStatisticValue("ModelName", "PosPrinter CPCL SO");
                this.SetStatisticValue("MechanicalRevision", "1.0");
                this.SetStatisticValue("Interface", "USB");
                
               
                if (this.GetConfigurationProperty("interface") != null)
                {
                    this.interfaceType = this.GetConfigurationProperty("interface");                    
                }

                if (this.GetConfigurationProperty("labellength") != null)
                {
                    // labelLengthChk starts equal to labelLength; PrintOnNonContinuous compares
                    // against it and restores it to labelLength after each flushed label.
                    this.labelLength = Convert.ToInt32(this.GetConfigurationProperty("labellength").ToString());
                    this.labelLengthChk = this.labelLength;
                }

                if (this.GetConfigurationProperty("pagewidth") != null)
                {
                    this.pageWidth = Convert.ToInt32(this.GetConfigurationProperty("pagewidth"));
                }

                if (this.GetConfigurationProperty("lHomeLeft") != null)
                {
                    // The left home position seeds the line start (xPos, currentXPos) and
                    // xPosDefault, which each new line resets currentXPos to.
                    this.xPos = Convert.ToInt32(this.GetConfigurationProperty("lHomeLeft"));
                    this.xPosDefault = Convert.ToInt32(this.GetConfigurationProperty("lHomeLeft"));
                    this.currentXPos = Convert.ToInt32(this.GetConfigurationProperty("lHomeLeft"));
                }

                if (this.GetConfigurationProperty("lHomeTop") != null)
                {
                    // ToUInt16 rejects negative values or values over 65535 with an exception.
                    this.yPos = Convert.ToUInt16(this.GetConfigurationProperty("lHomeTop"));
                }

                // isContinuous here holds the value it had on entry, because trackingmode is only
                // read further down; in continuous mode the top margin starts at zero.
                if (isContinuous == true)
                {
                    this.yPos = 0;
                }
                
                if (this.GetConfigurationProperty("DataBits") != null)
                {
                    this.dataBits = Convert.ToByte(this.GetConfigurationProperty("DataBits"));
                }
                if (this.GetConfigurationProperty("StopBits") != null)
                {
                    this.stopBits = Convert.ToByte(this.GetConfigurationProperty("StopBits"));
                }

                // Only NONE (0) and XON/XOFF (1) are recognised, compared case-insensitively; any
                // other text leaves parity unchanged.
                if (this.GetConfigurationProperty("Parity") != null)
                {
                    if (this.GetConfigurationProperty("Parity").ToUpper() == "NONE")
                    {
                        this.parity = 0;
                    }
                    else if (this.GetConfigurationProperty("Parity").ToUpper() == "XON/XOFF")
                    {
                        this.parity = 1;
                    }
                }

                if (this.GetConfigurationProperty("dpi") != null)
                {
                    this.dpi = this.GetConfigurationProperty("dpi").ToUpper();
                }

                // An empty TimeOut string is skipped rather than converted, so timeout keeps its
                // previous value.
                if ((this.GetConfigurationProperty("TimeOut") != null) && (this.GetConfigurationProperty("TimeOut").Length > 0))
                {
                    this.timeout = Convert.ToUInt16(this.GetConfigurationProperty("TimeOut"));
                }

                // As with Parity, only NONE and XON/XOFF map to 0 and 1; other values leave
                // flowControl as it was.
                if (this.GetConfigurationProperty("FlowControl") != null)
                {
                    if (this.GetConfigurationProperty("FlowControl").ToUpper() == "NONE")
                    {
                        this.flowControl = 0;
                    }
                    else if (this.GetConfigurationProperty("FlowControl").ToUpper() == "XON/XOFF")
                    {
                        this.flowControl = 1;
                    }
                }

                if (this.GetConfigurationProperty("DataBits") != null)
                {
                    this.dataBits = Convert.ToByte(this.GetConfigurationProperty("DataBits"));
                }
                if (this.GetConfigurationProperty("portNumber") != null)
                {
                    this.portno = Convert.ToInt32(this.GetConfigurationProperty("portNumber"));
                }
                if (this.GetConfigurationProperty("PortName") != null)
                {
                    this.portName = this.GetConfigurationProperty("PortName");
                }
                if (this.GetConfigurationProperty("printspeed") != null)
                {
                    this.speed = this.GetConfigurationProperty("printspeed");
                }

                if (this.GetConfigurationProperty("darkness") != null)
                {
                    this.darkness = this.GetConfigurationProperty("darkness");
                }

                if (this.GetConfigurationProperty("units") != null)
                {
                    this.units = this.GetConfigurationProperty("units");
                }

                if (this.GetConfigurationProperty("RecLinesToPaperCut") != null)
                {
                    // ToByte accepts only 0 to 255; a larger or negative value throws out of Open.
                    this.recLinesToPaperCut = Convert.ToByte(this.GetConfigurationProperty("RecLinesToPaperCut"));
                }
                // If trackingmode is absent, isContinuous keeps its prior value. isContinuous is
                // only ever cleared here, never set.
                if ((this.GetConfigurationProperty("trackingmode") != null) && (this.GetConfigurationProperty("trackingmode").ToUpper() != "CONTINUOUS"))
                {
                    this.isContinuous = false;
                }
                // The switch is upper-cased, so "on" and "On" also enable logging; an absent or
                // empty value turns it OFF.
                if (this.GetConfigurationProperty("EnableAuditLog") != null)
                {
                    this.LogSwitch = this.GetConfigurationProperty("EnableAuditLog").ToUpper();
                    if (this.LogSwitch.Length == 0)
                    {
                        this.LogSwitch = "OFF";

                    }
                }
                else
                {
                    this.LogSwitch = "OFF";
                }
                if (this.LogSwitch == "ON")
                {
                    this.InitLogging();
                }
               
                if (this.GetConfigurationProperty("pollingInterval") != null)
                {
                    this.periodInterval = Convert.ToInt32(this.GetConfigurationProperty("pollingInterval").ToString());
                }
                // The configured interval is treated as seconds and turned into milliseconds for
                // the timer Claim creates, e.g. pollingInterval 5 gives a period of 5000.
                this.periodInterval = this.periodInterval * 1000;
                // Dns.GetHostName returns the local computer name; it is stored once here, at
                // Open.
                this.hostName = System.Net.Dns.GetHostName();

                // SetFontTypeface supplies the typeface names that are published as
                // FontTypefaceList further down.
                string[] fontList = null;
                fontList = this.SetFontTypeface();
                this.SetRecLineCharsList();

                // Defaults are taken only after all position properties are read, so they reflect
                // lHomeLeft and lHomeTop, or a zero top in continuous mode.
                this.xPosDefault = this.xPos;
                this.yPosDefault = this.yPos;

                // Labels need a top margin of at least 20 dots: e.g. lHomeTop 8 in non-continuous
                // mode becomes 20 for both yPos and yPosDefault, while 25 stays 25.
                if ((this.isContinuous == false) && (this.yPos < 20))
                {
                    this.yPosDefault = 20;
                    this.yPos = 20;
                }

                // Continuous media has no label length, so a fixed 1000 is used, which also
                // becomes the page-mode area height below.
                if (this.isContinuous == true)
                {
                    this.labelLength = 1000;
                }

                // Paper cut is advertised unless hasCutter holds exactly "NO"; the comparison is
                // case-sensitive.
                this.Properties.CapRecPaperCut = false;
                if (this.hasCutter != "NO")
                {
                    this.Properties.CapRecPaperCut = true;
                }

                // The page-mode area is reported as pageWidth wide by labelLength high, in dots,
                // matching the MapMode set below.
                this.Properties.PageModeArea = new Point(this.pageWidth, this.labelLength);
                
                this.Properties.MapCharacterSet = true;
                this.Properties.AsyncMode = false;
                this.Properties.CapCoverSensor = true;
                this.Properties.CoverOpen = false;
                this.Properties.CapTransaction = true;
                this.Properties.FlagWhenIdle = false              ;
                this.Properties.RotateSpecial = Rotation.Normal;
                this.Properties.CapCompareFirmwareVersion = false;
                this.Properties.CapUpdateFirmware = false;
                this.Properties.CapPowerReporting = PowerReporting.Advanced;
                this.PowerNotify = PowerNotification.Enabled;
                this.Properties.CapStatisticsReporting = false;
                this.Properties.CapUpdateStatistics = false;
                this.Properties.ServiceObjectDescription = "Zebra CPCL Service Object";
                this.Properties.ErrorLevel = PrinterErrorLevel.None;
                this.Properties.ErrorStation = PrinterStation.None;
                this.Properties.ErrorString = string.Empty;
                this.Properties.PageModePrintArea = new Rectangle(0, 0, 0, 0);
                this.Properties.PageModePrintDirection = PageModePrintDirection.LeftToRight;
                this.Properties.PageModeDescriptor = PageModeDescriptors.None;
                this.Properties.MapMode = MapMode.Dots;
                this.Properties.PageModeStation = PrinterStation.Receipt;
                this.Properties.RecLetterQuality = false;
                this.Properties.RecEmpty = false;
                this.Properties.CapRecMarkFeed = PrinterMarkFeeds.ToNextTopOfForm;
                this.Properties.CapRecPageMode = true;
                this.Properties.CapRecEmptySensor = true;
                this.Properties.CapRecPresent = true;
                this.Properties.CapRecRight90 = true;
                this.Properties.CapRecLeft90 = true;
                this.Properties.CapRecRotate180 = true;
                this.Properties.CapRecDHigh = true;
                this.Properties.CapRecDWide = true;
                this.Properties.CapRecDWideDHigh = true;
                this.Properties.CapRecBarCode = true;
                this.Properties.CapRecBitmap = true;
               
                this.Properties.CapRecBold = true;
                this.Properties.CapRecStamp = false;
                this.Properties.CapRecItalic = false;
                this.Properties.CapRecUnderline = true;
                this.Properties.CapRecNearEndSensor = false;
                this.Properties.CapRec2Color = false;
                this.Properties.CapConcurrentPageMode = false;
                this.Properties.CapMapCharacterSet = false;
                this.Properties.JrnLetterQuality = false;
                this.Properties.JrnEmpty = false;
                this.Properties.CapJrnEmptySensor = true;
                this.Properties.CapJrnPresent = true;
                this.Properties.CapJrnDHigh = true;
                this.Properties.CapJrnDWide = true;
                this.Properties.CapJrnDWideDHigh = true;
                this.Properties.CapJrnBold = true;
                this.Properties.CapJrnItalic = false;
                this.Properties.CapJrnUnderline = true;
                this.Properties.CapJrnNearEndSensor = false;
                this.Properties.CapJrn2Color = false;
                // Barcodes may be rotated normal or left 90; bitmaps are offered only unrotated.
                this.Properties.RecBarCodeRotationList = new Rotation[] { Rotation.Normal, Rotation.Left90 };
                this.Properties.RecBitmapRotationList = new Rotation[] { Rotation.Normal };
                this.Properties.FontTypefaceList = fontList;
                this.Properties.CapRecColor = PrinterColors.Primary;
                this.Properties.CapJrnColor = PrinterColors.Primary;

                // The first entry of hsFont becomes both the current and the default font, with
                // currentFontIndex 0; if hsFont is empty, every font field keeps its prior value.
                if (hsFont.Count > 0)
                {
                    FontTypeFace fontText;
                    fontText = (FontTypeFace)hsFont[0];
                    fontNumber = fontText.fontNumber;
                    fontSize = fontText.fontSize;
                    fontHeight = fontText.fontHeight;
                    fontWidth = fontText.fontWidth;
                    lineHeight = fontText.lineHeight;
                    charGapWidth = fontText.charGapWidth;
                    charTotalWidth = fontText.totalCharWidth;
                    defaultfontNumber = fontText.fontNumber;
                    defaultFontHeight = fontText.fontHeight;
                    curFontHeight = fontText.fontHeight;
                    curLineHeight = fontText.lineHeight;
                    currentFontIndex = 0;
                }
                // Logged at this point because it reports xPosDefault and yPosDefault, which are
                // final only after the adjustments above.
                LogPrinterConfigurationSettings();

                // The comparison is exact and case-sensitive, so "Virtual" still connects; only
                // "virtual" skips EstablishCommunication.
                if (this.GetConfigurationProperty("devicetype") != "virtual")
                {
                    EstablishCommunication();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Checks the printer before claiming: if either status check throws, base.Claim is never
        /// reached and the device stays unclaimed.
        /// </summary>
        public override void Claim(int timeout)
        {
            try
            {
                // With a USB port object the local status check is used; otherwise a non-virtual
                // device goes through CheckPrinterStatusWhileClaim, and a virtual one is not
                // checked at all.
                if (objUsbPortComm != null)
                {
                    CheckPrinterStatus(PrinterStation.Receipt);
                }
                else if (this.GetConfigurationProperty("devicetype") != "virtual")
                {
                    //Get printer status when continues SO is remote SO
                    CheckPrinterStatusWhileClaim();
                }
                base.Claim(timeout);
                // Any timer from an earlier Claim is disposed first, so repeated claims do not
                // leave two timers calling ThreadFunction.
                if (objTimer != null)
                {
                    objTimerCallback = null;
                    objTimer.Dispose();
                }
                //Polling timer creation
                if (this.GetConfigurationProperty("devicetype") != "virtual")
                {
                    // ThreadFunction first runs after dueTimeInterval and then every
                    // periodInterval milliseconds on a thread-pool thread, with a null state
                    // object.
                    objTimerCallback = new TimerCallback(ThreadFunction);
                    objTimer = new System.Threading.Timer(objTimerCallback, null, this.dueTimeInterval, this.periodInterval);
                }
                // PowerState is reported Online after the claim, including for a virtual device
                // that was never checked.
                this.Properties.PowerState = Microsoft.PointOfService.PowerState.Online;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Returns true when a remote connection exists or was just made; remotingConnected caches
        /// success so later calls skip the round trip. The address is an http URL built from
        /// remoteServerName and remotePortNo ending in /RemotingServer.soap, and TestConnection is
        /// called only to prove the server answers, its returned text being unused. Any exception
        /// shows a modal error box and returns false, leaving remotingConnected unchanged.
        /// </summary>
        private bool ConnectRemoteServer()
        {
            string url;
            bool valueProper;
            try
            {
                if (!remotingConnected)
                {
                    url = "http://" + remoteServerName + ":" + remotePortNo + "/RemotingServer.soap";
                    this.objRemotingServerService = new RemotingServerService(url);
                    if (objRemotingServerService != null)
                    {
                        string info = objRemotingServerService.TestConnection();
                        remotingConnected = true;
                        valueProper = true;
                    }
                    else
                    {
                        remotingConnected = false;
                        valueProper = false;                        
                    }
                }
                else
                {
                    valueProper = true;
                }
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Unable to locate Remote Server. Please Ensure Print Manager is Running in the Remote System. Close the Connection and Try Again", "FendaVel", MessageBoxButtons.OK, MessageBoxIcon.Error);
                valueProper = false;
            }
            return valueProper;
        }
        /// <summary>
        /// Mirrors LogSwitch into the Enabled value of the registry key at pathLogging under
        /// HKEY_LOCAL_MACHINE: 1 for ON, 0 for anything else. The key is opened writable, which
        /// needs registry write rights, and is closed in finally whether or not SetValue succeeds.
        /// </summary>
        private void SetLogging()
        {
            RegistryKey regLogConstantKey = Registry.LocalMachine.OpenSubKey(pathLogging, true);
            try
            {
                if (LogSwitch == "ON")
                {
                    regLogConstantKey.SetValue("Enabled", Convert.ToInt32(true));
                }
                else
                {
                    regLogConstantKey.SetValue("Enabled", Convert.ToInt32(false));
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (regLogConstantKey != null)
                {
                    regLogConstantKey.Close();
                    regLogConstantKey = null;
                }
            }
        }
        /// <summary>
        /// Parses one segment that followed an escape prefix already removed by the caller:
        /// optional digits and lowercase letters ending in an uppercase letter, then the text to
        /// print. Example: "2uCText" collects escSeqValue "2" and escSeq "u", stops at index 2 on
        /// 'C', so escSeq becomes "uC", valueN 2, and CPCLFormatterNormal gets "Text". A segment
        /// with no uppercase letter is printed literally. data must be non-empty, since
        /// char.IsUpper at index 0 would throw.
        /// </summary>
        private void UPOSParserWithNormal(string data, string option)
        {
            try
            {
                string escSeq = string.Empty;
                string escSeqValue = string.Empty;
                string value = string.Empty;
                bool flag = true;
                int count = 0;
                int j = 0;
                while (!char.IsUpper(data, j))
                {
                    value = data.Substring(j, 1);
                    // More than two lowercase letters cannot form a sequence, so the third one
                    // goes to CheckEscapeCommand with flag true, which throws "Invalid Escape
                    // Sequence".
                    if (char.IsLower(value, 0))
                    {
                        flag = false;
                        count++;
                        if (count > 2)
                        {
                            flag = true;
                            CheckEscapeCommand(data, j, escSeq, valueN, flag);
                            return;
                        }
                        escSeq = escSeq + value;
                    }
                    else if (char.IsNumber(value, 0))
                    {
                        // Digits anywhere before the uppercase letter are joined into one number,
                        // e.g. "1a2B" gives escSeqValue "12"; digits are never added to escSeq.
                        escSeqValue = escSeqValue + value;
                    }
                    else
                    {
                        // Any other character, such as '#' or a space, becomes part of the
                        // sequence name.
                        escSeq = escSeq + value;
                    }
                    j++;
                    // Running off the end means no terminating uppercase letter was found; flag
                    // true makes FormatData print the segment as plain text with "ESC|" put back
                    // in front.
                    if (j == data.Length)
                    {
                        flag = true;
                        FormatData(data, j, flag, escSeq, option);
                        return;
                    }
                }
                flag = false;
                value = data.Substring(j, 1);
                escSeq = escSeq + value;

                // valueN and flagChk are fields, reset here so a sequence without digits does not
                // reuse the previous number; flagChk records whether a number was given, e.g. "N"
                // gives valueN 0 and flagChk false.
                valueN = 0;
                flagChk = false;
                if (escSeqValue.Length > 0)
                {
                    flagChk = true;
                    valueN = Convert.ToInt32(escSeqValue);
                }
                FormatData(data, j, flag, escSeq, option);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Routes a parsed segment: with flag false, the text after the terminating letter at index
        /// goes to CPCLFormatterNormal with the sequence name; with flag true the whole segment,
        /// re-prefixed with "ESC|", is laid out as text using the current scale, line height, font,
        /// bold and underline fields.
        /// </summary>
        private void FormatData(string data, int index, bool flag, string escSeq, string option)
        {
            try
            {
                if (!flag)
                {
                    CPCLFormatterNormal(data.Substring(index + 1), escSeq, option);
                }
                else
                {
                    FormDataNew("ESC|" + data, this.curHorzScale, this.curHeightRatio, this.curLineHeight, this.fontNumber, this.fontSize, this.charTotalWidth, this.isBold, this.underLineThickness);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        private void LogPrinterConfigurationSettings()
        {
            try
            {
                StringBuilder strBuilder = new StringBuilder();
                Assembly currentExecutingAssembly = this.GetType().Assembly;
                object[] customAttributes = currentExecutingAssembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                string productName = ((AssemblyProductAttribute)customAttributes[0]).Product;
                AssemblyName assemblyName = System.Reflection.Assembly.GetExecutingAssembly().GetName();
                Version ver = assemblyName.Version;
                string strVersionNumber;
                strVersionNumber = ver.Major + "." + ver.Minor + "." + ver.Build + "." + ver.Revision;
                strBuilder.Append("====================\r\n");
                strBuilder.Append("CPCL Service Object Bulid Version " + strVersionNumber + "\r\n");
                strBuilder.Append("====================\r\n");
                strBuilder.Append("Printer configuration values:\r\n");
                strBuilder.Append("====================\r\n");                
                strBuilder.Append("Label Width:").Append(this.pageWidth.ToString()).Append("\r\n");
                strBuilder.Append("Label Height:").Append(this.labelLength.ToString()).Append("\r\n");
                strBuilder.Append("Label Left Margin:").Append(this.xPosDefault.ToString()).Append("\r\n");
                strBuilder.Append("Label Top Margin:").Append(this.yPosDefault.ToString()).Append("\r\n");
                strBuilder.Append("Tracking Mode:").Append(this.trackingMode.ToString()).Append("\r\n");
                strBuilder.Append("Operation Mode:").Append(this.opearationMode.ToString()).Append("\r\n");                
                // This last entry has no trailing line break.
                strBuilder.Append("Has Tear Off Notify capability:").Append(this.notifyTearOff);
                this.Log(strBuilder.ToString());
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Performs the same scan as UPOSParserWithNormal but only checks the sequence, sending
        /// nothing to the formatters. The difference is at the end of data: here a segment without
        /// a terminating uppercase letter is passed on with flag true and so rejected with an
        /// exception, where UPOSParserWithNormal prints it as text.
        /// </summary>
        private void UPOSParserValidate(string data)
        {
            try
            {
                string escSeq = string.Empty;
                string value = string.Empty;
                string escSeqValue = string.Empty;
                int j = 0;
                bool flag = true;
                int count = 0;
                while (!char.IsUpper(data, j))
                {
                    value = data.Substring(j, 1);

                    if (char.IsLower(value, 0))
                    {
                        flag = false;
                        count++;
                        if (count > 2)
                        {
                            flag = true;
                            CheckEscapeCommand(data, j, escSeq, valueN, flag);
                            return;
                        }

                        escSeq = escSeq + value;
                    }
                    else if (char.IsNumber(value, 0))
                    {
                        escSeqValue = escSeqValue + value;
                    }
                    else
                    {
                        escSeq = escSeq + value;
                    }
                    j++;

                    if (j == data.Length)
                    {
                        flag = true;
                        CheckEscapeCommand(data, j, escSeq, valueN, flag);
                        return;
                    }

                }
                flag = false;
                value = data.Substring(j, 1);
                escSeq = escSeq + value;

                // Same field reset as in UPOSParserWithNormal; CheckEscapeCommand then receives
                // valueN through its parameter.
                valueN = 0;
                flagChk = false;
                if (escSeqValue.Length > 0)
                {
                    flagChk = true;
                    valueN = Convert.ToInt32(escSeqValue);
                }
                CheckEscapeCommand(data, j, escSeq, valueN, flag);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Throws PosControlException with ErrorCode.Failure for a rejected sequence and returns
        /// quietly when it passes. flag true is always rejected. Otherwise
        /// CheckValidateDataException checks the name and number first, then "R" and "E" get a
        /// length check; every other name passes here. The valueN parameter hides the field of the
        /// same name.
        /// </summary>
        private void CheckEscapeCommand(string data, int index, string escSeq, int valueN, bool flag)
        {
            try
            {
                string printableData = string.Empty;
                if (!(flag))
                {
                    CheckValidateDataException(escSeq, valueN);

                    // For "R" the valueN characters after the letter are the barcode data.
                    // Example: data "5R12345", index 1: 7 - 2 = 5 is not below 5, so "12345" goes
                    // to InlineBarcodePrintValidate; with "5R123" only 3 remain and it throws.
                    if (escSeq == "R")
                    {
                        if ((data.Length) - (index + 1) < valueN)
                        {
                            PosControlException en = new PosControlException("Invalid inline barcode escape sequence", ErrorCode.Failure);
                            throw en;
                        }

                        printableData = data.Substring(index + 1, valueN);
                        InlineBarcodePrintValidate(printableData, valueN);
                    }

                    // For "E" only the remaining length is checked: everything after the letter
                    // must be at least valueN characters long.
                    if (escSeq == "E")
                    {
                        printableData = data.Substring(index + 1);
                        if (printableData.Length < valueN)
                        {
                            PosControlException ef = new PosControlException("Invalid embedded escape sequence", ErrorCode.Failure);
                            throw ef;
                        }
                    }
                }
                else
                {
                    PosControlException ee = new PosControlException("Invalid Escape Sequence", ErrorCode.Failure);
                    throw ee;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Lays out a print string line by line into formattedData, moving yPos down one line per
        /// input line. Real line breaks (CR, LF, CRLF) and the two-character texts \r and \n all
        /// count as line ends; they are reduced to \n text and then to a 0x01 separator for
        /// splitting, so a 0x01 already in the data also splits. Example: "A", CRLF, "B" gives
        /// lines "A" and "B".
        /// </summary>
        private void PrintWithNonContinuousMode(string data, string option)
        {
            try
            {
                System.Text.StringBuilder strDataValidation = new System.Text.StringBuilder();
                string[] newData;
                string[] newData1;
                int i;
                string stringInspectionData = string.Empty;
                string updatedData = string.Empty;

                // Trailing newLine characters and one trailing \n text are dropped first, so a
                // final line break does not produce an empty last line that would still advance
                // yPos.
                data = data.TrimEnd(newLine);
                

                if (data.EndsWith("\\n"))
                {
                    data = data.Remove(data.LastIndexOf("\\n"), 2);
                }
                data = data.Replace("\r\n", "\n"); 
                data = data.Replace("\r", "\n"); 
                data = data.Replace("\\r", "\n");
                // These two replacements merge a real line break that sits next to a \n text into
                // a single break, so the pair does not produce an empty line.
                data = data.Replace("\\n\n", "\\n");
                data = data.Replace("\n\\n", "\\n");
                data = data.Replace("\n", "\\n");
                 
                updatedData = data.Replace("\\n", Convert.ToChar(0x1).ToString());
                
                newData = updatedData.Split(Convert.ToChar(0x1));

                if (newData.Length > 0)
                {
                    for (i = 0; i < newData.Length; i++)
                    {
                        // Each line starts at the left default with the base line height; an
                        // escape inside the line may change them until the line ends.
                        currentXPos = xPosDefault;
                        curLineHeight = lineHeight;
                        string newStr1 = string.Empty;
                        // Both "ESC|" text and EscSymbol become the 0x1B character so one split
                        // finds every escape; piece 0 is the text before the first escape and each
                        // later piece starts with a sequence code, e.g. "Hi ESC|2uCX" gives "Hi "
                        // and "2uCX".
                        newStr1 = newData[i].Replace("ESC|", Convert.ToChar(0x1b).ToString());
                        newStr1 = newStr1.Replace(EscSymbol, Convert.ToChar(0x1b).ToString());
                        newData1 = newStr1.Split(Convert.ToChar(0x1b));

                        // A line that is only the prefix is printed as that literal text, because
                        // splitting it would leave nothing for the parser.
                        if (newData[i] == "ESC|")
                        {
                            FormDataNew("ESC|", this.curHorzScale, this.curHeightRatio, this.curLineHeight, this.fontNumber, this.fontSize, this.charTotalWidth, this.isBold, this.underLineThickness);
                        }
                        else if (newData[i] == EscSymbol)
                        {
                            FormDataNew(EscSymbol, this.curHorzScale, this.curHeightRatio, this.curLineHeight, this.fontNumber, this.fontSize, this.charTotalWidth, this.isBold, this.underLineThickness);
                        }
                        else
                        {
                            for (int j = 0; j < newData1.Length; j++)
                            {
                                // Piece 0 is plain text placed with FormJustificationString; an
                                // empty piece 0 (a line starting with an escape) and empty later
                                // pieces (two escapes in a row) are skipped.
                                if ((newData1[0].ToString().Length > 0) && (j == 0))
                                {
                                    int length1 = newData1[0].Length;
                                    FormJustificationString(newData1[0].ToString(), "0", "0");
                                }
                                else if (newData1[j].ToString().Length > 0)
                                {
                                    UPOSParserWithNormal(newData1[j].ToString(), option);
                                }
                            }
                        }
                        // After the line is laid out it is justified, then yPos moves down by
                        // curLineHeight times curHeightRatio, e.g. 24 x 2 = 48 dots for a
                        // double-height line; in Rotate180 mode yPos is not moved here.
                        DoJustify("LINE");
                        if (this.rotationMode.ToUpper() != "Rotate180".ToUpper())
                        {
                            yPos += curLineHeight * curHeightRatio;
                            yPOSIncreased = true;
                        }
                        // Height and ratio fall back to the base values so a size change from an
                        // escape lasts for one line only.
                        curLineHeight = lineHeight;
                        curHeightRatio = curVertScale;
                    }
                }
                strDataValidation.Append(formattedData.ToString());
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Flushes the page-mode buffer as a finished job once an object of objectHeight no longer
        /// fits. Normally yPos grows downwards: the limit is pgHeight + pgYPos - objectHeight, less
        /// nonContMediaGap on labels, e.g. 400 + 0 - 30 - 10 = 360, so a yPos of 370 flushes.
        /// </summary>
        private void PrintOnPageMode(int objectHeight)
        {
            try
            {
                StringBuilder strData = new StringBuilder();
                int condHeight = 0;

                if ("Rotate180".ToUpper() != this.rotationMode.ToUpper())
                {
                    condHeight = pgHeight + pgYPos - objectHeight;
                    if (!isContinuous)
                    {
                        condHeight = condHeight - nonContMediaGap;
                    }
                    if (condHeight < yPos)
                    {
                        strData = PageModeFormHeaderCommand();
                        strData.Append(formattedData.ToString());
                        // currentFontIndex 1 ends the job with a magnification of 2 by 2, any
                        // other index with 1 by 1.
                        if (currentFontIndex == 1)
                        {
                            strData.Append("SETMAG 2 2 \r\n");
                        }
                        else
                        {
                            strData.Append("SETMAG 1 1 \r\n");
                        }

                        // The beep is added only when the operation mode is exactly "TEAR OFF" and
                        // notifyTearOff is "YES"; FORM is added only for non-continuous media;
                        // PRINT always ends the job.
                        if (opearationMode == "TEAR OFF" && notifyTearOff == "YES")
                        {
                            strData.Append("BEEP 16");
                            strData.Append("\r\n");
                        }

                        if (!(isContinuous))
                        {
                            strData.Append("FORM");
                            strData.Append("\r\n");
                        }

                        strData.Append("PRINT");
                        strData.Append("\r\n");
                        // Nothing is sent when the buffer is empty, but the buffer and positions
                        // are still reset.
                        if (this.formattedData.Length > 0)
                        {
                            PrintData(strData.ToString());
                        }
                        this.formattedData = new StringBuilder();
                        if (this.rotationMode.ToUpper() == "Rotate180".ToUpper())
                        {
                            this.yPos = pgHeight;
                        }
                        else
                        {
                            this.yPos = pgYPos;
                        }
                        ResetPreviousValues();
                    }
                }
                else
                {
                    condHeight = pgYPos + objectHeight;
                    // In Rotate180 mode the page fills from the bottom and yPos falls, so a flush
                    // happens when pgYPos + objectHeight exceeds yPos; afterwards yPos returns to
                    // the bottom, pgHeight + pgYPos.
                    if (condHeight > yPos)
                    {
                        strData = PageModeFormHeaderCommand();
                        strData.Append(formattedData.ToString());
                        if (currentFontIndex == 1)
                        {
                            strData.Append("SETMAG 2 2 \r\n");
                        }
                        else
                        {
                            strData.Append("SETMAG 1 1 \r\n");
                        }

                        if (opearationMode == "TEAR OFF" && notifyTearOff == "YES")
                        {
                            strData.Append("BEEP 16");
                            strData.Append("\r\n");
                        }

                        if (!(isContinuous))
                        {
                            strData.Append("FORM");
                            strData.Append("\r\n");
                        }

                        strData.Append("PRINT");
                        strData.Append("\r\n");
                        if (this.formattedData.Length > 0)
                        {
                            PrintData(strData.ToString());
                        }
                        this.formattedData = new StringBuilder();

                        if (this.rotationMode.ToUpper() == "Rotate180".ToUpper())
                        {
                            this.yPos = pgHeight + pgYPos;
                        }
                        else
                        {
                            this.yPos = yPosDefault;
                        }
                        ResetPreviousValues();
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Flushes the buffer when the next object would pass the edge of the area in a rotated
        /// layout, where lines advance along x. mode "LINE" uses the full page width and
        /// FormHeaderCommand; any other mode uses the page-mode area and its header. Rotation names
        /// other than exactly "Left90" and "Right90" do nothing. Unlike PrintOnPageMode, PrintData
        /// is called even when formattedData is empty.
        /// </summary>
        private void PrintOnRotate(string mode, int objectHeight)
        {
            try
            {
                StringBuilder strData = new StringBuilder();

                int condHeight = 0;
                if (rotationMode == "Left90")
                {
                    if (mode == "LINE")
                    {
                        // Left90 advances x upward: with pageWidth 400, objectHeight 30 and
                        // xPosDefault 10 the limit is 360, so a currentXPos of 365 flushes and x
                        // returns to 10.
                        condHeight = pageWidth - objectHeight - xPosDefault;
                        strData = FormHeaderCommand();
                    }
                    else
                    {
                        condHeight = pgXPos + pgWidth + pgHorPos - objectHeight;
                        strData = PageModeFormHeaderCommand();
                    }

                    if (condHeight < currentXPos)
                    {
                        strData.Append(formattedData.ToString());
                        if (currentFontIndex == 1)
                        {
                            strData.Append("SETMAG 2 2 \r\n");
                        }
                        else
                        {
                            strData.Append("SETMAG 1 1 \r\n");
                        }

                        if (opearationMode == "TEAR OFF" && notifyTearOff == "YES")
                        {
                            strData.Append("BEEP 16");
                            strData.Append("\r\n");
                        }

                        if (!(isContinuous))
                        {
                            strData.Append("FORM");
                            strData.Append("\r\n");
                        }

                        strData.Append("PRINT");
                        strData.Append("\r\n");
                        PrintData(strData.ToString());
                        
                        this.formattedData = new StringBuilder();
                        if (mode == "LINE")
                        {
                            this.xPos = this.xPosDefault;
                        }
                        else
                        {
                            this.xPos = pgXPos;
                        }
                        this.currentXPos = this.xPos;
                        ResetPreviousValues();
                    }
                }
                else if (rotationMode == "Right90")
                {
                    if (mode == "LINE")
                    {
                        // Right90 advances x downward from the far edge: with objectHeight 30 and
                        // xPosDefault 10 the limit is 40, so a currentXPos of 35 flushes and x
                        // restarts at pageWidth - xPosDefault, e.g. 390 for a 400-dot page.
                        condHeight = objectHeight + xPosDefault;
                        strData = FormHeaderCommand();
                    }
                    else
                    {
                        condHeight = pgXPos + objectHeight;
                        strData = PageModeFormHeaderCommand();
                    }

                    if (condHeight > currentXPos)
                    {
                        strData.Append(formattedData.ToString());
                        if (currentFontIndex == 1)
                        {
                            strData.Append("SETMAG 2 2 \r\n");
                        }
                        else
                        {
                            strData.Append("SETMAG 1 1 \r\n");
                        }

                        if (opearationMode == "TEAR OFF" && notifyTearOff == "YES")
                        {
                            strData.Append("BEEP 16");
                            strData.Append("\r\n");
                        }

                        if (!(isContinuous))
                        {
                            strData.Append("FORM");
                            strData.Append("\r\n");
                        }

                        strData.Append("PRINT");
                        strData.Append("\r\n");
                        PrintData(strData.ToString());
                        this.formattedData = new StringBuilder();
                        if (mode == "LINE")
                        {
                            this.xPos = pageWidth - xPosDefault;
                        }
                        else
                        {
                            this.xPos = this.pgWidth - pgXPos;
                        }
                        this.currentXPos = this.xPos;
                        ResetPreviousValues();
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Flushes a finished label in line mode on non-continuous media. The limit is
        /// labelLengthChk - objectHeight - yPosDefault, e.g. 600 - 30 - 20 = 550, so a yPos of 550
        /// or more flushes. In Rotate180 mode objectHeight is left out of the limit. FORM is always
        /// added here, and no SETMAG line is written.
        /// </summary>
        private void PrintOnNonContinuous(int objectHeight)
        {
            try
            {
                StringBuilder strData = new StringBuilder();
                int condHeight = 0;

                condHeight = labelLengthChk - objectHeight - yPosDefault;
                if (this.rotationMode.ToUpper() == "Rotate180".ToUpper())
                {
                    condHeight = labelLengthChk - yPosDefault;
                }

                if (condHeight <= yPos)
                {
                    strData = FormHeaderCommand();
                    strData.Append(formattedData.ToString());

                    if (opearationMode == "TEAR OFF" && notifyTearOff == "YES")
                    {
                        strData.Append("BEEP 16");
                        strData.Append("\r\n");
                    }

                    strData.Append("FORM");
                    strData.Append("\r\n");
                    strData.Append("PRINT");
                    strData.Append("\r\n");
                    PrintData(strData.ToString());
                    this.formattedData = new StringBuilder();
                    // Both buffers are cleared and labelLengthChk goes back to labelLength so the
                    // next label starts from the configured length.
                    this.formedData = new StringBuilder();
                    this.yPos = this.yPosDefault;
                    this.labelLengthChk = this.labelLength;
                    // In Rotate180 mode the next label starts one line below the top margin, using
                    // the height and ratio current at the flush.
                    if (this.rotationMode.ToUpper() == "Rotate180".ToUpper())
                    {
                        this.yPos += curLineHeight * curHeightRatio;
                    }
                    ResetPreviousValues();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Sends whatever is left in the page-mode buffer as a final job with the
        /// FormHeaderCommandPM header, a SETMAG line chosen by currentFontIndex and PRINT, without
        /// the size check, BEEP or FORM used by the other flush methods. It sends even when the
        /// buffer is empty, and clears it afterwards.
        /// </summary>
        private void PrintPMRemains()
        {
            try
            {
                StringBuilder strData = new StringBuilder();
                strData = FormHeaderCommandPM();
                strData.Append(formattedData.ToString());
                if (currentFontIndex == 1)
                {
                    strData.Append("SETMAG 2 2 \r\n");
                }
                else
                {
                    strData.Append("SETMAG 1 1 \r\n");
                }
                strData.Append("PRINT");
                strData.Append("\r\n");
                PrintData(strData.ToString());
                this.formattedData = new StringBuilder();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Page-mode counterpart of PrintWithNonContinuousMode in which lines stack upward: the
        /// same line splitting and escape handling is used, but yPos decreases by one line per line
        /// regardless of rotation, and DoJustify receives option instead of "LINE". With option
        /// "LINE" the shared buffer is cleared first, so the result holds only this call's lines.
        /// </summary>
        private StringBuilder PrintWithPageModeRightToLeft(string data, string option)
        {
            System.Text.StringBuilder strDataValidation;
            string[] newData;
            string[] newData1;
            int i;
            string stringInspectionData = string.Empty;
            string updatedData = string.Empty;
            StringBuilder tempFormattedData;

            try
            {
                tempFormattedData = new StringBuilder();
                if (option == "LINE")
                {
                    this.formattedData = new StringBuilder();
                }
                    
                data = data.TrimEnd(newLine);                

                if (data.EndsWith("\\n"))
                {
                    data = data.Remove(data.LastIndexOf("\\n"), 2);
                }
                data = data.Replace("\r\n", "\n");
                data = data.Replace("\r", "\n");
                data = data.Replace("\\r", "\n");
                data = data.Replace("\\n\n", "\\n");
                data = data.Replace("\n\\n", "\\n");
                data = data.Replace("\n", "\\n");
                updatedData = data.Replace("\\n", Convert.ToChar(0x1).ToString());

                newData = updatedData.Split(Convert.ToChar(0x1));

                if (newData.Length > 0)
                {
                    for (i = 0; i < newData.Length; i++)
                    {
                        currentXPos = xPosDefault;
                        curLineHeight = lineHeight;
                        string newStr1 = string.Empty;
                        newStr1 = newData[i].Replace("ESC|", Convert.ToChar(0x1b).ToString());
                        newStr1 = newStr1.Replace(EscSymbol, Convert.ToChar(0x1b).ToString());
                        newData1 = newStr1.Split(Convert.ToChar(0x1b));

                        if (newData[i] == "ESC|")
                        {
                            FormDataNew("ESC|", this.curHorzScale, this.curHeightRatio, this.curLineHeight, this.fontNumber, this.fontSize, this.charTotalWidth, this.isBold, this.underLineThickness);
                        }
                        else if (newData[i] == EscSymbol)
                        {
                            FormDataNew(EscSymbol, this.curHorzScale, this.curHeightRatio, this.curLineHeight, this.fontNumber, this.fontSize, this.charTotalWidth, this.isBold, this.underLineThickness);
                        }
                        else
                        {
                            for (int j = 0; j < newData1.Length; j++)
                            {
                                if ((newData1[0].ToString().Length > 0) && (j == 0))
                                {
                                    int length1 = newData1[0].Length;
                                    FormJustificationString(newData1[0].ToString(), "0", "0");
                                }
                                else if (newData1[j].ToString().Length > 0)
                                {
                                    UPOSParserWithNormal(newData1[j].ToString(), option);
                                }
                            }
                        }
                        DoJustify(option);
                        // Lines stack upward: yPos falls by curLineHeight times curHeightRatio,
                        // e.g. 24 x 1 = 24 dots for a normal line.
                        yPos -= curLineHeight * curHeightRatio;                        
                        yPOSIncreased = true;
                        curLineHeight = lineHeight;
                        curHeightRatio = curVertScale;
                    }
                }
                // The result is a new builder holding a copy of formattedData's text, so later
                // changes to formattedData do not alter it; with "PAGE" the page-mode settings are
                // reset by ResetToDefaultPageMode only after that copy is taken.
                strDataValidation = tempFormattedData;
                strDataValidation.Append(formattedData.ToString());
                if (option.ToUpper() == "PAGE")
                {
                    ResetToDefaultPageMode();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return strDataValidation;
        }
    }
}
