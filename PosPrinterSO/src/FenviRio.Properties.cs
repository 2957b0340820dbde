/*
 * Part of a point-of-service printer service object built on PosPrinterBase. It turns a page-mode
 * collection of barcode, normal-text and bitmap operations into one text command stream: a header,
 * the per-operation commands in collection order, then PRINT. When PMEnabled is set, the same
 * collection is also flattened into an XML DataSet. Most property overrides pass through to the
 * base class and write only when the value changes. Some have side effects: enabling the device
 * initializes the printer and cartridge state, MapMode rebuilds the line-character settings, line
 * height or spacing recompute the sideways line limit, and the print area is bounds-checked. A few
 * properties forward to objIlegacy or query a remote server.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Microsoft.PointOfService;
using Microsoft.PointOfService.BaseServiceObjects;
using PosPrinterSO;
using FenviRio.WebReference;

namespace PosPrinterSO
{
    public partial class FenviRio : PosPrinterBase
    {
        /// <summary>
        /// Creates the data to be send to the printer in case 
        /// if it is page mode print
        /// </summary>
        /// <returns>Print Data</returns>
        private StringBuilder PageModePrintWithinTransaction(PageModePrintCollection collection)
        {
            // Holds the current collection entry in both loops; its concrete kind is read from the
            // text of ToString() rather than by type tests.
            PrintOperation operation;

            // These DataSet, DataTable and DataColumn locals are used only inside the PMEnabled
            // branch, which serialises the collection to XML.
            DataSet transactionPrintDataSet;
            DataTable transactionDataTable;
            DataColumn operationType, firstArgument, secondArgument, thirdArgument, fourthArgument, fifthArgument, sixthArgument, seventhArgument, eighthArgument, ninthArgument;
            DataRow datarow;
            string dataSetString;
            PrintResults printResults = new PrintResults();
            int count;

            try
            {

                // The command-building section below is not in an else branch, so it runs whether
                // or not this branch runs; with PMEnabled true the collection is walked twice.
                if (PMEnabled)
                {

                    #region pageModeMultiPrint
                    transactionPrintDataSet = new DataSet();

                    // Table layout: column 0 holds an operation tag and columns 1 to 9 hold
                    // arguments as strings; columns an operation does not fill stay DBNull. A
                    // NORMAL row fills only columns 0 to 2.
                    transactionDataTable = new DataTable();
                    operationType = new DataColumn("OprnName", typeof(string));
                    firstArgument = new DataColumn("FirstArg", typeof(string));
                    secondArgument = new DataColumn("SecondArg", typeof(string));
                    thirdArgument = new DataColumn("ThirdArg", typeof(string));
                    fourthArgument = new DataColumn("FourthArg", typeof(string));
                    fifthArgument = new DataColumn("FifthArg", typeof(string));
                    sixthArgument = new DataColumn("SixthArg", typeof(string));
                    seventhArgument = new DataColumn("SeventhArg", typeof(string));
                    eighthArgument = new DataColumn("EighthArg", typeof(string));
                    ninthArgument = new DataColumn("NinthArg", typeof(string));

                    transactionDataTable.Columns.Add(operationType);
                    transactionDataTable.Columns.Add(firstArgument);
                    transactionDataTable.Columns.Add(secondArgument);
                    transactionDataTable.Columns.Add(thirdArgument);
                    transactionDataTable.Columns.Add(fourthArgument);
                    transactionDataTable.Columns.Add(fifthArgument);
                    transactionDataTable.Columns.Add(sixthArgument);
                    transactionDataTable.Columns.Add(seventhArgument);
                    transactionDataTable.Columns.Add(eighthArgument);
                    transactionDataTable.Columns.Add(ninthArgument);

                    // Rows are added in collection order, so row order in the XML matches the
                    // order in which operations were queued.
                    for (count = 0; count < collection.Count; count++)
                    {
                        operation = collection[count];
                        // The switch key is the text after the last dot of ToString(); a dotted
                        // type name such as "Microsoft.PointOfService.PrintNormalOperation" yields
                        // "PrintNormalOperation". Entries whose text matches none of the three
                        // cases add no row and are skipped without error.
                        switch (operation.ToString().Substring(operation.ToString().LastIndexOf(".") + 1))
                        {
                            case "PrintBarCodeOperation":
                            {
                                PrintBarCodeOperation BarCodeOperation = (PrintBarCodeOperation)operation;
                                datarow = transactionDataTable.NewRow();
                                // Barcode rows carry station, data, symbology, height, width,
                                // alignment and text position in columns 1 to 7; columns 8 and 9
                                // stay empty.
                                datarow[0] = "BARCODE";
                                datarow[1] = BarCodeOperation.Station.ToString();
                                datarow[2] = BarCodeOperation.Data.ToString();
                                datarow[3] = BarCodeOperation.Symbology.ToString();
                                datarow[4] = BarCodeOperation.Height.ToString();
                                datarow[5] = BarCodeOperation.Width.ToString();
                                datarow[6] = BarCodeOperation.Alignment.ToString();
                                datarow[7] = BarCodeOperation.TextPosition.ToString();
                                transactionDataTable.Rows.Add(datarow);
                            }
                                break;

                            case "PrintNormalOperation":
                            {
                                PrintNormalOperation NormalOperation = (PrintNormalOperation)operation;
                                datarow = transactionDataTable.NewRow();
                                // Normal rows carry only station and text data.
                                datarow[0] = "NORMAL";
                                datarow[1] = NormalOperation.Station.ToString();
                                datarow[2] = NormalOperation.Data.ToString();
                                transactionDataTable.Rows.Add(datarow);
                            }
                                break;

                            case "PrintBitmapOperation":
                            {
                                PrintBitmapOperation BitmapOperation = (PrintBitmapOperation)operation;
                                datarow = transactionDataTable.NewRow();
                                // Bitmap rows carry station, file name, width and alignment in
                                // columns 1 to 4.
                                datarow[0] = "BITMAP";
                                datarow[1] = BitmapOperation.Station.ToString();
                                datarow[2] = BitmapOperation.FileName.ToString();
                                datarow[3] = BitmapOperation.Width.ToString();
                                datarow[4] = BitmapOperation.Alignment.ToString();
                                transactionDataTable.Rows.Add(datarow);
                            }
                                break;
                        }
                    }
                    // The table is attached to the DataSet only after all rows are added; GetXml
                    // then serialises the whole set.
                    transactionPrintDataSet.Tables.Add(transactionDataTable);

                    dataSetString = transactionPrintDataSet.GetXml();
                    // Because of short-circuit evaluation, ConnectRemoteServer is called first, so
                    // a connection attempt happens even when the XML is empty. The body builds a
                    // name from the current minute, second and millisecond concatenated without
                    // padding: minute 5, second 7, millisecond 42 gives "PAGE5742".
                    if (ConnectRemoteServer() && dataSetString.Length > 0)
                    {
                        string strPrintMonBuildNo =
                            ("PAGE" + DateTime.Now.Minute + DateTime.Now.Second + DateTime.Now.Millisecond);
                    }
                    #endregion pageModeMultiPrint
                }

                #region non-PrintManager
                // The shared position fields are reset to the print area's top-left corner before
                // any helper builds commands for this page.
                xPos = PageModePrintArea.X;
                yPos = PageModePrintArea.Y;
                // strBufLog gathers a readable trace for one log entry. Despite its name,
                // strBarCodeInput collects the printer commands for all three operation kinds, in
                // collection order.
                StringBuilder strBufLog = new StringBuilder();
                StringBuilder strBarCodeInput = new StringBuilder();

                // Same type dispatch as the first loop; unmatched entries again contribute nothing
                // to the command or the log.
                for (count = 0; count < collection.Count; count++)
                {
                    operation = collection[count];
                    switch (operation.ToString().Substring(operation.ToString().LastIndexOf(".") + 1))
                    {
                        case "PrintBarCodeOperation":
                            PrintBarCodeOperation BarCodeOperation = (PrintBarCodeOperation)operation;

                            // The "PAGE" tag is passed to BarcodeDataForm, and the command text it
                            // returns is appended unchanged.
                            StringBuilder barcodeData = BarcodeDataForm(
                                BarCodeOperation.Data, BarCodeOperation.Symbology,
                                BarCodeOperation.Height, BarCodeOperation.Width,
                                BarCodeOperation.Alignment, BarCodeOperation.TextPosition, "PAGE");
                            strBarCodeInput.Append((barcodeData.ToString()));

                            strBufLog.Append("PrintBarcode's Input:");
                            strBufLog.Append("Data:" + BarCodeOperation.Data);
                            strBufLog.Append("\r\n");
                            strBufLog.Append("Alignment:" + BarCodeOperation.Alignment);
                            strBufLog.Append("\r\n");
                            strBufLog.Append("TextPosition:" + BarCodeOperation.TextPosition);
                            strBufLog.Append("\r\n");
                            strBufLog.Append("Height:" + BarCodeOperation.Height);
                            strBufLog.Append("\r\n");
                            strBufLog.Append("Width:" + BarCodeOperation.Width);
                            strBufLog.Append("\r\n");
                            break;

                        case "PrintNormalOperation":
                            PrintNormalOperation NormalOperation = (PrintNormalOperation)operation;

                            // Normal text goes through PrintWithNormalMode with the "PAGE" tag,
                            // and the same text is passed to CheckEscapeSequence with the receipt
                            // station, not the operation's own station.
                            StringBuilder normalDataStr = PrintWithNormalMode(NormalOperation.Data, "PAGE");                            
                            CheckEscapeSequence(PrinterStation.Receipt, NormalOperation.Data);
                            // Each normal block ends with LEFT and SETBOLD 0 lines, so any
                            // following operation's commands start with left alignment and bold
                            // off.
                            normalDataStr.Append("LEFT\r\n");
                            normalDataStr.Append("SETBOLD 0 \r\n");
                            strBarCodeInput.Append((normalDataStr.ToString()));

                            strBufLog.Append("PrintNormal's Input:" + NormalOperation.Data);
                            strBufLog.Append("\r\n");
                            break;

                        case "PrintBitmapOperation":
                            PrintBitmapOperation BitmapOperation = (PrintBitmapOperation)operation;

                            // Unlike the normal case, the bitmap helper is given the operation's
                            // own station together with file name, width and alignment.
                            StringBuilder strBitmapPrint = FormPrintBitmapData(BitmapOperation.Station,
                                BitmapOperation.FileName, BitmapOperation.Width, BitmapOperation.Alignment);
                            strBarCodeInput.Append((strBitmapPrint.ToString()));

                            strBufLog.Append("PrintBitmap's input:");
                            strBufLog.Append("FileName:" + BitmapOperation.FileName);
                            strBufLog.Append("\r\n");
                            strBufLog.Append("Alignment:" + BitmapOperation.Alignment);
                            strBufLog.Append("\r\n");
                            strBufLog.Append("TextPosition:" + BitmapOperation.Width);
                            strBufLog.Append("\r\n");
                            break;
                    }
                }

                // One log entry covers the whole page and is written before the command is
                // assembled, so it appears even if a later step throws.
                LogInfo("Page Mode Print:", strBufLog.ToString());

                // Final shape: the header from PageModeFormHeaderCommand, then all operation
                // commands, then "PRINT" and CRLF. A single normal operation gives the header, its
                // text, "LEFT\r\nSETBOLD 0 \r\n", then "PRINT\r\n".
                StringBuilder pageModeCommand = PageModeFormHeaderCommand();
                pageModeCommand.Append(strBarCodeInput.ToString());
                pageModeCommand.Append("PRINT");
                pageModeCommand.Append("\r\n");
                // ResetToDefault runs after the command is complete and before it is returned, so
                // the reset does not affect the returned text.
                ResetToDefault();
                return pageModeCommand;

                #endregion non-PrintManager
            }

            catch (Exception e)
            {
                // Any exception from either section is rethrown to the caller; nothing is
                // recovered here, and ResetToDefault is skipped when an exception occurs.
                throw e;
            }
        } //PageModePrintWithinTransaction

        /// <summary>
        /// Reads and writes go to objIlegacy; a write is forwarded only when it differs from the
        /// value objIlegacy reports.
        /// </summary>
        public Microsoft.PointOfService.BinaryConversion BinaryConversion
        {
            get
            {
                return objIlegacy.BinaryConversion;
            }
            set
            {
                if (value != objIlegacy.BinaryConversion)
                {
                    objIlegacy.BinaryConversion = value;
                }
            }
        }

        public override Boolean DeviceEnabled
        {
            get
            {
                return base.DeviceEnabled;
            }
            set
            {
                // Work runs only on a real change, so enabling an already enabled device does not
                // initialize the printer again. Disabling only updates the base value.
                if (value != base.DeviceEnabled)
                {
                    // The base value is set before initialization, so DeviceEnabled already reads
                    // true while the steps below run.
                    base.DeviceEnabled = value;
                    if (value)
                    {
                        // The inequality is case-sensitive, so only the exact value "virtual"
                        // skips PrinterInitialization; a missing property also leads to
                        // initialization.
                        if (this.GetConfigurationProperty("devicetype") != "virtual")
                        {
                            PrinterInitialization();
                        }
                        // The entry in hsFont at currentFontIndex must be a FontTypeFace, or this
                        // unboxing cast throws and the rest of the enable steps do not run.
                        FontTypeFace fontType = (FontTypeFace)hsFont[currentFontIndex];
                        SetReceiptLineProperties(fontType);
                        // Each station's current cartridge is set to its capability colour only
                        // when that station is present.
                        if (Properties.CapRecPresent == true)
                        {
                            Properties.RecCurrentCartridge = Properties.CapRecColor;
                        }
                        if (Properties.CapJrnPresent == true)
                        {
                            Properties.JrnCurrentCartridge = Properties.CapJrnColor;
                        }

                        // Both cartridge states start as Unknown. They become Ok only in the
                        // media-type branch below.
                        Properties.RecCartridgeState = PrinterCartridgeStates.Unknown;
                        Properties.JrnCartridgeState = PrinterCartridgeStates.Unknown;

                        // The branch requires a configured mediatype other than "DIRECT", compared
                        // case-insensitively through ToUpper. In that case sensors are reported
                        // Empty, notification is Enabled, and both stations are Ok. With "direct"
                        // or no mediatype, both states stay Unknown.
                        if (GetConfigurationProperty("mediatype") != null)
                        {
                            string mediatype = GetConfigurationProperty("mediatype");

                            //this solution is not applicable to model B2 as it cannnot detect PaperOut Signal

                            if (mediatype.ToUpper() != "DIRECT")
                            {
                                Properties.CapRecCartridgeSensor = PrinterCartridgeSensors.Empty;
                                Properties.CartridgeNotify = PrinterCartridgeNotify.Enabled;
                                //by default cartridge is OK
                                Properties.RecCartridgeState = PrinterCartridgeStates.Ok;

                                //for Journal Station
                                Properties.CapJrnCartridgeSensor = PrinterCartridgeSensors.Empty;
                                //by default cartridge is OK
                                Properties.JrnCartridgeState = PrinterCartridgeStates.Ok;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Both control-object values are read-only and come straight from objIlegacy.
        /// </summary>
        public string ControlObjectDescription
        {
            get
            {
                return objIlegacy.ControlObjectDescription;
            }
        }
        public Version ControlObjectVersion
        {
            get
            {
                return objIlegacy.ControlObjectVersion;
            }
        }

        public override Boolean AsyncMode
        {
            get
            {
                return base.AsyncMode;
            }
            set
            {
                if (value != base.AsyncMode)
                {
                    // The change applies only while the device is claimed and enabled; at other
                    // times the assignment is ignored without error and the old mode stays.
                    if (this.Claimed == true && DeviceEnabled == true)
                    {
                        #region Async
                        base.AsyncMode = value;
                        // CapTransaction is kept as the inverse of AsyncMode: true gives false and
                        // false gives true, so transactions are reported only in synchronous mode.
                        if (value == true)
                        {
                            Properties.CapTransaction = false;
                        }
                        else
                        {
                            Properties.CapTransaction = true;
                        }
                        #endregion
                    }
                }
            }
        }

        /// <summary>
        /// This and the following plain overrides write to the base class only when the new value
        /// differs; reads return the base value unchanged.
        /// </summary>
        public override Microsoft.PointOfService.PrinterCartridgeNotify CartridgeNotify
        {
            get
            {
                return base.CartridgeNotify;
            }
            set
            {
                if (value != base.CartridgeNotify)
                {
                    base.CartridgeNotify = value;
                }
            }
        }

        public override Boolean FlagWhenIdle
        {
            get
            {
                return base.FlagWhenIdle;
            }
            set
            {
                if (value != base.FlagWhenIdle)
                {
                    base.FlagWhenIdle = value;
                }
            }
        }

        public override Boolean FreezeEvents
        {
            get
            {
                return base.FreezeEvents;
            }
            set
            {
                if (value != base.FreezeEvents)
                {
                    base.FreezeEvents = value;
                }
            }
        }

        public override Int32 CharacterSet
        {
            get
            {
                return base.CharacterSet;
            }
            set
            {
                if (value != base.CharacterSet)
                {
                    base.CharacterSet = value;
                }
            }
        }

        public override Boolean MapCharacterSet
        {
            get
            {
                return base.MapCharacterSet;
            }
            set
            {
                if (value != base.MapCharacterSet)
                {
                    base.MapCharacterSet = value;
                }
            }
        }

        public override Microsoft.PointOfService.MapMode MapMode
        {
            get
            {
                return base.MapMode;
            }
            set
            {
                if (value != base.MapMode)
                {
                    // The new mode is stored first, so the two helpers that follow read it when
                    // they rebuild the line-character list and reapply the current font's receipt
                    // line settings.
                    base.MapMode = value;

                    // The line-character list is rebuilt before the font settings are reapplied;
                    // swapping the two calls would apply font settings against the list for the
                    // old mode.
                    SetRecLineCharsList();

                    // Same hsFont lookup as on enable; a non-FontTypeFace entry at
                    // currentFontIndex throws here.
                    FontTypeFace fontType = (FontTypeFace)hsFont[currentFontIndex];
                    SetReceiptLineProperties(fontType);
                }
            }
        }

        #region PropertiesImplementation
        /// <summary>
        /// PageModeHorizontalPosition is having the default implementation in PPBs
        /// </summary>
        public override Int32 PageModeHorizontalPosition
        {
            get
            {
                return base.PageModeHorizontalPosition;
            }
            set
            {
                if (value != base.PageModeHorizontalPosition)
                {
                    base.PageModeHorizontalPosition = value;
                }
            }
        }

        /// <summary>
        /// PageModeVerticalPosition is having the default implementation in PPBs
        /// </summary>
        public override Int32 PageModeVerticalPosition
        {
            get
            {
                return base.PageModeVerticalPosition;
            }
            set
            {
                if (value != base.PageModeVerticalPosition)
                {
                    base.PageModeVerticalPosition = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the print area for Page Mode. 
        /// PageModePrintArea is having the default implementation in PPBs
        /// This setting partitions a printer at the beginning
        /// of any print command only.
        /// </summary>
        public override Rectangle PageModePrintArea
        {
            get
            {
                return base.PageModePrintArea;
            }
            set
            {
                // The bounds check runs before the equality test, so even reassigning the current
                // area is rejected if it does not fit. With pageWidth 576, an area with X 100 and
                // Width 500 reaches 600 and throws Illegal. Negative coordinates are not tested.
                if ((value.Width + value.X > pageWidth) || (value.Height + value.Y > labelLength))
                {
                    throw new PosControlException("Page Mode Print Area out of boundary", ErrorCode.Illegal);
                }
                if (value != base.PageModePrintArea)
                {
                    base.PageModePrintArea = value;
                }
            }
        }

        /// <summary>
        /// PageModePrintDirection is having the default implementation in PPBs
        /// </summary>
        public override PageModePrintDirection PageModePrintDirection
        {
            get
            {
                return base.PageModePrintDirection;
            }
            set
            {
                if (value != base.PageModePrintDirection)
                {
                    base.PageModePrintDirection = value;
                }
            }
        }

        /// <summary>
        /// PageModeStation is having the default implementation in the PPB
        /// </summary>
        public override PrinterStation PageModeStation
        {
            get
            {
                return base.PageModeStation;
            }
            set
            {
                if (value != base.PageModeStation)
                {
                    base.PageModeStation = value;
                }
            }
        }

        public override PrinterColors RecCurrentCartridge
        {
            get { return base.RecCurrentCartridge; }
            set
            {
                if (value != base.RecCurrentCartridge)
                {
                    base.RecCurrentCartridge = value;
                }
            }
        }

        public override Boolean RecLetterQuality
        {
            get
            {
                return base.RecLetterQuality;
            }
            set
            {
                if (value != base.RecLetterQuality)
                {
                    base.RecLetterQuality = value;
                }
            }
        }

        public override Int32 RecLineChars
        {
            get
            {
                return base.RecLineChars;
            }
            set
            {
                if (value != base.RecLineChars)
                {
                    base.RecLineChars = value;
                }
            }
        }

        public override Int32 RecLineHeight
        {
            get
            {
                return base.RecLineHeight;
            }
            set
            {
                if (value != base.RecLineHeight)
                {
                    base.RecLineHeight = value;
                    // Integer division: with pageWidth 576, line height 24 and spacing 6, this
                    // gives 576 / 30 = 19 lines. It reads the property after the base write, so
                    // the new height is used; a height plus spacing of zero throws
                    // DivideByZeroException.
                    Properties.RecSidewaysMaxLines =
                        pageWidth / (RecLineHeight + RecLineSpacing);
                }
            }
        }

        public override Int32 RecLineSpacing
        {
            get
            {
                return base.RecLineSpacing;
            }
            set
            {
                if (value != base.RecLineSpacing)
                {
                    base.RecLineSpacing = value;
                    // Same recomputation as for line height, because either value changes the
                    // space each sideways line needs.
                    Properties.RecSidewaysMaxLines =
                        pageWidth / (RecLineHeight + RecLineSpacing);
                }
            }
        }

        public override Rotation RotateSpecial
        {
            get
            {
                return base.RotateSpecial;
            }
            set
            {
                if (value != base.RotateSpecial)
                {
                    base.RotateSpecial = value;
                }
            }
        }
        #endregion PropertiesImplementation

        /// <summary>
        /// The capability and description getters below return the base values with no added logic.
        /// </summary>
        public override Boolean CapCompareFirmwareVersion
        {
            get
            {
                return base.CapCompareFirmwareVersion;
            }
        }

        public override Boolean CapUpdateFirmware
        {
            get
            {
                return base.CapUpdateFirmware;
            }
        }

        public override PowerReporting CapPowerReporting
        {
            get
            {
                return base.CapPowerReporting;
            }
        }

        public override Boolean CapStatisticsReporting
        {
            get
            {
                return base.CapStatisticsReporting;
            }
        }

        public override Boolean CapUpdateStatistics
        {
            get
            {
                return base.CapUpdateStatistics;
            }
        }

        public override String ServiceObjectDescription
        {
            get
            {
                return base.ServiceObjectDescription;
            }
        }

        public override Version ServiceObjectVersion
        {
            get
            {
                return base.ServiceObjectVersion;
            }
        }

        public override Microsoft.PointOfService.PowerState PowerState
        {
            get
            {
                // Each read of PowerState writes a log entry before returning the base value.
                LogInfo("PowerState Implementation");
                return base.PowerState;
            }
        }

        public override Microsoft.PointOfService.PrinterCartridgeStates RecCartridgeState
        {
            get
            {
                return base.RecCartridgeState;
            }
        }

        /// <summary>
        /// A plain wrapper over serviceObjectName, with no validation.
        /// </summary>
        public string ServiceObjectName
        {
            get
            {
                return serviceObjectName;
            }
            set
            {
                serviceObjectName = value;
            }
        }

        /// <summary>
        /// Switches on the XML DataSet step in page-mode printing and the remote printer-list
        /// queries below.
        /// </summary>
        public bool PMEnabled
        {
            get { return printManagerEnabled; }
            set { printManagerEnabled = value; }
        }

        #region Generic Properties
        /// <summary>
        /// These generic properties are plain field wrappers with no checks or side effects.
        /// </summary>
        public string LogSwitch
        {
            get { return logSwitch; }
            set { logSwitch = value; }
        }

        public string RemoteServerName
        {
            get { return remoteServerName; }
            set { remoteServerName = value; }
        }

        public string RemotePortNo
        {
            get { return remotePortNo; }
            set { remotePortNo = value; }
        }

        public string PrnLogicalName
        {
            get { return printerLogicalName; }
            set { printerLogicalName = value; }
        }

        public string LogFile
        {
            get { return logFile; }
            set { logFile = value; }
        }

        public string AvalibleCPCLPrinters
        {
            get
            {
                // ConnectRemoteServer is called only when PMEnabled is true. The remote list is
                // returned only when it reports success; otherwise the result is an empty string.
                if (PMEnabled && ConnectRemoteServer())
                {
                    string printListStr = objRemotingServerService.GetAvaliblePrinters("CPCL");
                    return printListStr;
                }
                return string.Empty;
            }

            // The setter discards its value, so assigning this property has no effect.
            set { }
        }

        public string AvalibleZPLPrinters
        {
            get
            {
                if (PMEnabled && ConnectRemoteServer())
                {
                    // Same pattern as the CPCL list, with "ZPL" as the selector passed to the
                    // remote service.
                    string printListStr = objRemotingServerService.GetAvaliblePrinters("ZPL");
                    return printListStr;
                }
                return string.Empty;
            }

            set { }
        }

        public int IsPrinterReady
        {
            get
            {
                // Each read queries the printer again through GetPrinterStatus rather than
                // returning a cached value; the setter discards assignments.
                int printerStatus = GetPrinterStatus();
                return printerStatus;
            }

            set { }
        }
        #endregion Generic Properties

        /// <summary>
        /// PMObject wraps prnMgrObj, a separate flag from PMEnabled; neither property changes the
        /// other.
        /// </summary>
        public bool PMObject
        {
            get { return prnMgrObj; }
            set { prnMgrObj = value; }
        }
    }
}
