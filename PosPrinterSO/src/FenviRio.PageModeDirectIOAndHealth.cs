/*
 * Implements page-mode printing, DirectIO pass-through and health checks for a point-of-service
 * printer built on PosPrinterBase, producing CPCL-style command text. PageModePrintImpl first
 * tries to forward the whole collection as XML to a remote server. Otherwise it checks every
 * operation's print direction, then formats each one into the shared formattedData buffer through
 * helper methods. It wraps the result in a header and a PRINT line and sends it with PrintData.
 * The shared position and rotation fields (xPos, yPos, currentXPos, pg*, rotationMode) are set
 * here before each helper call. CheckHealth turns a colon-separated status string into
 * MyHealthText, which CheckHealthText returns later.
 */
using System;
using System.Linq;
using System.Text;
using System.Timers;
using System.Threading;
using Microsoft.PointOfService;
using Microsoft.PointOfService.BaseServiceObjects;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Net.Sockets;
using System.Drawing;
using FenviRio.WebReference;
namespace PosPrinterSO
{
    /// <summary>
    /// This class provides the device service object for Zebra CPCL printers.
    /// </summary>
    public partial class FenviRio : PosPrinterBase
    {
        /// <summary>
        /// This method overrides the microsoft standard page mode print method.
        /// </summary>
        ///<param name="collection">Page mode print operations</param>
        ///<exception cref="PosControlException">Device not Connected</exception>
        ///<exception cref="PosControlException">Unsupported Print Mode</exception>
        protected override PrintResults PageModePrintImpl(PageModePrintCollection collection)
        {
            // Nothing in this method fills printResults, so the caller gets the same empty result
            // from both the remote path and the local path.
            PrintResults printResults = new PrintResults();
            PrintOperation operation;
            string ddd;


            try
            {
                // The power state is checked before any shared field is touched, so a rejected
                // call leaves the previous job's state as it was.
                if (this.PowerState != Microsoft.PointOfService.PowerState.Online)
                    throw new PosControlException("Printer not connected", ErrorCode.Illegal);

                // For non-continuous media, a change in labelLength since the last recorded value
                // triggers one FormFeed. The new length is stored first, so later jobs with the
                // same length skip it. For example, labelLength 400 with labelLengthChk 300 sets
                // labelLengthChk to 400 and feeds once.
                if (!isContinuous && labelLength != labelLengthChk)
                {
                    labelLengthChk = labelLength;
                    FormFeed();
                }

                // Default formatting state is restored before positions are read. A successful job
                // restores it again at the end.
                ResetToDefault();

                // The starting positions come from the control's page-mode position properties.
                // currentXPos starts equal to xPos and moves only for the rotated text directions
                // below.
                xPos = this.PageModeHorizontalPosition;
                yPos = this.PageModeVerticalPosition;
                currentXPos = xPos;

                // The remote path replaces local printing only when ConnectRemoteServer succeeds
                // and the XML is non-empty. In every other case, including a failed connection,
                // execution falls through to local printing of the same collection.
                if (PMEnabled)
                {
                    string strXMLData = ConvertPageModeCollectionintoXML(collection);
                    if (ConnectRemoteServer() && strXMLData.Length > 0)
                    {
                        // The key joins the current minute, second and millisecond without
                        // padding. For example, minute 5, second 7 and millisecond 30 give
                        // "PAGE5730", and so can other times.
                        string strKey = "PAGE" + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString() + DateTime.Now.Millisecond.ToString(); ;
                        objRemotingServerService.PageModePrintImpl(strKey, printerLogicalName, strXMLData, hostName);
                        return printResults;
                    }
                }
                StringBuilder s = new StringBuilder();
                formattedData = new StringBuilder();
                // This first pass only checks the operations, so an unsupported direction anywhere
                // aborts the whole job before any command text is built. The type is read from the
                // text after the last '.' in ToString(). Any operation whose name matches none of
                // the three cases is skipped in both passes.
                for (int j = 0; j < collection.Count; j++)
                {
                    operation = collection[j];
                    ddd = operation.ToString().Substring(operation.ToString().LastIndexOf(".") + 1);
                    switch (ddd)
                    {
                        case ("PrintBarCodeOperation"):
                            PrintBarCodeOperation barCodeOperation = (PrintBarCodeOperation)operation;

                            // Barcodes pass only for LeftToRight and BottomToTop. The buffer is
                            // cleared before the exception is thrown.
                            if (barCodeOperation.State.PageModePrintDirection == Microsoft.PointOfService.PageModePrintDirection.RightToLeft ||
                                barCodeOperation.State.PageModePrintDirection == Microsoft.PointOfService.PageModePrintDirection.TopToBottom)
                            {
                                formattedData = new StringBuilder();
                                throw new PosControlException("Barcode rotation not supported under mode " + this.PageModePrintDirection, ErrorCode.Illegal);
                            }

                            break;

                        // Text accepts every direction. CheckEscapeSequence runs with the matching
                        // rotationMode set, and rotationMode is cleared afterwards so the second
                        // pass starts with it empty.
                        case ("PrintNormalOperation"):

                            PrintNormalOperation printNormalOperation = (PrintNormalOperation)operation;
                            if (printNormalOperation.State.PageModePrintDirection == Microsoft.PointOfService.PageModePrintDirection.RightToLeft)
                            {
                                rotationMode = "Rotate180";
                            }
                            else if (printNormalOperation.State.PageModePrintDirection == Microsoft.PointOfService.PageModePrintDirection.BottomToTop)
                            {
                                rotationMode = "Left90";
                            }
                            else if (printNormalOperation.State.PageModePrintDirection == Microsoft.PointOfService.PageModePrintDirection.TopToBottom)
                            {
                                rotationMode = "Right90";
                            }
                            else
                            {
                                rotationMode = string.Empty;
                            }
                            CheckEscapeSequence(PrinterStation.Receipt, printNormalOperation.Data);
                            rotationMode = string.Empty;
                            break;

                        case ("PrintBitmapOperation"):

                            PrintBitmapOperation bitmapOperation = (PrintBitmapOperation)operation;
                            // Bitmaps pass only for LeftToRight, so the bitmap case in the second
                            // pass always ends with an empty rotationMode.
                            if (bitmapOperation.State.PageModePrintDirection == Microsoft.PointOfService.PageModePrintDirection.RightToLeft ||
                                bitmapOperation.State.PageModePrintDirection == Microsoft.PointOfService.PageModePrintDirection.TopToBottom ||
                                bitmapOperation.State.PageModePrintDirection == Microsoft.PointOfService.PageModePrintDirection.BottomToTop)
                            {
                                formattedData = new StringBuilder();
                                throw new PosControlException("Bitmap rotation not supported", Microsoft.PointOfService.ErrorCode.Illegal);
                            }
                            break;
                    }
                }
                // isFirst stays true until a barcode, a bitmap, or the first left-to-right text
                // has been formatted. Only that first left-to-right text sets yPos from its own
                // print area.
                bool isFirst = true;

                LogInfo("Page Mode Print Operation Started", string.Empty);
                // The second pass builds the command text in collection order, appending each
                // operation's output to formattedData.
                for (int i = 0; i < collection.Count; i++)
                {
                    operation = collection[i];
                    ddd = operation.ToString().Substring(operation.ToString().LastIndexOf(".") + 1);
                    switch (ddd)
                    {
                        case ("PrintBarCodeOperation"):

                            PrintBarCodeOperation barCodeOperation = (PrintBarCodeOperation)operation;
                            // Each operation copies its own print area into the shared pg* fields
                            // before formatting, so later operations overwrite earlier values.
                            pgWidth = barCodeOperation.State.PageModePrintArea.Width;
                            pgHeight = barCodeOperation.State.PageModePrintArea.Height;
                            pgXPos = barCodeOperation.State.PageModePrintArea.X;
                            pgYPos = barCodeOperation.State.PageModePrintArea.Y;

                            // Direction maps to rotationMode: RightToLeft gives Rotate180,
                            // BottomToTop gives Left90, TopToBottom gives Right90, and anything
                            // else gives empty. The mode is cleared again once the barcode text is
                            // appended.
                            if (barCodeOperation.State.PageModePrintDirection == PageModePrintDirection.RightToLeft)
                            {
                                rotationMode = "Rotate180";
                            }
                            else if (barCodeOperation.State.PageModePrintDirection == PageModePrintDirection.BottomToTop)
                            {
                                rotationMode = "Left90";
                            }
                            else if (barCodeOperation.State.PageModePrintDirection == PageModePrintDirection.TopToBottom)
                            {
                                rotationMode = "Right90";
                            }
                            else
                            {
                                rotationMode = string.Empty;
                            }

                            // BarcodeDataForm returns the formatted barcode commands, which are
                            // appended as-is. "PAGE" is passed as the mode argument, as in the
                            // text routines below.
                            StringBuilder barcodeData = BarcodeDataForm(barCodeOperation.Data, barCodeOperation.Symbology, barCodeOperation.Height, barCodeOperation.Width, barCodeOperation.Alignment, barCodeOperation.TextPosition, "PAGE");
                            formattedData.Append(barcodeData.ToString());
                            // The log entry is a field-per-line summary of the barcode input and
                            // does not affect the output.
                            s = new StringBuilder();
                            s.Append("Data:" + barCodeOperation.Data);
                            s.Append("\r\n");
                            s.Append("Alignment:" + barCodeOperation.Alignment);
                            s.Append("\r\n");
                            s.Append("TextPosition:" + barCodeOperation.TextPosition);
                            s.Append("\r\n");
                            s.Append("Height:" + barCodeOperation.Height);
                            s.Append("\r\n");
                            s.Append("Width:" + barCodeOperation.Width);
                            s.Append("\r\n");
                            LogInfo("Print Barcode Input:", s.ToString());
                            rotationMode = string.Empty;
                            isFirst = false;
                            break;
                        case ("PrintNormalOperation"):
                            PrintNormalOperation printNormalOperation = (PrintNormalOperation)operation;
                            // pgHorPos and pgVerPos are zeroed for every text operation. Only a
                            // direction that sets up new positions fills them from the operation's
                            // state.
                            pgWidth = printNormalOperation.State.PageModePrintArea.Width;
                            pgHeight = printNormalOperation.State.PageModePrintArea.Height;
                            pgXPos = printNormalOperation.State.PageModePrintArea.X;
                            pgYPos = printNormalOperation.State.PageModePrintArea.Y;
                            pgHorPos = 0;
                            pgVerPos = 0;

                            // On non-continuous media the area's Y is shifted by nonContMediaGap.
                            // For example, area Y 10 with a gap of 24 gives pgYPos 34.
                            if (!isContinuous)
                                pgYPos = pgYPos + nonContMediaGap;

                            // Positions are recomputed only when the direction differs from the
                            // rotationMode left by the previous operation. Consecutive text in the
                            // same rotated direction keeps the positions already in the shared
                            // fields.
                            if (printNormalOperation.State.PageModePrintDirection == PageModePrintDirection.RightToLeft)
                            {
                                if (rotationMode != "Rotate180")
                                {
                                    pgHorPos = printNormalOperation.State.PageModeHorizontalPosition;
                                    pgVerPos = printNormalOperation.State.PageModeVerticalPosition;
                                    rotationMode = "Rotate180";
                                    // RightToLeft measures y up from the bottom of the area. For
                                    // example, height 200, pgYPos 34 and vertical position 50 give
                                    // 184, and labels then subtract the gap of 24 for 160.
                                    yPos = pgHeight + pgYPos - pgVerPos;

                                    if (!isContinuous)
                                        yPos = yPos - nonContMediaGap;
                                }
                            }
                            else if (printNormalOperation.State.PageModePrintDirection == PageModePrintDirection.BottomToTop)
                            {
                                if (rotationMode != "Left90")
                                {
                                    pgHorPos = printNormalOperation.State.PageModeHorizontalPosition;
                                    pgVerPos = printNormalOperation.State.PageModeVerticalPosition;
                                    rotationMode = "Left90";
                                    // BottomToTop offsets x by the vertical position and puts y at
                                    // the area's bottom minus the gap, whatever the media type.
                                    // For example, X 20 and vertical 30 give currentXPos 50.
                                    // Height 200, pgYPos 34 and gap 24 give yPos 210.
                                    currentXPos = pgXPos + pgVerPos;
                                    yPos = pgHeight + pgYPos - nonContMediaGap;
                                }
                            }
                            else if (printNormalOperation.State.PageModePrintDirection == PageModePrintDirection.TopToBottom)
                            {
                                if (rotationMode != "Right90")
                                {
                                    pgHorPos = printNormalOperation.State.PageModeHorizontalPosition;
                                    pgVerPos = printNormalOperation.State.PageModeVerticalPosition;
                                    rotationMode = "Right90";
                                    // TopToBottom measures x in from the right edge. For example,
                                    // width 384, X 0 and vertical 40 give 344. yPos becomes the
                                    // horizontal position plus the gap only on non-continuous
                                    // media; otherwise it stays as before.
                                    currentXPos = pgWidth + pgXPos - pgVerPos;

                                    if (!isContinuous)
                                        yPos = pgHorPos + nonContMediaGap;
                                }
                            }
                            else if (isFirst)
                            {
                                isFirst = false;
                                rotationMode = string.Empty;
                                pgHorPos = printNormalOperation.State.PageModeHorizontalPosition;
                                pgVerPos = printNormalOperation.State.PageModeVerticalPosition;
                                yPos = pgYPos + pgVerPos;
                            }
                            else
                            {
                                rotationMode = string.Empty;
                            }

                            // Rotate180 text has its own routine. Every other mode, including
                            // empty, goes through PrintWithNormalMode with the current
                            // rotationMode and positions.
                            if (rotationMode == "Rotate180")
                            {
                                PrintWithPageModeRightToLeft(printNormalOperation.Data, "PAGE");
                            }
                            else
                            {
                                PrintWithNormalMode(printNormalOperation.Data, "PAGE");
                            }

                            // After each text operation, once the buffer holds anything, a SETMAG
                            // line is added: "2 2" when currentFontIndex is 1, otherwise "1 1".
                            if (formattedData.Length > 0)
                            {
                                if (currentFontIndex == 1)
                                    formattedData.Append("SETMAG 2 2 " + "\r\n");
                                else
                                    formattedData.Append("SETMAG 1 1 " + "\r\n");
                            }

                            // Page-mode formatting is reset after every text operation, before the
                            // next operation is read.
                            ResetToDefaultPageMode();
                            LogInfo("PrintNormal's Input:", printNormalOperation.Data);
                            break;

                        case ("PrintBitmapOperation"):

                            PrintBitmapOperation bitmapOperation = (PrintBitmapOperation)operation;
                            pgWidth = bitmapOperation.State.PageModePrintArea.Width;
                            pgHeight = bitmapOperation.State.PageModePrintArea.Height;
                            pgXPos = bitmapOperation.State.PageModePrintArea.X;
                            pgYPos = bitmapOperation.State.PageModePrintArea.Y;
                            // The bitmap's print area and direction are copied the same way as for
                            // barcodes. Given the first pass, only LeftToRight reaches here.
                            if (bitmapOperation.State.PageModePrintDirection == Microsoft.PointOfService.PageModePrintDirection.RightToLeft)
                            {
                                rotationMode = "Rotate180";
                            }
                            else if (bitmapOperation.State.PageModePrintDirection == Microsoft.PointOfService.PageModePrintDirection.BottomToTop)
                            {
                                rotationMode = "Left90";
                            }
                            else if (bitmapOperation.State.PageModePrintDirection == Microsoft.PointOfService.PageModePrintDirection.TopToBottom)
                            {
                                rotationMode = "Right90";
                            }
                            else
                            {
                                rotationMode = string.Empty;
                            }

                            StringBuilder stringBuilder = FormPrintBitmapData(bitmapOperation.Station, bitmapOperation.FileName, bitmapOperation.Width, bitmapOperation.Alignment);
                            formattedData.Append(stringBuilder.ToString());
                            s = new StringBuilder();
                            s.Append("FileName:" + bitmapOperation.FileName);
                            s.Append("\r\n");
                            s.Append("Alignment:" + bitmapOperation.Alignment);
                            s.Append("\r\n");
                            s.Append("TextPosition:" + bitmapOperation.Width);
                            s.Append("\r\n");
                            LogInfo("Print Bitmap Input:", s.ToString());
                            rotationMode = string.Empty;
                            isFirst = false;
                            break;

                    }
                }

                // The job is the header, then the formatted body, then FORM for non-continuous
                // media, then PRINT. It is sent only when the body is non-empty, so a collection
                // that formats to nothing sends nothing.
                StringBuilder MainStr = PageModeFormHeaderCommand();

                if (formattedData.Length > 0)
                {
                    MainStr.Append(formattedData.ToString());
                    if (!isContinuous)
                    {
                        MainStr.Append("FORM");
                        MainStr.Append("\r\n");
                    }
                    MainStr.Append("PRINT");
                    MainStr.Append("\r\n");
                    PrintData(MainStr.ToString());
                }
                // The buffer, default state and rotationMode are cleared only on success. An
                // exception thrown mid-job skips these lines and leaves the shared fields as they
                // were at that point.
                formattedData = new StringBuilder();
                LogInfo("Page Mode Print Operation End", string.Empty);

                ResetToDefault();
                rotationMode = string.Empty;
            }
            catch (Exception e)
            {
                throw e;
            }

            return printResults;
        }


