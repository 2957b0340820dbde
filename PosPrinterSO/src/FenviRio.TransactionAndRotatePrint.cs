/*
 * Prints a collection of print operations on a CPCL printer, either as a plain transaction or
 * rotated as one block. Each method walks the collection twice. The first pass rejects barcode and
 * bitmap operations under rotations they cannot use and checks normal text before anything is
 * sent. The second pass turns each operation into CPCL text collected in the shared formattedData
 * builder. That buffer is sent as one job (header, data, FORM for label media, then PRINT) at the
 * end and before any nested page-mode or rotate collection. RotatePrintImpl starts its own empty
 * formattedData, so pending text would otherwise be lost.
 */
using System;
using System.Text;
using Microsoft.PointOfService;
using Microsoft.PointOfService.BaseServiceObjects;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Web;


namespace PosPrinterSO
{
    /// <summary>
    /// POS printer service object that prints through CPCL commands.
    /// </summary>
    public partial class FenviRio : PosPrinterBase
    {
        #region Printer Interface Implementation 

        /// <summary>
        /// Every path that finishes returns an empty PrintResults; errors surface as
        /// PosControlException. With PMEnabled and a reachable remote server, the whole job is
        /// handed off; otherwise it is printed locally.
        /// </summary>
        protected override PrintResults TransactionPrintImpl(PrintOperationCollection collection)
        {
            try
            {
                //Throw the PosControlException with Failure error code when powerstate is offline
                if (PowerState != Microsoft.PointOfService.PowerState.Online)
                {
                    // This check runs first, so an offline printer leaves formattedData,
                    // rotationMode and the label-length record untouched.
                    throw new PosControlException("Printer not connected", ErrorCode.Failure);
                }

                // For label media, a changed label length is recorded and a form feed is issued
                // once. Example: labelLength 400 and labelLengthChk 300 sets labelLengthChk to 400
                // and feeds; the next call finds them equal and does not feed.
                if (!isContinuous && labelLength != labelLengthChk)
                {
                    labelLengthChk = labelLength;
                    FormFeed();
                }

                PrintResults results = new PrintResults();
                // formattedData is the shared buffer this method appends to and flushes; starting
                // empty keeps leftovers from an earlier job out of this one.
                formattedData = new StringBuilder();

                if (PMEnabled)
                {
                    // The remote path returns early only when the server connects and the XML is
                    // non-empty; otherwise execution falls through to local printing of the same
                    // collection.
                    string data = ConvertTransactionModeCollectionintoXML(collection);
                    if (ConnectRemoteServer() == true && data.Length > 0)
                    {
                        // The job id joins minute, second and millisecond without separators, e.g.
                        // 5 min, 7 s, 42 ms gives "TRAN5742".
                        String jobId = "TRAN" + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString() + DateTime.Now.Millisecond.ToString();
                        objRemotingServerService.TransactionPrintImpl(jobId, printerLogicalName, data, hostName);
                        return results;
                    }
                }

                StringBuilder printCommand = new StringBuilder();
                StringBuilder tempCommand = new StringBuilder();
                StringBuilder finalPrintCom = new StringBuilder();

                // Validation pass: it throws on an unsupported rotation before any command reaches
                // the printer, so a rejected collection prints nothing.
                for (int i = 0; i < collection.Count; i++)
                {
                    PrintOperation currentOperation = collection[i];
                    // The operation kind is the text after the last dot of ToString(); with no
                    // dot, LastIndexOf gives -1 and the whole string is used.
                    string operationName = currentOperation.ToString().Substring(currentOperation.ToString().LastIndexOf(".") + 1);
                    switch (operationName)
                    {                       
                        case "PrintBarCodeOperation":
                            // rotationMode here holds whatever the closest earlier PrintNormal in
                            // this collection set, or the value left by previous calls if none
                            // came before.
                            if (rotationMode == "Right90")
                            {
                                throw new PosControlException("Barcode rotation not supported under mode " + rotationMode, ErrorCode.Failure);
                            }
                            break;
                        case "PrintNormalOperation":
                            PrintNormalOperation printNormal = (PrintNormalOperation)currentOperation;
                            // The operation's own Rotation sets rotationMode, so later barcode and
                            // bitmap operations in this pass are checked against it; any other
                            // rotation clears it.
                            if (printNormal.Rotation == Rotation.Rotate180)
                            {
                                rotationMode = "Rotate180";
                            }
                            else if (printNormal.Rotation == Rotation.Left90)
                            {
                                rotationMode = "Left90";
                            }
                            else if (printNormal.Rotation == Rotation.Right90)
                            {
                                rotationMode = "Right90";
                            }
                            else
                            {
                                rotationMode = string.Empty;
                            }
                            // Normal text is passed to CheckEscapeSequence during validation,
                            // ahead of any output.
                            CheckEscapeSequence(PrinterStation.Receipt, printNormal.Data);
                            break;
                        case "PrintBitmapOperation":
                            // Only the 90-degree modes reject bitmaps; Rotate180 and no rotation
                            // let them through.
                            if (rotationMode == "Left90" || rotationMode == "Right90")
                            {
                                throw new PosControlException("Bitmap rotation not supported", ErrorCode.Failure);
                            }
                            break;
                    }
                }


                LogInfo("Transaction Print Started", string.Empty);
                // Output pass: each supported operation is converted to CPCL text in formattedData
                // or, for nested and mark-feed operations, sent as its own job.
                for (int i = 0; i < collection.Count; i++)
                {
                    PrintOperation currentOperation = collection[i];
                    string operationName = currentOperation.ToString().Substring(currentOperation.ToString().LastIndexOf(".") + 1);

                    switch (operationName)
                    {

                        //PrintBarcode operation is implemented by converting the barcode data as a string 
                        //and appending it to formattedData.
                        case "PrintBarCodeOperation":

                            PrintBarCodeOperation PrintBarCodeOp = (PrintBarCodeOperation)currentOperation;

                            // The barcode is encoded in "LINE" mode and appended to formattedData
                            // after the logging text is built.
                            StringBuilder barCodeEncodedData = BarcodeDataForm(
                                PrintBarCodeOp.Data,
                                PrintBarCodeOp.Symbology,
                                PrintBarCodeOp.Height,
                                PrintBarCodeOp.Width,
                                PrintBarCodeOp.Alignment,
                                PrintBarCodeOp.TextPosition
                                ,"LINE");

                            // printCommand only gathers the barcode parameters for the log and is
                            // never sent to the printer.
                            printCommand = new StringBuilder();
                            printCommand.Append("Data:" + PrintBarCodeOp.Data);
                            printCommand.Append("\r\n");
                            printCommand.Append("Alignment:" + PrintBarCodeOp.Alignment);
                            printCommand.Append("\r\n");
                            printCommand.Append("TextPosition:" + PrintBarCodeOp.TextPosition);
                            printCommand.Append("\r\n");
                            printCommand.Append("Height:" + PrintBarCodeOp.Height);
                            printCommand.Append("\r\n");
                            printCommand.Append("Width:" + PrintBarCodeOp.Width);
                            printCommand.Append("\r\n");

                            LogInfo("Barcode Input Data ", printCommand.ToString());

                            formattedData.Append(barCodeEncodedData.ToString());
                            break;

                        //This PrintNormal operation provides the output after data converted into PrintNormal.
                        // PrintNormal operation -> internal call -> Print operation -> This print operation provides the output. 

                        case "PrintNormalOperation":

                            PrintNormalOperation PrintNormalOp = (PrintNormalOperation)currentOperation;

                            // Here rotationMode is recomputed from the receipt state's
                            // RecRotationMode bit test, not from the operation's Rotation. Only
                            // Rotate180 survives, and any 90-degree value set in the validation
                            // pass is cleared.
                            if (PrintNormalOp.Station == PrinterStation.Receipt
                                && ((int)PrintNormalOp.State.RecRotationMode & (int)Rotation.Rotate180) == (int)Rotation.Rotate180)
                            {
                                rotationMode = "Rotate180";
                            }
                            else
                            {
                                rotationMode = string.Empty;
                            }
                            printCommand = new StringBuilder();
                            StringBuilder printData = new StringBuilder();
                            // The text is formatted in "TRANSACTION" mode; the SETMAG that follows
                            // depends on formattedData having content afterwards.
                            PrintWithNormalMode(PrintNormalOp.Data, "TRANSACTION");

                            // SETMAG is added only when something is buffered. Font index 1 gives
                            // a 2×2 magnification and any other index gives 1×1, so the text that
                            // follows uses the current font's size.
                            if (formattedData.Length > 0)
                            {
                                if (currentFontIndex == 1)
                                {
                                    formattedData.Append("SETMAG 2 2 \r\n");
                                }
                                else
                                {
                                    formattedData.Append("SETMAG 1 1 \r\n");
                                }
                            }

                            LogInfo("PrintNormal's Input:", PrintNormalOp.Data);
                            // The transaction-specific reset runs after each normal operation, so
                            // formatting from one PrintNormal does not carry into the next.
                            ResetToDefaultTransaction();
                            break;

                        //Bitmap printing does, specifying the image file.
                        case "PrintBitmapOperation":
                            PrintBitmapOperation PrintBitmapOp = (PrintBitmapOperation)currentOperation;
                            // The bitmap is converted to command text using only file name and
                            // alignment; Width is logged but not passed.
                            string bitmapData = PrintBitmap(PrintBitmapOp.FileName, PrintBitmapOp.Alignment);

                            printCommand = new StringBuilder();
                            printCommand.Append("FileName:" + PrintBitmapOp.FileName);
                            printCommand.Append("\r\n");
                            printCommand.Append("Alignment:" + PrintBitmapOp.Alignment);
                            printCommand.Append("\r\n");
                            printCommand.Append("Width:" + PrintBitmapOp.Width);
                            printCommand.Append("\r\n");

                            formattedData.Append(bitmapData.ToString());
                            LogInfo("PrintBitmap's input:", printCommand.ToString());
                            break;
                        
                        //PageModePrint Operation:operation enable us  to print the operation mentioned between the beginprint and endprint functions. 
                        //The data printed by using print methods and PageModePrint operation is in the given bounded area of the paper.
                        
                        case "PageModePrintOperation":
                            PageModePrintOperation pageModeOp = (PageModePrintOperation)currentOperation;
                           
                            // Pending text is printed before the nested page-mode collection,
                            // keeping output in collection order.
                            if (formattedData.Length > 0)
                            {
                                StringBuilder finalPrintCommand = FormHeaderCommand();
                                finalPrintCommand.Append(formattedData.ToString());
                                if (!isContinuous)
                                {
                                    //Form the required command appending to variable data.
                                    finalPrintCommand.Append("FORM");
                                    finalPrintCommand.Append("\r\n");
                                }
                                finalPrintCommand.Append("PRINT");
                                finalPrintCommand.Append("\r\n");

                                //Print the formed command. 
                                PrintData(finalPrintCommand.ToString());
                            }
                           
                            // Defaults are restored before the nested call, so it starts from the
                            // same state as a top-level job.
                            ResetToDefault();
                            PageModePrintImpl(pageModeOp.Collection);
                            break;

                        //RotatePrint is an operation specified as the Nested print operation.
                        //All  print methods  -> internal call-> RotatePrint operation-> RotatePrint operation provides output.
                        //PrintOperation objects passed to the RotatePrint method, apply equally to all objects and are 
                        //rotated by 90 degrees from BeginPrint to EndPrint.
                        case "RotatePrintOperation":
                            RotatePrintOperation rotatePrintOp = (RotatePrintOperation)currentOperation;

                            if (formattedData.Length > 0)
                            {
                                // Same flush as for page mode, and needed here: RotatePrintImpl
                                // replaces formattedData with a new builder, which would discard
                                // anything still buffered.
                                StringBuilder finalPrintCommand = FormHeaderCommand();
                                finalPrintCommand.Append(formattedData.ToString());
                                if (!isContinuous)
                                {
                                    //Form the required command appending to variable data.
                                    finalPrintCommand.Append("FORM");
                                    finalPrintCommand.Append("\r\n");
                                }
                                finalPrintCommand.Append("PRINT");
                                finalPrintCommand.Append("\r\n");

                                //Print the formed command.
                                PrintData(finalPrintCommand.ToString());
                            }
                            ResetToDefault();
                            // On return, formattedData is a new empty builder and rotationMode is
                            // empty, so later operations in this collection start unrotated.
                            RotatePrintImpl(rotatePrintOp.Collection);
                            break;

                        case "MarkFeedOperation":
                            MarkFeedOperation PrintMarkFeedOp = (MarkFeedOperation)currentOperation;
                            // A mark feed is sent at once as its own job of header, mark-feed
                            // commands and PRINT, without FORM. formattedData is not touched, so
                            // text buffered before it is sent at the next flush, after the mark
                            // feed.
                            StringBuilder tempMarkCommand = FormDataMarkFeed(PrintMarkFeedOp.Type);
                            // tempCommand is cleared first so each mark feed in the collection
                            // sends only its own commands.
                            tempCommand = new StringBuilder();
                            tempCommand.Append(tempMarkCommand.ToString());
                            printCommand = new StringBuilder();
                            printCommand.Append("Mark Feed Type" + PrintMarkFeedOp.Type.ToString());                            
                            StringBuilder final = FormHeaderCommand();
                            final.Append(tempCommand.ToString());
                            final.Append("PRINT");
                            final.Append("\r\n");                            
                            LogInfo("Mark Feed Input:",printCommand.ToString());                            
                            PrintData(final.ToString());
                            ResetToDefault();
                            break;
                        default:
                            // Unrecognised operation kinds are skipped without output or error.
                            continue;
                    
                    }
                }
                //After completing  PrintOperationCollection, page feeding is completed .

                if (formattedData.Length > 0)
                {

                    // Final flush of everything buffered since the last nested or mark-feed job;
                    // nothing is sent when the buffer is empty.
                    StringBuilder finalPrintCommand = FormHeaderCommand();
                    finalPrintCommand.Append(formattedData.ToString());
                    if (!isContinuous)
                    {
                        finalPrintCommand.Append("FORM");
                        finalPrintCommand.Append("\r\n");
                    }
                    finalPrintCommand.Append("PRINT");
                    finalPrintCommand.Append("\r\n");

                    //Print the formed command.
                    PrintData(finalPrintCommand.ToString());
                }

                // The buffer and defaults are cleared so the next call on this instance starts
                // from an empty state.
                formattedData = new StringBuilder();
                ResetToDefault();

                LogInfo("Transaction Print End", string.Empty);
                return results;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// Prints a collection rotated as one block. The collection's own Rotation sets
        /// rotationMode and the starting position. The result is sent as a single job and
        /// rotationMode is cleared at the end. Also reached from TransactionPrintImpl for nested
        /// rotate operations.
        /// </summary>
        protected override PrintResults RotatePrintImpl(RotatePrintCollection collection)
        {
            try
            {
                PrintResults results = new PrintResults();

                //Throw the PosControlException with Failure error code when powerstate is offline
                if (PowerState != Microsoft.PointOfService.PowerState.Online)
                {
                    throw new PosControlException("Printer not connected", ErrorCode.Failure);
                }

                // Same label-length check as the transaction path, so a nested call skips the feed
                // when the outer call already recorded the length.
                if (!isContinuous && labelLength != labelLengthChk)
                {
                    labelLengthChk = labelLength;
                    FormFeed();
                }

                // Defaults are restored before the rotation fields are set below, so the reset
                // cannot overwrite them.
                ResetToDefault();
                StringBuilder printCommand = new StringBuilder();
                formattedData = new StringBuilder();
                StringBuilder tempCommand = new StringBuilder();

                LogInfo("Rotate Print Operation Started", string.Empty);
                // Rotation is matched by enum name; any value other than Left90 or Right90 leaves
                // rotationMode and positions as the reset left them.
                if (collection.Rotation.ToString() == "Left90")
                {
                    rotationMode = "Left90";
                    currentXPos = xPosDefault;
                    // Left90 starts at the default x and at the far end of the label along y.
                    // Example: xPosDefault 10 and labelLength 400 give currentXPos 10 and yPos
                    // 390.
                    yPos = labelLength - xPosDefault;
                }
                else if (collection.Rotation.ToString() == "Right90")
                {
                    rotationMode = "Right90";
                    // Right90 starts from the opposite edge. Example: pageWidth 576 and
                    // xPosDefault 10 give currentXPos 566; yPos is left unchanged.
                    currentXPos = pageWidth - xPosDefault;
                }

                for (int i = 0; i < collection.Count; i++)
                {
                    PrintOperation currentOperation = collection[i];
                    string operationName = currentOperation.ToString().Substring(currentOperation.ToString().LastIndexOf(".") + 1);
                    //Define the print type.
                    switch (operationName)
                    {
                        case "PrintBarCodeOperation":
                            // Barcodes are rejected only for Right90, and bitmaps for both
                            // 90-degree rotations. These checks use the collection's Rotation, not
                            // rotationMode.
                            if (collection.Rotation.ToString() == "Right90")
                            {
                                throw new PosControlException("Barcode rotation not supported under mode " + rotationMode, ErrorCode.Failure);
                            }
                            break;
                        case "PrintNormalOperation":
                            PrintNormalOperation printNormal = (PrintNormalOperation)currentOperation;
                            CheckEscapeSequence(PrinterStation.Receipt, printNormal.Data);
                            break;
                        case "PrintBitmapOperation":
                            if (collection.Rotation.ToString() == "Left90" || collection.Rotation.ToString() == "Right90")
                            {
                                throw new PosControlException("Bitmap rotation not supported", ErrorCode.Failure);
                            }
                            break;
                    }
                }

                //Print collection.
                for (int i = 0; i < collection.Count; i++)
                {
                    // Output pass; after validation, a bitmap reaches it only when the rotation is
                    // neither Left90 nor Right90.
                    PrintOperation currentOperation = collection[i];
                    string operationName = currentOperation.ToString().Substring(currentOperation.ToString().LastIndexOf(".") + 1);
                    //Define the print type.
                    switch (operationName)
                    {
                        //barcode data is prepared and appended to the variable data in this case
                        case "PrintBarCodeOperation":
                            PrintBarCodeOperation PrintBarCodeOp = (PrintBarCodeOperation)currentOperation;
                            StringBuilder barCodeEncodedData = BarcodeDataForm(
                                PrintBarCodeOp.Data,
                                PrintBarCodeOp.Symbology,
                                PrintBarCodeOp.Height,
                                PrintBarCodeOp.Width,
                                PrintBarCodeOp.Alignment,
                                PrintBarCodeOp.TextPosition,
                                "LINE");

                            // Barcode text joins formattedData in collection order with the normal
                            // text, so both print in one job.
                            formattedData.Append(barCodeEncodedData.ToString());

                            printCommand = new StringBuilder();
                            printCommand.Append("Data:" + PrintBarCodeOp.Data);
                            printCommand.Append("\r\n");
                            printCommand.Append("Alignment:" + PrintBarCodeOp.Alignment);
                            printCommand.Append("\r\n");
                            printCommand.Append("TextPosition:" + PrintBarCodeOp.TextPosition);
                            printCommand.Append("\r\n");
                            printCommand.Append("Height:" + PrintBarCodeOp.Height);
                            printCommand.Append("\r\n");
                            printCommand.Append("Width:" + PrintBarCodeOp.Width);
                            printCommand.Append("\r\n");

                            LogInfo("Print Barcode Input:", printCommand.ToString());
                            break;
                        case "PrintNormalOperation":
                            PrintNormalOperation PrintNormalOp = (PrintNormalOperation)currentOperation;
                            LogInfo("Print Normal's Input data:", PrintNormalOp.Data);
                            // Text is formatted in "LINE" mode. Unlike the transaction path,
                            // SETMAG is appended even when nothing else is buffered, so
                            // formattedData is non-empty after any normal operation.
                            PrintWithNormalMode(PrintNormalOp.Data, "LINE");
                            if (currentFontIndex == 1)
                            {
                                formattedData.Append("SETMAG 2 2 \r\n");
                            }
                            else
                            {
                                formattedData.Append("SETMAG 1 1 \r\n");
                            }
                            // The rotate-specific reset runs after each normal operation, keeping
                            // the rotated position state for the next one.
                            ResetToDefaultRotate();
                            break;
                        //Bitmap printing does, specifying the image file.
                        case "PrintBitmapOperation":
                            PrintBitmapOperation printBitmap = (PrintBitmapOperation)currentOperation;
                            // Bitmaps go through PrintBitmapImpl with the station and width rather
                            // than being appended to formattedData like the other cases.
                            PrintBitmapImpl(printBitmap.Station, printBitmap.FileName, printBitmap.Width, printBitmap.Alignment);
                            break;
                    }
                }

                StringBuilder finalPrintCommand = new StringBuilder();
                // Everything buffered is sent as one job of header, data, FORM for label media,
                // and PRINT.
                if (formattedData.Length > 0)
                {
                    finalPrintCommand = FormHeaderCommand();
                    finalPrintCommand.Append(formattedData.ToString());
                    if (!isContinuous)
                    {
                        //Form the required command appending to variable data.
                        finalPrintCommand.Append("FORM");
                        finalPrintCommand.Append("\r\n");
                    }
                    finalPrintCommand.Append("PRINT");
                    finalPrintCommand.Append("\r\n");

                    //Print the formed command.
                    PrintData(finalPrintCommand.ToString());
                }
                LogInfo("Rotate Print Operation End", string.Empty);
                ResetToDefault();
                formattedData = new StringBuilder();
                // rotationMode is cleared so a later transaction or call does not inherit this
                // collection's rotation.
                rotationMode = string.Empty;
                return results;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }
        #endregion

    }
}
