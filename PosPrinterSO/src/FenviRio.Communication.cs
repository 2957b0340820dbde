/*
 * Builds printer output for a point-of-service printer service object and moves it over whichever
 * physical link is configured. Page-mode print collections become DataSet XML rows, either with or
 * without bitmap contents. FormDataNew appends CPCL magnification, bold, underline and TEXT
 * commands to the shared formattedData buffer and advances the shared pen position. BarcodeDetails
 * stores the measured barcode size in fields for later layout. The send and status methods
 * dispatch on interfaceType to one communication object per link type, and OpenPrinter must have
 * created that object first; the text send methods serialise access with objMutex.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Web.Services;
using System.Windows.Forms;
using Microsoft.PointOfService;
using Microsoft.PointOfService.BaseServiceObjects;
using BarCodeDetails;
using System.Data;

namespace PosPrinterSO
{
    #region PosPrinterClassDeclaration

    /// <summary>
    /// PosPrinter ServiceObject Definition
    /// </summary>
    public partial class FenviRio : PosPrinterBase
    {
        #region PrinterSpecificMethods

        /// <summary>
        /// This method converts the pagemode collection printing operations to an XML format.
        /// </summary>
        private string ConvertPageModeCollectionintoXML(PageModePrintCollection collection)
        {
            // Builds one DataTable with an operation tag column and nine string argument columns,
            // then adds one row per recognised operation in collection order. The XML text of the
            // enclosing DataSet is returned.
            try
            {
                PrintOperation objPrintOperation;
                //Declare the dataset with a DataTable to store print operations.
                DataSet dsPrintOperation = new DataSet();
                DataTable tablePrintOperation = new DataTable();
                //Declare all the Data columns.
                DataColumn colName = new DataColumn("OprnName", typeof(System.String));
                // Argument columns are positional, and their meaning depends on the tag in
                // OprnName. For example, SecondArg holds the text for BARCODE and NORMAL rows but
                // the file name for BITMAP rows. Columns that a row does not set stay DBNull.
                DataColumn colFirstArg = new DataColumn("FirstArg", typeof(System.String));
                DataColumn colSecondArg = new DataColumn("SecondArg", typeof(System.String));
                DataColumn colThirdArg = new DataColumn("ThirdArg", typeof(System.String));
                DataColumn colFourthArg = new DataColumn("FourthArg", typeof(System.String));
                DataColumn colFifthArg = new DataColumn("FifthArg", typeof(System.String));
                DataColumn colSixthArg = new DataColumn("SixthArg", typeof(System.String));
                DataColumn colSeventhArg = new DataColumn("SeventhArg", typeof(System.String));
                DataColumn colEighthArg = new DataColumn("EighthArg", typeof(System.String));
                DataColumn colNinthArg = new DataColumn("NinthArg", typeof(System.String));
                //Add all the DataColumns to the DataTable.
                tablePrintOperation.Columns.Add(colName);
                tablePrintOperation.Columns.Add(colFirstArg);
                tablePrintOperation.Columns.Add(colSecondArg);
                tablePrintOperation.Columns.Add(colThirdArg);
                tablePrintOperation.Columns.Add(colFourthArg);
                tablePrintOperation.Columns.Add(colFifthArg);
                tablePrintOperation.Columns.Add(colSixthArg);
                tablePrintOperation.Columns.Add(colSeventhArg);
                tablePrintOperation.Columns.Add(colEighthArg);
                tablePrintOperation.Columns.Add(colNinthArg);
                //Loop through the PrintPageModeCollection to store Print operations in the table.
                for (int count = 0; count < collection.Count; count++)
                {
                    //Get the print operation and its name.
                    objPrintOperation = collection[count];
                    // A type that does not override ToString gives its full type name, so the text
                    // after the last dot is the short class name. If the text has no dot,
                    // LastIndexOf returns -1, so Substring(0) keeps the whole string.
                    string operationName = objPrintOperation.ToString().Substring(objPrintOperation.ToString().LastIndexOf(".") + 1);
                    // Any operation whose short name matches none of the three cases is skipped
                    // without adding a row, so the XML can hold fewer rows than the collection.
                    switch (operationName)
                    {
                        //This is a barcode printing instruction so store it in the table with the appropriate arguments.
                        case "PrintBarCodeOperation":
                            {
                                PrintBarCodeOperation objPrintBarCodeOperation = (PrintBarCodeOperation)objPrintOperation;
                                DataRow drow = tablePrintOperation.NewRow();
                                // BARCODE rows use seven argument columns: station, data,
                                // symbology, height, width, alignment and text position, each
                                // stored as the enum or number's ToString text. EighthArg and
                                // NinthArg stay unset.
                                drow[0] = "BARCODE";
                                drow[1] = objPrintBarCodeOperation.Station.ToString();
                                drow[2] = objPrintBarCodeOperation.Data.ToString();
                                drow[3] = objPrintBarCodeOperation.Symbology.ToString();
                                drow[4] = objPrintBarCodeOperation.Height.ToString();
                                drow[5] = objPrintBarCodeOperation.Width.ToString();
                                drow[6] = objPrintBarCodeOperation.Alignment.ToString();
                                drow[7] = objPrintBarCodeOperation.TextPosition.ToString();
                                tablePrintOperation.Rows.Add(drow);
                                break;
                            }
                        //This is a Normal printing instruction so store it in the table with the appropriate arguments.
                        case "PrintNormalOperation":
                            {
                                PrintNormalOperation objPrintNormalOperation = (PrintNormalOperation)objPrintOperation;
                                DataRow drow = tablePrintOperation.NewRow();
                                // NORMAL rows carry only the station and the text to print,
                                // leaving the other seven argument columns unset.
                                drow[0] = "NORMAL";
                                drow[1] = objPrintNormalOperation.Station.ToString();
                                drow[2] = objPrintNormalOperation.Data.ToString();
                                tablePrintOperation.Rows.Add(drow);
                                break;
                            }
                        //This is a Bitmap printing instruction so store it in the table with the appropriate arguments.
                        case "PrintBitmapOperation":
                            {
                                PrintBitmapOperation objPrintBitmapOperation = (PrintBitmapOperation)objPrintOperation;
                                DataRow drow = tablePrintOperation.NewRow();
                                drow[0] = "BITMAP";
                                drow[1] = objPrintBitmapOperation.Station.ToString();
                                drow[2] = objPrintBitmapOperation.FileName.ToString();
                                drow[3] = objPrintBitmapOperation.Width.ToString();
                                drow[4] = objPrintBitmapOperation.Alignment.ToString();
                                // FifthArg receives whatever LoadBitmap returns for the file. This
                                // is the only column that differs from the rows
                                // GetPageModeCollection builds, so the receiver gets the image
                                // contents and not just the path.
                                drow[5] = LoadBitmap(objPrintBitmapOperation.FileName.ToString());
                                tablePrintOperation.Rows.Add(drow);
                                break;
                            }
                    }
                }
                //Add the data table to the dataset.
                dsPrintOperation.Tables.Add(tablePrintOperation);
                //Get the DataSet as an XML.
                string printDataXML = dsPrintOperation.GetXml();
                // The DataSet and table are left unnamed, so the XML uses the default names
                // DataSet assigns. An empty collection still yields the wrapper element with no
                // rows.
                return printDataXML;
            }
            catch (Exception excep)
            {
                throw excep;
            }
        }

        /// <summary>
        /// This method forms the CPCL text command for the given data, preceded by the
        /// magnification, bold and underline commands where these are needed.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="widthRatio"></param>
        /// <param name="heightRatio"></param>
        /// <param name="lineHeight"></param>
        /// <param name="fontFace"></param>
        /// <param name="fontSize"></param>
        /// <param name="totalCharWidth"></param>
        /// <param name="isBold"></param>
        /// <param name="underlineThickness"></param>
        private void FormDataNew(string data, int widthRatio, int heightRatio, int lineHeight, string fontFace,
                                    int fontSize, int totalCharWidth, bool isBold, int underlineThickness)
        {
            try
            {
                // Text starts at the shared currentXPos across the line and the shared yPos down
                // the page. Both are copied into locals so the underline and TEXT commands use the
                // same starting point even when the shared values move at the end.
                int localCurrYPos = yPos;
                int localCurrXPos = currentXPos;
                string rotationStr = String.Empty;
                // currFontFace is set here so the comparison with prevFontFace below sees the face
                // of this call. prevFontFace is only updated after that comparison.
                currFontFace = fontFace;

                // rotationMode picks the rotation suffix for the TEXT command, giving TEXT180,
                // TEXT90 or TEXT270, or plain TEXT for an empty mode. Any other value leaves the
                // suffix empty, and then no underline is drawn and no position advances.
                switch (rotationMode)
                {
                    case "Rotate180":
                        rotationStr = "180";
                        localCurrXPos = currentXPos;
                        break;
                    case "Left90":
                        rotationStr = "90";
                        break;
                    case "Right90":
                        rotationStr = "270";
                        break;
                    case "":
                        localCurrYPos = yPos;
                        break;
                }
                //Handling For Magnification
                if (widthRatio != prevHorzScale || heightRatio != prevVertScale)
                {
                    if (fontFace != "0")
                    {
                        formattedData.Append("SETMAG " + widthRatio + " " + heightRatio + "\r\n");
                    }
                    else
                    {
                        formattedData.Append("SETMAG " + (widthRatio * 2) + " " + (heightRatio * 2) + "\r\n");
                    }
                }
                else if (prevFontFace != currFontFace)
                {
                    if(fontFace == "0" )
                    {
                        formattedData.Append("SETMAG " + (widthRatio * 2) + " " + (heightRatio * 2) + "\r\n");
                    }
                    else
                    {
                        formattedData.Append("SETMAG " + widthRatio + " " + heightRatio + "\r\n");
                    }
                }

                //Handling For Bold
                if (isBold != prevIsBold)
                {
                    // Bold is also tracked against the previous call. SETBOLD 2 turns bold on,
                    // SETBOLD 0 turns it off, and nothing is sent while the state stays the same.
                    if (isBold)
                    {
                        formattedData.Append("SETBOLD" + " 2" + "\r\n");
                    }
                    else
                    { // If Plain or another style
                        formattedData.Append("SETBOLD" + " 0" + "\r\n");
                    }
                }
                // The previous-state fields are updated before the empty-data check. A call with
                // empty data therefore still records the new scale, face and bold state and emits
                // any changed SETMAG or SETBOLD, but prints nothing.
                prevIsBold = isBold;
                prevHorzScale = widthRatio;
                prevVertScale = heightRatio;
                prevFontFace = fontFace;

                // Empty data returns here, so no underline or TEXT command is built and the pen
                // position does not move.
                if (data.Length == 0)
                {
                    return;
                }

                //Handling For Print Underlined
                if (underlineThickness > 0)
                {
                    // The underline is drawn as a CPCL LINE before the text. Its length is
                    // characters times totalCharWidth times widthRatio, its offset from the text
                    // origin is lineHeight times heightRatio, and its thickness is
                    // underlineThickness times heightRatio times thinknessFactor.
                    switch (rotationMode)
                    {
                        case "Rotate180":
                            // For 180-degree text the line runs leftwards from the start X. It
                            // sits above yPos by the line height plus its own thickness, because
                            // the glyphs extend upward from the origin.
                            formattedData.Append("LINE" + " " + localCurrXPos + " "
                                + (yPos - (lineHeight * heightRatio) - (underlineThickness * heightRatio * thinknessFactor))
                                + "  " + (localCurrXPos - (data.Length * totalCharWidth * widthRatio)) + " " + (yPos - (lineHeight * heightRatio) - (underlineThickness * heightRatio * thinknessFactor)) + " " + (underlineThickness * heightRatio * thinknessFactor) + "\r\n");
                            break;
                        case "Left90":
                            // For Left90 the line runs along Y, decreasing from the start point.
                            // It is placed to the right of the start X by the scaled line height.
                            formattedData.Append("LINE" + " " + (localCurrXPos + (lineHeight * heightRatio)) + " " + (localCurrYPos)
                                + "  " + (localCurrXPos + (lineHeight * heightRatio)) + " " + (localCurrYPos - (data.Length * totalCharWidth * widthRatio)) + " " + (underlineThickness * heightRatio * thinknessFactor) + "\r\n");
                            break;
                        case "Right90":
                            // For Right90 the line runs along Y, increasing from the start point.
                            // It is placed to the left of the start X by the scaled line height
                            // plus the scaled thickness.
                            formattedData.Append("LINE" + " " + (localCurrXPos - (lineHeight * heightRatio) - (underlineThickness * heightRatio * thinknessFactor)) + " " + (localCurrYPos)
                                + "  " + (localCurrXPos - (lineHeight * heightRatio) - (underlineThickness * heightRatio * thinknessFactor)) + " " + (localCurrYPos + (data.Length * totalCharWidth * widthRatio)) + " " + (underlineThickness * heightRatio * thinknessFactor) + "\r\n");
                            break;
                        case "":
                            formattedData.Append("LINE" + " " + localCurrXPos + " " + (localCurrYPos + (lineHeight * heightRatio))
                            + "  " + (localCurrXPos + (data.Length * totalCharWidth * widthRatio)) + " " + (localCurrYPos + (lineHeight * heightRatio)) + " " + (underlineThickness * heightRatio * thinknessFactor) + "\r\n");
                            break;
                    }
                }

                // Construct the Main Command
                formattedData.Append("TEXT" + rotationStr + " " + fontFace + " " + fontSize + "  " + localCurrXPos + " " + localCurrYPos + " " + data + "\r\n");

                // After the TEXT command, the pen advances by the rendered run length so the next
                // call continues after this text. Rotated 90-degree modes move yPos and set xPos,
                // while unrotated and 180-degree modes move currentXPos. For example, "ABC" at
                // width 12, ratio 2, starting at X 10 leaves currentXPos at 82.
                switch (rotationMode)
                {
                    case "Rotate180":
                        // For 180-degree text, the next run starts to the left of this one, since
                        // that text reads right to left.
                        currentXPos = localCurrXPos - (data.Length * totalCharWidth * widthRatio);
                        break;
                    case "Left90":
                        xPos = localCurrXPos;
                        // Left90 text advances up the page (decreasing Y), while Right90 below
                        // advances down it.
                        yPos = (localCurrYPos) - (data.Length * totalCharWidth * widthRatio);
                        break;
                    case "Right90":
                        xPos = localCurrXPos;
                        yPos = localCurrYPos + (data.Length * totalCharWidth * widthRatio);
                        break;
                    case "":
                         currentXPos = localCurrXPos + (data.Length * totalCharWidth * widthRatio);
                        break;
                }
            }
            catch (Exception excep)
            {
                throw excep;
            }
        }

        /// <summary>
        /// This method computes the narrow bar width and the actual width and height of the barcode
        /// for the given data and symbology.
        /// </summary>
        /// <param name="barcodeData"></param>
        /// <param name="objBarCodeSymbology"></param>
        /// <param name="height"></param>
        /// <param name="width"></param>
        /// <param name="textPosition"></param>
        private void BarcodeDetails(string barcodeData, BarCodeSymbology objBarCodeSymbology, int height, int width, BarCodeTextPosition textPosition)
        {
            try
            {
                // Each case maps the symbology's upper-cased enum name back to the same enum
                // member. The effect is that only the listed symbologies pass through unchanged.
                int strWidth = width;
                int strHeight = height;
                int rotationAngle = 0;
                string extensionStr = String.Empty;
                bool barcodeText = false;
                bool upperCase = false;

                string strBarcodeData = barcodeData;
                BarCodeSymbology decodeSymbology = objBarCodeSymbology;

                // modifies the given symbology as per CPCL format.
                switch (decodeSymbology.ToString().ToUpper())
                {
                    case "CODABAR":
                        decodeSymbology = BarCodeSymbology.Codabar;
                        break;
                    case "CODE128":
                        decodeSymbology = BarCodeSymbology.Code128;
                        break;
                    case "CODE128PARSED":
                        decodeSymbology = BarCodeSymbology.Code128Parsed;
                        break;
                    case "CODE39":
                        decodeSymbology = BarCodeSymbology.Code39;
                        break;
                    case "CODE93":
                        decodeSymbology = BarCodeSymbology.Code93;
                        break;
                    case "EAN128":
                        decodeSymbology = BarCodeSymbology.Ean128;
                        break;
                    case "EAN13S":
                        decodeSymbology = BarCodeSymbology.Ean13S;
                        break;
                    case "EAN8S":
                        decodeSymbology = BarCodeSymbology.Ean8S;
                        break;
                    case "EANJAN8":
                        decodeSymbology = BarCodeSymbology.EanJan8;
                        break;
                    case "EANJAN13":
                        decodeSymbology = BarCodeSymbology.EanJan13;
                        break;
                    case "ITF":
                        decodeSymbology = BarCodeSymbology.Itf;
                        break;
                    case "MAXICODE":
                        decodeSymbology = BarCodeSymbology.MaxiCode;
                        break;
                    case "RSS14":
                        decodeSymbology = BarCodeSymbology.Rss14;
                        break;
                    case "PDF417":
                        decodeSymbology = BarCodeSymbology.Pdf417;
                        break;
                    case "RSSEXPANDED":
                        decodeSymbology = BarCodeSymbology.RssExpanded;
                        break;
                    case "TF":
                        decodeSymbology = BarCodeSymbology.TF;
                        break;
                    case "UPCA":
                        decodeSymbology = BarCodeSymbology.Upca;
                        break;
                    case "UPCAS":
                        decodeSymbology = BarCodeSymbology.Upcas;
                        break;
                    case "UPCD1":
                        decodeSymbology = BarCodeSymbology.Upcd1;
                        break;
                    case "UPCD2":
                        decodeSymbology = BarCodeSymbology.Upcd2;
                        break;
                    case "UPCD3":
                        decodeSymbology = BarCodeSymbology.Upcd3;
                        break;
                    case "UPCD4":
                        decodeSymbology = BarCodeSymbology.Upcd4;
                        break;
                    case "UPCD5":
                        decodeSymbology = BarCodeSymbology.Upcd5;
                        break;
                    case "OCRA":
                        decodeSymbology = BarCodeSymbology.Ocra;
                        break;
                    case "OCRB":
                        decodeSymbology = BarCodeSymbology.Ocrb;
                        break;
                    case "UPCE":
                        decodeSymbology = BarCodeSymbology.Upce;
                        break;
                    case "UPCES":
                        decodeSymbology = BarCodeSymbology.Upces;
                        break;
                    default:
                        // Any symbology whose upper-cased name is not listed, for example one
                        // added to the enum later, is measured as Code39.
                        decodeSymbology = BarCodeSymbology.Code39;
                        break;
                }

                // The barcode is modelled with no rotation, no extension text, no forced upper
                // case and no human-readable line. The measured size therefore covers the bars
                // only.
                IBarCodeItem objBarCodeItem = BarCodeFactory.createBarCode(decodeSymbology, strWidth, strHeight, strBarcodeData, rotationAngle, extensionStr, upperCase, barcodeText);
                // The results are stored in shared fields rather than returned. Callers must run
                // this method before reading barcodeNarrowWidth (kept as text), barcodeActualWidth
                // or barcodeActualHeight, and each call overwrites the previous values.
                barcodeNarrowWidth = objBarCodeItem.getNarrowWidth().ToString();
                barcodeActualWidth = objBarCodeItem.getActualBarCodeWidth();
                barcodeActualHeight = objBarCodeItem.getActualBarCodeHeight();
            }
            catch (Exception excep)
            {
                throw excep;
            }
        }

        /// <summary>
        /// This method converts the pagemode collection printing operations to an XML format, without the bitmap contents.
        /// </summary>
        private string GetPageModeCollection(PageModePrintCollection collection)
        {
            // Produces the same table layout and row tags as ConvertPageModeCollectionintoXML. The
            // only difference is that BITMAP rows stop at alignment and never load the file.
            try
            {
                PrintOperation objPrintOperation;
                //Declare the dataset with a DataTable to store print operations.
                DataSet dsPrintOperation = new DataSet();
                DataTable tablePrintOperation = new DataTable();
                //Declare all the Data columns.
                DataColumn colName = new DataColumn("OprnName", typeof(System.String));
                DataColumn colFirstArg = new DataColumn("FirstArg", typeof(System.String));
                DataColumn colSecondArg = new DataColumn("SecondArg", typeof(System.String));
                DataColumn colThirdArg = new DataColumn("ThirdArg", typeof(System.String));
                DataColumn colFourthArg = new DataColumn("FourthArg", typeof(System.String));
                DataColumn colFifthArg = new DataColumn("FifthArg", typeof(System.String));
                DataColumn colSixthArg = new DataColumn("SixthArg", typeof(System.String));
                DataColumn colSeventhArg = new DataColumn("SeventhArg", typeof(System.String));
                DataColumn colEighthArg = new DataColumn("EighthArg", typeof(System.String));
                DataColumn colNinthArg = new DataColumn("NinthArg", typeof(System.String));
                //Add all the DataColumns to the DataTable.
                tablePrintOperation.Columns.Add(colName);
                tablePrintOperation.Columns.Add(colFirstArg);
                tablePrintOperation.Columns.Add(colSecondArg);
                tablePrintOperation.Columns.Add(colThirdArg);
                tablePrintOperation.Columns.Add(colFourthArg);
                tablePrintOperation.Columns.Add(colFifthArg);
                tablePrintOperation.Columns.Add(colSixthArg);
                tablePrintOperation.Columns.Add(colSeventhArg);
                tablePrintOperation.Columns.Add(colEighthArg);
                tablePrintOperation.Columns.Add(colNinthArg);
                //Loop through the PrintPageModeCollection to store Print operations in the table.
                for (int count = 0; count < collection.Count; count++)
                {
                    //Get the print operation and its name.
                    objPrintOperation = collection[count];
                    string operationName = objPrintOperation.ToString().Substring(objPrintOperation.ToString().LastIndexOf(".") + 1);
                    switch (operationName)
                    {
                        //This is a barcode printing instruction so store it in the table with the appropriate arguments.
                        case "PrintBarCodeOperation":
                            {
                                PrintBarCodeOperation objPrintBarCodeOperation = (PrintBarCodeOperation)objPrintOperation;
                                DataRow drow = tablePrintOperation.NewRow();
                                drow[0] = "BARCODE";
                                drow[1] = objPrintBarCodeOperation.Station.ToString();
                                drow[2] = objPrintBarCodeOperation.Data.ToString();
                                drow[3] = objPrintBarCodeOperation.Symbology.ToString();
                                drow[4] = objPrintBarCodeOperation.Height.ToString();
                                drow[5] = objPrintBarCodeOperation.Width.ToString();
                                drow[6] = objPrintBarCodeOperation.Alignment.ToString();
                                drow[7] = objPrintBarCodeOperation.TextPosition.ToString();
                                tablePrintOperation.Rows.Add(drow);
                                break;
                            }
                        //This is a Normal printing instruction so store it in the table with the appropriate arguments.
                        case "PrintNormalOperation":
                            {
                                PrintNormalOperation objPrintNormalOperation = (PrintNormalOperation)objPrintOperation;
                                DataRow drow = tablePrintOperation.NewRow();
                                drow[0] = "NORMAL";
                                drow[1] = objPrintNormalOperation.Station.ToString();
                                drow[2] = objPrintNormalOperation.Data.ToString();
                                tablePrintOperation.Rows.Add(drow);
                                break;
                            }
                        //This is a Bitmap printing instruction so store it in the table with the appropriate arguments.
                        case "PrintBitmapOperation":
                            {
                                PrintBitmapOperation objPrintBitmapOperation = (PrintBitmapOperation)objPrintOperation;
                                DataRow drow = tablePrintOperation.NewRow();
                                drow[0] = "BITMAP";
                                drow[1] = objPrintBitmapOperation.Station.ToString();
                                drow[2] = objPrintBitmapOperation.FileName.ToString();
                                drow[3] = objPrintBitmapOperation.Width.ToString();
                                drow[4] = objPrintBitmapOperation.Alignment.ToString();
                                // FifthArg is left unset here, so the bitmap row holds only the
                                // station, file name, width and alignment.
                                tablePrintOperation.Rows.Add(drow);
                                break;
                            }
                    }
                }
                //Add the data table to the dataset.
                dsPrintOperation.Tables.Add(tablePrintOperation);
                //Get the DataSet as an XML.
                string printDataXML = dsPrintOperation.GetXml();
                return printDataXML;
            }
            catch (Exception excep)
            {
                throw excep;
            }
        }
            #endregion PrinterSpecificMethods

        #region CommonMethods

        /// <summary>
        /// PRINTER ACCESS RELATED METHODS
        /// </summary>

        /// <summary>
        /// This method will send the data to the printer over the media like USB/Serial/Bluetooth/Ethernet
        /// </summary>
        /// <param name="data"></param>
        private void PrintDirectIOData(string data)
        {
            try
            {
                // prnStatus is reset before taking the mutex. If no link type matches, it stays 0
                // and the data is not sent.
                prnStatus = 0;
                objMutex.WaitOne();

                // A trailing PRINT command (checked case-insensitively) gets a marker character
                // appended. The replacement below then turns every marker into CRLF. So "...PRINT"
                // is sent as "...PRINT\r\n", and any marker already inside the data also becomes a
                // line break.
                if(data.ToUpper().EndsWith("PRINT")) data += '\x1';
                // Every "@" character is removed from the data before sending.
                data = data.Replace("@", string.Empty);
                data = data.Replace('\x1'.ToString(), "\r\n");

                // Link names match case-insensitively. WIFI and ETHERNET share the same Ethernet
                // communication object, which OpenPrinter must have created for that link, and the
                // link's return code becomes prnStatus.
                switch (interfaceType.ToUpper())
                {
                    case "USB":
                        prnStatus = objUsbPortComm.SendDataToPrinter(data);
                        break;
                    case "SERIAL":
                        prnStatus = objSerialPortComm.SendDataToPrinter(data);
                        break;
                    case "BLUETOOTH":
                        prnStatus = objBlueToothComm.SendDataToPrinter(data);
                        break;
                    case "WIFI":
                    case "ETHERNET":
                        prnStatus = objEthernetComm.SendDataToPrinter(data);
                        break;
                    case "PARALLEL":
                        prnStatus = objParallelInterface.SendDataToPrinter(data);
                        break;
                }
                // The logged text is the data after the PRINT terminator and "@" removal, which is
                // what was actually sent.
                LogInfo("Printer Code:",  data.ToString());
            }
            catch (Exception excep)
            {
                throw excep;
            }
            finally
            {
                // The finally block releases the mutex even when sending throws. Callers of both
                // send methods are therefore serialised on objMutex.
                objMutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// This method will send the data to the printer over the media like USB/Serial/Bluetooth/Ethernet
        /// </summary>
        /// <param name="data"></param>
        private void PrintData(string data)
        {
            try
            {
                // Unlike PrintDirectIOData, this method sends the string exactly as given, with no
                // terminator added and no characters removed.
                prnStatus = 0;
                objMutex.WaitOne();

                switch (interfaceType.ToUpper())
                {
                    case "USB":
                        prnStatus = objUsbPortComm.SendDataToPrinter(data);
                        break;
                    case "SERIAL":
                        prnStatus = objSerialPortComm.SendDataToPrinter(data);
                        break;
                    case "BLUETOOTH":
                        prnStatus = objBlueToothComm.SendDataToPrinter(data);
                        break;
                    case "WIFI":
                    case "ETHERNET":
                        prnStatus = objEthernetComm.SendDataToPrinter(data);
                        break;
                    case "PARALLEL":
                        prnStatus = objParallelInterface.SendDataToPrinter(data);
                        break;
                }
                LogInfo("Printer Code:", data.ToString());
            }


            catch (Exception excep)
            {
                throw excep;
            }
            finally
            {
                objMutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// This method will check whether the printer is disconnected or not for USB
        /// </summary>
        /// <returns></returns>
        private int GetPrinterStatusUSB()
        {
            try
            {
                // A fixed two-byte status request is sent before asking the USB link for its
                // status.
                byte[] statusRequest = new byte[2];

                statusRequest[0] = 0x1B;
                statusRequest[1] = 0x68;
                // Only a USB link is queried. For every other interface type this method returns 0
                // without sending anything.
                if (interfaceType.ToUpper() == "USB")
                {
                    objUsbPortComm.SendByteDataToPrinter(statusRequest);
                    int printerConnected = objUsbPortComm.GetStatus();
                    return printerConnected;
                }
                return 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// This method will get the printer status to the printer over the media like USB/Serial/Bluetooth/Ethernet
        /// </summary>
        /// <returns></returns>
        private byte[] GetPrinterStatusNew(Byte[] data)
        {
            try
            {
                int sendStatus = 0;
                // The reply buffer is 100 bytes and starts zero-filled. The receive call may
                // replace or fill it through the ref argument.
                byte[] readStatus = new byte[100];

                switch (interfaceType.ToUpper())
                {
                    case "USB":
                        sendStatus = objUsbPortComm.SendByteDataToPrinter(data);
                        // The printer is read only when the request was sent with return code 0. A
                        // failed send, or an unknown interface type, returns the untouched buffer
                        // with no error raised.
                        if (sendStatus == 0)
                            objUsbPortComm.RecvByteDataFromPrinter(ref readStatus);
                        break;
                    case "SERIAL":
                        sendStatus = objSerialPortComm.SendByteDataToPrinter(data);
                        if (sendStatus == 0)
                            objSerialPortComm.RecvByteDataFromPrinter(ref readStatus);
                        break;
                    case "BLUETOOTH":
                        sendStatus = objBlueToothComm.SendByteDataToPrinter(data);
                        if (sendStatus == 0)
                            objBlueToothComm.RecvByteDataFromPrinter(ref readStatus);
                        break;
                    case "WIFI":
                    case "ETHERNET":
                        sendStatus = objEthernetComm.SendByteDataToPrinter(data);
                        if (sendStatus == 0)
                            objEthernetComm.RecvByteDataFromPrinter(ref readStatus);
                        break;
                    case "PARALLEL":
                        sendStatus = objParallelInterface.SendByteDataToPrinter(data);
                        if (sendStatus == 0)
                            objParallelInterface.RecvByteDataFromPrinter(ref readStatus);
                        break;
                }
                // Send and receive return codes are discarded here. Callers cannot tell a failed
                // exchange from a reply, unlike with GetPrinterStatus.
                return readStatus;
            }
            catch (Exception excep)
            {
                throw excep;
            }
        }

        /// <summary>
        /// This method will get the printer status to the printer over the media like USB/Serial/Bluetooth/Ethernet
        /// </summary>
        /// <returns></returns>
        private byte[] GetPrinterStatus(Byte[] data)
        {
            try
            {
                // Both codes start at 0, so a skipped receive, or an interface type with no
                // matching case, counts as success.
                int sendStatus = 0, readStatus = 0;
                byte[] printerStatus = new byte[100];

                switch (interfaceType.ToUpper())
                {
                    case "USB":
                        sendStatus = objUsbPortComm.SendByteDataToPrinter(data);
                        if (sendStatus == 0)
                            readStatus = objUsbPortComm.RecvByteDataFromPrinter(ref printerStatus);
                        break;
                    case "SERIAL":
                        sendStatus = objSerialPortComm.SendByteDataToPrinter(data);
                        if (sendStatus == 0)
                            readStatus = objSerialPortComm.RecvByteDataFromPrinter(ref printerStatus);
                        break;
                    case "BLUETOOTH":
                        sendStatus = objBlueToothComm.SendByteDataToPrinter(data);
                        if (sendStatus == 0)
                            readStatus = objBlueToothComm.RecvByteDataFromPrinter(ref printerStatus);
                        break;
                    case "WIFI":
                    case "ETHERNET":
                        sendStatus = objEthernetComm.SendByteDataToPrinter(data);
                        if (sendStatus == 0)
                            readStatus = objEthernetComm.RecvByteDataFromPrinter(ref printerStatus);
                        break;
                    case "PARALLEL":
                        sendStatus = objParallelInterface.SendByteDataToPrinter(data);
                        if (sendStatus == 0)
                            readStatus = objParallelInterface.RecvByteDataFromPrinter(ref printerStatus);
                        break;
                }
                // Negative codes from either the send or the receive are passed to RaiseErrorMsg.
                // The send code is checked first, and the reply buffer is returned afterwards.
                if (sendStatus < 0)
                    RaiseErrorMsg(sendStatus);
                if (readStatus < 0)
                    RaiseErrorMsg(readStatus);

                return printerStatus;
            }
            catch (Exception excep)
            {
                throw excep;
            }
        }

        /// <summary>
        /// This method will convert the decimal number to base 2,8 or 16
        /// based on whether the values is BIN,OCT or HEX respectively.
        /// </summary>
        /// <param name="iDec"></param>
        /// <param name="numbase"></param>
        /// <returns></returns>
        private string DecimalToBase(int iDec, int numbase)
        {
            try
            {
                // Digits from 10 to 15 are written as 'A' to 'F' by indexing with digit % 10. This
                // supports bases up to 16.
                char[] charHex = { 'A', 'B', 'C', 'D', 'E', 'F' };
                string strOctals = "";
                int[] resultArr = new int[32];
                int index = 32;
                // Remainders are stored from the end of a 32-slot array, so the most significant
                // digit ends up leftmost. For example, 255 in base 16 puts 15 in slots 30 and 31,
                // giving "FF" once the leading zeros are trimmed.
                while (iDec > 0)
                {
                    int iRemainder = iDec % numbase;
                    resultArr[--index] = iRemainder;
                    iDec = iDec / numbase;
                }
                //We need to shift the data in the array since the array size if fixed at 32 and the data will not start from the first index
                for (int count = 0; count < resultArr.Length; count++)
                {
                    // All 32 slots are written out, with unused leading slots contributing '0'
                    // characters that are removed by TrimStart below.
                    if ((int)resultArr.GetValue(count) >= 10)
                    {
                        strOctals = strOctals + charHex[(int)resultArr.GetValue(count) % 10];
                    }
                    else
                    {
                        strOctals = strOctals + resultArr.GetValue(count);
                    }
                }
                // Trimming the zeros means an input of 0 or any negative value, which skips the
                // loop, returns an empty string rather than "0".
                strOctals = strOctals.TrimStart('0');
                return strOctals;
            }
            catch (Exception excep)
            {
                throw excep;
            }
        }

        /// <summary>
        /// Connects to printer over the selection media
        /// </summary>
        private void EstablishCommunication()
        {
            try
            {
                // The status from OpenPrinter is stored in the shared prnStatus. A negative value
                // is handed to RaiseErrorMsg instead of being returned.
                prnStatus = OpenPrinter();
                if (prnStatus < 0)
                {
                    RaiseErrorMsg(prnStatus);
                }
            }
            catch (Exception excep)
            {
                throw excep;
            }
        }


        /// <summary>
        /// This method will try to establish connection with the printer based on the interface type.
        /// </summary>
        /// <returns></returns>
        private int OpenPrinter()
        {
            try
            {
                // Each branch closes any existing object for that link before creating a new one.
                // Calling this again reopens the connection instead of keeping two handles.
                switch (interfaceType.ToUpper())
                {
                    case "USB":
                        {
                            if (objUsbPortComm != null)
                            {
                                objUsbPortComm.ClosePrinter();
                            }
                            objUsbPortComm = new USBPortComm();
                            prnStatus = objUsbPortComm.OpenPrinter(DevicePath, true);
                            break;
                        }
                    case "SERIAL":
                        {
                            if (objSerialPortComm != null)
                            {
                                objSerialPortComm.ClosePrinter();
                            }
                            objSerialPortComm = new SerialPortComm();
                            // For serial, the port is opened before InitSettings applies baud
                            // rate, data bits, parity, stop bits, timeout and flow control.
                            // Bluetooth follows the same order with the same settings.
                            prnStatus = objSerialPortComm.OpenPrinter(portName, false);
                            objSerialPortComm.InitSettings(baudRate, dataBits, parity, stopBits, timeout, flowControl);
                            break;
                        }
                    case "BLUETOOTH":
                        {
                            if (objBlueToothComm != null)
                            {
                                objBlueToothComm.ClosePrinter();
                            }
                            objBlueToothComm = new BlueToothComm();
                            prnStatus = objBlueToothComm.OpenPrinter(portName, false);
                            objBlueToothComm.InitSettings(baudRate, dataBits, parity, stopBits, timeout, flowControl);
                            break;
                        }
                    case "WIFI":
                        {
                            if (objEthernetComm != null)
                            {
                                objEthernetComm.ClosePrinter();
                            }
                            // WIFI and ETHERNET build the same EthernetComm on portno and open it
                            // with portName. Either one replaces the other's object.
                            objEthernetComm = new EthernetComm(portno);
                            prnStatus = objEthernetComm.OpenPrinter(portName, false);
                            break;
                        }
                    case "ETHERNET":
                        {
                            if (objEthernetComm != null)
                            {
                                objEthernetComm.ClosePrinter();
                            }
                            objEthernetComm = new EthernetComm(portno);
                            prnStatus = objEthernetComm.OpenPrinter(portName, false);
                            break;
                        }
                    case "PARALLEL":
                        {
                            // The parallel link reads its buffer size and port name from
                            // configuration properties rather than fields. It applies the buffer
                            // size through InitSettings before opening.
                            int outBufferSize = Convert.ToInt32(GetConfigurationProperty("OutBufferSize"));
                            if (objParallelInterface != null)
                            {
                                objParallelInterface.ClosePrinter();
                            }
                            objParallelInterface = new ParallelPortComm();
                            objParallelInterface.InitSettings(outBufferSize);
                            prnStatus = objParallelInterface.OpenPrinter(GetConfigurationProperty("PortName"), true);
                            break;
                        }
                }

                // An interface type matching no case returns prnStatus unchanged from its previous
                // value.
                return prnStatus;
            }
            catch (Exception excep)
            {
                throw excep;
            }
        }

        /// <summary>
        /// This method will be used to log the printer commands sent to the printer
        /// This can help in debugging the printer commands sent
        /// Logging is skipped when LogSwitch is set to OFF
        /// </summary>
        /// <param name="logData"></param>
        private void Log(string logData)
        {
            // Only the exact upper-case text "OFF" disables logging. Any other value, including
            // "off", writes to the log.
            if (LogSwitch == "OFF")
                return;
            StreamWriter SW;
            // The writer appends to logFile and is created outside the try. A failure to open the
            // file therefore reaches the caller, while failures while writing do not.
            SW = new StreamWriter(logFile, true);
            try
            {
                string timeStamp = string.Empty;
                DateTime currentTime = DateTime.Now;
                // Date and time parts are written without zero padding, so minute 7 appears as
                // "7". The entry is followed by the data and a dashed separator line.
                timeStamp = "[CPCLSO - " + currentTime.Day + "/" + currentTime.Month + "/" + currentTime.Year + " - "
                            + currentTime.Hour + ":" + currentTime.Minute + ":"
                            + currentTime.Second + ":" + currentTime.Millisecond + "]";
                SW.WriteLine(timeStamp);
                SW.WriteLine(logData);
                SW.WriteLine("---------------------------------------------");
                SW.Close();
            }
            catch (System.Exception lexcep)
            {
                // Exceptions while writing are caught and discarded, so a logging failure never
                // stops printing.
                lexcep.ToString();
            }
            finally
            {
                // The writer is closed again here so the file is released on every path, including
                // when a write throws before the Close in the try.
                if (SW != null)
                {
                    SW.Close();
                    SW = null;
                }
            }
        }


        #endregion CommonMethods
    }
    #endregion PosPrinterClassDeclaration
}