        /// <summary>
        /// This property returns health check result of CheckHealth method.
        /// </summary>
        ///<exception cref="PosControlException">Closed</exception>
        public override string CheckHealthText
        {
            // MyHealthText is set just before CheckHealth throws, so after a failed check this
            // still returns "Timeout" or "Offline".
            get
            {
                // Device must be opened for this method
                this.VerifyState(false, false);


                // this method doesn't need the device to enabled or not, this is a read-only
                // method that will return empty if the CheckHealth method was not called before.

                // return the proper value
                return MyHealthText;
            }
        }

        /// <summary>
        /// This method overrides the microsoft standard directIO method.
        /// </summary>
        /// <param name="command">command</param>
        /// <param name="data">direct input data</param>
        /// <param name="obj">direct input as object</param>
        /// <exception cref="PosControlException">Printer not Claimed</exception>
        ///<exception cref="PosControlException">Printer not enabled</exception>
        /// <returns>DirectIO Data</returns>
        public override DirectIOData DirectIO(System.Int32 command, System.Int32 data, System.Object obj)
        {
            DirectIOData directIOData;
            StringBuilder s;

            try
            {
                // Claim and enable checks run before obj is read, so a rejected call sends nothing
                // and raises no event.
                if (!this.Claimed)
                    throw new PosControlException("Printer not claimed", ErrorCode.NotClaimed);

                if (!this.DeviceEnabled)
                    throw new PosControlException("Printer not enabled", ErrorCode.Disabled);


                // The returned DirectIOData echoes data and obj unchanged. The command argument is
                // not used anywhere in this method, and a null obj fails at the ToString call
                // below.
                directIOData = new DirectIOData(data, obj);

                // Real line breaks (CRLF, CR or LF) and the literal text \r become LF. An escaped
                // \n next to a real LF collapses into one. Remaining LFs become escaped \n, and
                // every escaped \n then becomes char 1. For example, "A", CRLF, "B\nC" ends as
                // "A", char 1, "B", char 1, "C".
                s = new StringBuilder(obj.ToString());
                s = s.Replace("\r\n", "\n");
                s = s.Replace("\r", "\n");
                s = s.Replace("\\r", "\n");
                s = s.Replace("\\n\n", "\\n");
                s = s.Replace("\n\\n", "\\n");
                s = s.Replace("\n", "\\n");
                s = s.Replace("\\n", ((char)1).ToString());
                PrintDirectIOData(s.ToString());

                // DirectIOEvent is raised after the data is sent, with event number 1, the caller's data value
                // and an empty string.
                if (DirectIOEvent != null)
                    DirectIOEvent(this, new DirectIOEventArgs(1, data, string.Empty));


                return directIOData;

            }
            catch (Exception e)
            {
                throw e;


            }

        }
        /// <summary>
        /// This method overrides the microsoft standard checkHealth method.
        /// </summary>
        /// <param name="level">internal, interactive and external</param>
        /// <returns>Printer status text</returns>
        public override string CheckHealth(HealthCheckLevel level)
        {
            string[] r;

            try
            {
                //this call will raise an exception if the device is not open or claimed
                this.VerifyState(this.Claimed, this.DeviceEnabled);

                if (!this.Claimed)
                    throw new PosControlException("Printer not claimed", ErrorCode.NotClaimed);

                if (!this.DeviceEnabled)
                    throw new PosControlException("Printer not enabled", ErrorCode.Disabled);

                // The level's enum name is compared in upper case. Any other value matches no case
                // and returns MyHealthText from the previous check unchanged.
                switch (level.ToString().ToUpper())
                {
                    case ("INTERNAL"):
                        // An empty status means Success. Otherwise the colon-separated tokens are
                        // scanned in order, and the first NOT_RESPOND, COVER_OPEN or PAPER_OUT
                        // sets the text and throws. For example, "COVER_OPEN:PAPER_OUT" gives
                        // Offline with "Printer Cover Open". Unrecognised tokens leave the
                        // previous text in place.
                        string status = CheckHealthStatus();

                        if (status.Length == 0)
                            MyHealthText = "Success";
                        else
                        {
                            r = status.Split(":".ToCharArray());
                            for (int k = 0; k < r.Length; k++)
                            {
                                if (r[k].ToUpper() == "NOT_RESPOND")
                                {
                                    MyHealthText = "Timeout";
                                    throw new PosControlException("Not Responding", ErrorCode.Timeout);
                                }
                                else if (r[k].ToUpper() == "COVER_OPEN")
                                {
                                    MyHealthText = "Offline";
                                    throw new PosControlException("Printer Cover Open", ErrorCode.Offline);
                                }
                                else if (r[k].ToUpper() == "PAPER_OUT")
                                { MyHealthText = "Offline"; throw new PosControlException("Paper Out", ErrorCode.Offline); }

                            }
                        }
                        break;

                    case ("INTERACTIVE"):
                        // Only NOT_RESPOND aborts the interactive check. Any other status,
                        // including cover open or paper out, is shown in the ChkHealth dialog. The
                        // check then reports Success once the modal dialog closes.
                        string s1 = CheckHealthStatus();
                        string[] s2 = s1.Split(":".ToCharArray());

                        for (int l = 0; l < s2.Length; l++)
                        {
                            if (s2[l].ToUpper() == "NOT_RESPOND")
                            {
                                MyHealthText = "Timeout";
                                throw new PosControlException("Not Responding", ErrorCode.Timeout);
                            }
                        }

                        objChkHealth = new ChkHealth();
                        objChkHealth.status = s1;
                        objChkHealth.ShowDialog();
                        MyHealthText = "Success";
                        break;

                    case ("EXTERNAL"):
                        // A test printout is sent only when the status is empty. A non-empty
                        // status goes through the same token scan as the internal check, so
                        // unrecognised tokens print nothing and leave the previous text.
                        string s3 = CheckHealthStatus();
                        string[] s4;
                        if (s3.Length == 0)
                        {
                            MyHealthText = "Success";

                            StringBuilder stringBuilder2 = new StringBuilder();

                            // The fixed setup and line-drawing commands form the test printout and
                            // are the same on every call. FORM is added only for non-continuous
                            // media, as in page-mode jobs.
                            stringBuilder2.Append("! 0 200 200 203 1"); stringBuilder2.Append("\r\n");
                            stringBuilder2.Append("PW 384"); stringBuilder2.Append("\r\n");
                            stringBuilder2.Append("TONE 0"); stringBuilder2.Append("\r\n");
                            stringBuilder2.Append("SPEED 3"); stringBuilder2.Append("\r\n");
                            stringBuilder2.Append("ON-FEED IGNORE"); stringBuilder2.Append("\r\n");
                            stringBuilder2.Append("NO-PACE"); stringBuilder2.Append("\r\n");
                            stringBuilder2.Append("JOURNAL"); stringBuilder2.Append("\r\n");
                            stringBuilder2.Append("L 102 91 155 91 8"); stringBuilder2.Append("\r\n");
                            stringBuilder2.Append("L 353 31 353 174 8"); stringBuilder2.Append("\r\n");
                            stringBuilder2.Append("L 35 31 35 174 8"); stringBuilder2.Append("\r\n");
                            stringBuilder2.Append("L 281 104 281 174 8"); stringBuilder2.Append("\r\n");
                            stringBuilder2.Append("L 219 31 219 101 8"); stringBuilder2.Append("\r\n");
                            stringBuilder2.Append("L 219 96 289 96 8"); stringBuilder2.Append("\r\n");
                            stringBuilder2.Append("L 101 166 171 166 8"); stringBuilder2.Append("\r\n");
                            stringBuilder2.Append("L 102 31 172 31 8"); stringBuilder2.Append("\r\n");
                            stringBuilder2.Append("L 219 31 289 31 8"); stringBuilder2.Append("\r\n");
                            stringBuilder2.Append("L 219 166 289 166 8"); stringBuilder2.Append("\r\n");
                            stringBuilder2.Append("L 322 31 384 31 8"); stringBuilder2.Append("\r\n");
                            stringBuilder2.Append("L 101 31 101 174 8"); stringBuilder2.Append("\r\n");
                            stringBuilder2.Append("L 5 31 74 31 8"); stringBuilder2.Append("\r\n");
                            if (!isContinuous)
                            {
                                stringBuilder2.Append("FORM");
                                stringBuilder2.Append("\r\n");
                            }
                            stringBuilder2.Append("PRINT" + "\r\n");

                            PrintData(stringBuilder2.ToString());
                        }
                        else
                        {
                            s4 = s3.Split(":".ToCharArray());
                            for (int l = 0; l < s4.Length; l++)
                            {
                                if (s4[l].ToUpper() == "NOT_RESPOND")
                                {
                                    MyHealthText = "Timeout"; throw new PosControlException("Not Responding", ErrorCode.Timeout);
                                }
                                else if (s4[l].ToUpper() == "COVER_OPEN")
                                {
                                    MyHealthText = "Offline"; throw new PosControlException("Printer Cover Open", ErrorCode.Offline);
                                }
                                else if (s4[l].ToUpper() == "PAPER_OUT")
                                { MyHealthText = "Offline"; throw new PosControlException("Paper Out", ErrorCode.Offline); }
                            }
                        }

                        break;

                }

                // The returned text matches what CheckHealthText reports until the next
                // CheckHealth call changes it.
                return MyHealthText;
            }
            catch (Exception e)
            {
                throw e;
            }

        }
    }
}
