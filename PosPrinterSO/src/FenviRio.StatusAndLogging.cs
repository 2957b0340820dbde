/*
 * Reads, logs and reacts to printer status for a CPCL printer service object, and builds CPCL
 * command headers and resets the text-layout fields used while printing. Status is read in one of
 * two ways: over objUsbPortComm as an integer with bit flags, or otherwise as a status byte that
 * DecimalToBase turns into binary text. TriggerStatusUpdateEvent, run from ThreadFunction, updates
 * PowerState, CoverOpen and RecEmpty and rebuilds objTimer with a new interval when one of them
 * changes, while CheckPrinterStatus and CheckPrinterStatusWhileClaim throw PosControlException for
 * faults instead. TriggerStatusUpdateEvent and CheckPrinterStatus hold objMutex for the whole
 * read. The header builders return CPCL text without a PRINT line, while FormFeed and
 * PrinterInitialization send complete commands through PrintData.
 */
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using Microsoft.PointOfService;
using Microsoft.PointOfService.BaseServiceObjects;

namespace PosPrinterSO
{
    public partial class FenviRio : PosPrinterBase
    {
        #region Private Functions                

        /// <summary>
        /// Log the status of the operation
        /// </summary>
        /// <param name="logData">Data of status operation</param>
        private void LogStatus(string logData)
        {
            //checking whether the log is enabled or not.
            if (LogSwitch == "OFF")
            {
                // Only the exact, case-sensitive value OFF disables logging; any other value,
                // including null, lets the entry be written.
                return;
            }
            //to declare object of streamwriter
            StreamWriter sw = new StreamWriter(statusLogFileName, true);
            // The writer is opened in append mode before the try block, so a failure to open
            // statusLogFileName reaches the caller, while failures during writing are swallowed
            // below.
            try
            {
                string strTimeStamp = string.Empty;
                // Fields are written without zero padding, so 9 h 5 min 7 s 42 ms on day 3 of
                // month 5 appears as [CPCLSO - 3/5/<year> - 9:5:7:42].
                DateTime now = DateTime.Now;
                //to generate the current time stamp
                strTimeStamp = "[CPCLSO - " + now.Day.ToString() +
                    "/" + now.Month.ToString() +
                    "/" + now.Year.ToString() +
                    " - " + now.Hour.ToString() +
                    ":" + now.Minute.ToString() +
                    ":" + now.Second.ToString() +
                    ":" + now.Millisecond.ToString() + "]";
                //to write the log data with the time stamp
                sw.WriteLine(strTimeStamp);
                // Each entry takes three lines: the timestamp, the data, and a dashed separator.
                sw.WriteLine(logData);
                sw.WriteLine("---------------------------------------------");
                sw.Close();
            }
            catch (Exception ex)
            {
                // Write errors are discarded, so logging does not interrupt the status query that
                // called it.
                ex.ToString();
            }
            finally
            {
                //Finally closing the object
                if (sw != null)
                {
                    // The writer is closed here on every path out of the try; closing a
                    // StreamWriter that is already closed has no effect.
                    sw.Close();
                    sw = null;
                }
            }
        }

        /// <summary>
        /// To print operation with data in log file
        /// </summary>
        /// <param name="operation">CPCLSO operation</param>
        /// <param name="data">Log data</param>
        private void LogInfo(string operation, string data)
        {
            try
            {
                //validating the log switch
                if (LogSwitch == "OFF")
                {
                    return;
                }
                //to declare string builder object
                StringBuilder objStr = new StringBuilder();
                //storing all the operation data in string builder object
                objStr.Append(operation);
                objStr.Append("\r\n");
                objStr.Append("=============");
                objStr.Append("\r\n");
                // The entry is the operation name, a line of equals signs, then the data, each on
                // its own line; the combined text is handed to Log.
                objStr.Append(data);
                //To log the operation data
                Log(objStr.ToString());
            }
            catch (Exception ex)
            {
                // Any error while building or logging the entry is discarded.
                ex.ToString();
            }
        }

        /// <summary>
        /// To log an operation that has no data
        /// </summary>
        /// <param name="operation">CPCLSO operation</param>
        private void LogInfo(string operation)
        {
            // Passes empty data, so the entry holds only the operation name and its underline.
            LogInfo(operation, string.Empty);
        }

        /// <summary>
        /// To raise event when error is occurred
        /// </summary>
        /// <param name="status">printer status</param>
        private void RaiseErrorMsg(int status)
        {
            try
            {
                PosControlException exp;
                // Maps the result codes -1 to -5 to a PosControlException; only -5 uses
                // ErrorCode.Offline, the rest use ErrorCode.Illegal. Any other value, such as 0 or
                // a positive status, matches no case and the method returns without throwing.
                switch (status.ToString())
                {
                    case "-1":
                        exp = new PosControlException("Failed to open printer", ErrorCode.Illegal);
                        throw exp;

                    case "-2":
                        exp = new PosControlException("Printer already opened", ErrorCode.Illegal);
                        throw exp;

                    case "-3":
                        exp = new PosControlException("Failed to send data to printer", ErrorCode.Illegal);
                        throw exp;

                    case "-4":
                        exp = new PosControlException("Failed to receive data from printer", ErrorCode.Illegal);
                        throw exp;

                    case "-5":
                        exp = new PosControlException("Printer not connected", ErrorCode.Offline);
                        throw exp;
                }
            }
            catch (Exception exc)
            {
                // The catch only rethrows, so the exception built in the switch reaches the
                // caller.
                throw exc;
            }
        }

        /// <summary>
        /// To check printer status while the printer is in open state
        /// </summary>
        private void TriggerStatusUpdateEvent()
        {
            try
            {
                //To lock the mutex
                objMutex.WaitOne();
                // statusQueryCount numbers each poll so the start and end log lines of one query
                // can be paired; it is incremented only while the mutex is held.
                statusQueryCount++;
                LogStatus("Printer Status Query:" + statusQueryCount.ToString() + " started at "
                    + DateTime.Now.Minute.ToString() + ":" + DateTime.Now.Second.ToString() + ":" + DateTime.Now.Millisecond.ToString());

                // A USB connection is read as an integer with bit flags; every path in this block
                // ends in return, so the binary-text path below runs only when objUsbPortComm is
                // null.
                if (objUsbPortComm != null)
                {
                    // Cleared first so a value from an earlier poll does not remain when neither
                    // fault bit applies.
                    objChkHealth.status = string.Empty;
                    // to get printer status above OS95
                    int status = GetPrinterStatusUSB();
                    // A -1 read triggers one reconnect: the port is closed, a new USBPortComm is
                    // opened on DevicePath and the status is read again.
                    if (status == -1)
                    {
                        if (objUsbPortComm != null)
                        {
                            //To close the Port
                            objUsbPortComm.ClosePrinter();
                        }
                        objUsbPortComm = new USBPortComm();
                        prnStatus = objUsbPortComm.OpenPrinter(DevicePath, false);
                        // If reopening fails while the device is Online, objTimer is rebuilt with
                        // dueTimeInterval as both due time and period and PowerState becomes
                        // Offline; if it was already Offline the timer is left as it is, so it is
                        // rebuilt only on the change.
                        if (prnStatus < 0)
                        {
                            if (base.Properties.PowerState == Microsoft.PointOfService.PowerState.Online)
                            {
                                //Disposing Timer Object
                                objTimer.Dispose();
                                //Initializing Timer Object
                                objTimer = new System.Threading.Timer(objTimerCallback, null, dueTimeInterval,
                                    dueTimeInterval);
                                base.Properties.PowerState = Microsoft.PointOfService.PowerState.Offline;
                            }
                            objChkHealth.status = "NOT_RESPOND";
                            return;
                        }
                        status = GetPrinterStatusUSB();
                        // A second failed read reports NOT_RESPOND but leaves PowerState
                        // unchanged.
                        if (status == -1)
                        {
                            objChkHealth.status = "NOT_RESPOND";
                            return;
                        }
                    }
                    // A good read while Offline marks the device Online; the timer returns to
                    // periodInterval only if no cover or paper fault is still recorded, otherwise
                    // it keeps the fault interval.
                    if (Properties.PowerState == Microsoft.PointOfService.PowerState.Offline)
                    {
                        //checking for cover open & paper empty state
                        if (base.Properties.CoverOpen == false && base.Properties.RecEmpty == false)
                        {
                            //Disposing Timer Object
                            objTimer.Dispose();
                            //Initializing Timer Object
                            objTimer = new System.Threading.Timer(objTimerCallback, null, periodInterval,
                                periodInterval);
                        }
                        base.Properties.PowerState = Microsoft.PointOfService.PowerState.Online;
                    }
                    // paper empty bit
                    if ((status & 32) != 0)
                    {
                        // Bit value 32 set means paper out; the timer switches to dueTimeInterval
                        // only when RecEmpty changes from false to true, and back to
                        // periodInterval when the bit clears while RecEmpty is true.
                        objChkHealth.status = "PAPER_OUT";
                        if (!base.Properties.RecEmpty)
                        {
                            //Disposing Timer Object
                            objTimer.Dispose();
                            //Initializing Timer Object
                            objTimer = new System.Threading.Timer(objTimerCallback, null, dueTimeInterval,
                                dueTimeInterval);
                            base.Properties.RecEmpty = true;
                        }
                    }
                    else if (base.Properties.RecEmpty)
                    {
                        //Disposing Timer Object
                        objTimer.Dispose();
                        //Initializing Timer Object
                        objTimer = new System.Threading.Timer(objTimerCallback, null, periodInterval, periodInterval);
                        base.Properties.RecEmpty = false;
                    }
                    // cover closed bit
                    if ((status & 8) == 0)
                    {
                        // Bit value 8 clear means the cover is open, and this status overwrites
                        // PAPER_OUT, so status 32 ends as COVER_OPEN: while status 40 stays
                        // PAPER_OUT. The timer is rebuilt only when CoverOpen changes.
                        objChkHealth.status = "COVER_OPEN:";
                        if (!base.Properties.CoverOpen)
                        {
                            //Disposing Timer Object
                            objTimer.Dispose();
                            //Initializing Timer Object
                            objTimer = new System.Threading.Timer(objTimerCallback, null, dueTimeInterval,
                                dueTimeInterval);
                            base.Properties.CoverOpen = true;
                        }
                    }
                    else if (base.Properties.CoverOpen)
                    {
                        //Disposing Timer Object
                        objTimer.Dispose();
                        //Initializing Timer Object
                        objTimer = new System.Threading.Timer(objTimerCallback, null, periodInterval, periodInterval);
                        base.Properties.CoverOpen = false;
                    }
                    // Returning here still runs the finally block, which releases the mutex and
                    // logs the end of the query.
                    return;
                }
                //To get the printer status
                //for windows 95/98
                try
                {
                    // CheckHealthStatus also stores the binary status text in the statusByte
                    // field, which the code below reads; on failure that field is emptied so the
                    // reconnect branch runs.
                    objChkHealth.status = CheckHealthStatus();
                }
                catch (Exception ex)
                {
                    objChkHealth.status = "NOT_RESPOND";
                    statusByte = string.Empty;
                    ex.ToString();
                }
                int sbyteLen = statusByte.Length;
                if (sbyteLen == 0)
                {
                    // With a serial port the printer is reopened, given 500 ms and read again; if
                    // the text is still empty the device goes Offline as in the USB path.
                    if (objSerialPortComm != null)
                    {
                        // The result of OpenPrinter is stored in prnStatus but not tested on this
                        // path; the retry read decides the outcome.
                        prnStatus = OpenPrinter();
                        Thread.Sleep(500);
                        try
                        {
                            objChkHealth.status = CheckHealthStatus();
                        }
                        catch (Exception ex)
                        {
                            objChkHealth.status = "NOT_RESPOND";
                            statusByte = string.Empty;
                            ex.ToString();
                        }
                        sbyteLen = statusByte.Length;
                        if (sbyteLen == 0)
                        {
                            if (base.Properties.PowerState == Microsoft.PointOfService.PowerState.Online)
                            {
                                //Disposing Timer Object
                                objTimer.Dispose();
                                //Initializing Timer Object
                                objTimer = new System.Threading.Timer(objTimerCallback, null, dueTimeInterval,
                                    dueTimeInterval);
                                base.Properties.PowerState = Microsoft.PointOfService.PowerState.Offline;
                            }
                            return;
                        }
                    }
                    else
                    {
                        //To open printer
                        prnStatus = OpenPrinter();
                        // Without a serial port only the open result is checked; when OpenPrinter
                        // succeeds sbyteLen stays 0, so the bit loop below does nothing and only
                        // the power-state step runs.
                        if (prnStatus < 0)
                        {
                            if (Properties.PowerState == Microsoft.PointOfService.PowerState.Online)
                            {
                                //Disposing Timer Object
                                objTimer.Dispose();
                                //Initializing Timer Object
                                objTimer = new System.Threading.Timer(objTimerCallback, null, dueTimeInterval,
                                    dueTimeInterval);
                                Properties.PowerState = Microsoft.PointOfService.PowerState.Offline;
                            }
                            return;
                        }
                    }
                }
                // Same Online recovery as in the USB path, including keeping the fault interval
                // while CoverOpen or RecEmpty is set.
                if (Properties.PowerState == Microsoft.PointOfService.PowerState.Offline)
                {
                    if (Properties.CoverOpen == false && Properties.RecEmpty == false)
                    {
                        //Disposing Timer Object
                        objTimer.Dispose();
                        //Initializing Timer Object
                        objTimer = new System.Threading.Timer(objTimerCallback, null, periodInterval,
                            periodInterval);
                    }
                    Properties.PowerState = Microsoft.PointOfService.PowerState.Online;
                }
                // Characters are taken by position in the binary text: index 2 is the cover flag
                // and index 3 the paper flag. For the text 10110, index 2 is 1, so the cover is
                // marked open and the method returns before index 3 is examined.
                for (int len = 0; len < sbyteLen; len++)
                {
                    string strByte = statusByte.Substring(len, 1);


                    if (len == 2 && strByte == "1")
                    {
                        if (!base.Properties.CoverOpen)
                        {
                            //Disposing Timer Object
                            objTimer.Dispose();
                            //Initializing Timer Object
                            objTimer = new System.Threading.Timer(objTimerCallback, null, dueTimeInterval,
                                dueTimeInterval);
                            base.Properties.CoverOpen = true;
                        }
                        return;
                    }
                    // A 0 at index 2 clears CoverOpen and restores periodInterval, and the loop
                    // goes on to the paper flag.
                    if (len == 2 && strByte == "0")
                    {
                        if (base.Properties.CoverOpen)
                        {
                            //Disposing Timer Object
                            objTimer.Dispose();
                            //Initializing Timer Object
                            objTimer = new System.Threading.Timer(objTimerCallback, null, periodInterval,
                                periodInterval);
                            base.Properties.CoverOpen = false;
                        }
                    }
                    // Index 3 sets or clears RecEmpty, and the timer is rebuilt only when the
                    // value changes.
                    if (len == 3 && strByte == "1")
                    {
                        if (!base.Properties.RecEmpty)
                        {
                            //Disposing Timer Object
                            objTimer.Dispose();
                            //Initializing Timer Object
                            objTimer = new System.Threading.Timer(objTimerCallback, null, dueTimeInterval,
                                dueTimeInterval);
                            base.Properties.RecEmpty = true;
                        }
                    }
                    else if (len == 3 && strByte == "0")
                    {
                        if (base.Properties.RecEmpty)
                        {
                            //Disposing Timer Object
                            objTimer.Dispose();
                            //Initializing Timer Object
                            objTimer = new System.Threading.Timer(objTimerCallback, null, periodInterval, periodInterval);
                            base.Properties.RecEmpty = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Rethrown so that callers such as ThreadFunction see the failure; the mutex is
                // still released in finally.
                throw ex;
            }
            finally
            {
                //To release the mutex object
                objMutex.ReleaseMutex();
                // The end line repeats statusQueryCount so it can be paired with the start line of
                // the same query.
                LogStatus("Printer Status Query:" + statusQueryCount.ToString() + " ended at "
                    + DateTime.Now.Minute.ToString() + ":" + DateTime.Now.Second.ToString() + ":" + DateTime.Now.Millisecond.ToString());
            }
        }

        /// <summary>
        /// To check printer status in CheckPrinterstatus function
        /// </summary>
        /// <param name="station">printer station</param>
        private void CheckPrinterStatus(PrinterStation station)
        {
            try
            {
                //To wait for mutex object
                objMutex.WaitOne();
                // Logged after the mutex is taken, with a matching line in finally, so each call
                // leaves two timestamped entries.
                LogStatus("Printer Status " + DateTime.Now.Minute.ToString() + ":" + DateTime.Now.Second.ToString() + ":" + DateTime.Now.Millisecond.ToString());
                //printer state data
                byte[] printerState = new byte[2] { 0x1B, 0x68 };
                // if machine is above os95
                if (objUsbPortComm != null)
                {
                    // to get status above os95
                    int status = GetPrinterStatusUSB();
                    // On a failed USB read the port is reopened and the status is read once more.
                    // If the second read also fails, the printer counts as not connected.
                    if (status == -1)
                    {
                        if (objUsbPortComm != null)
                        {
                            //To close the Port
                            objUsbPortComm.ClosePrinter();
                        }
                        objUsbPortComm = new USBPortComm();
                        prnStatus = objUsbPortComm.OpenPrinter(DevicePath, false);

                        // Unlike TriggerStatusUpdateEvent, a failed reconnect or second read
                        // throws an Offline PosControlException and does not change PowerState.
                        if (prnStatus < 0)
                        {
                            throw new PosControlException("Printer not connected", ErrorCode.Offline);
                        }
                        status = GetPrinterStatusUSB();
                        if (status == -1)
                        {
                            throw new PosControlException("Printer not connected", ErrorCode.Offline);
                        }
                    }
                    // if out of paper
                    if ((status & 32) != 0)
                    {
                        // Paper out is checked before cover open, so a status with both faults
                        // reports Out of Paper; on USB the extended code is 203 whatever station
                        // was passed.
                        throw new PosControlException("Out of Paper", ErrorCode.Extended, 203);
                    }
                    // if cover open
                    if ((status & 8) == 0)
                    {
                        throw new PosControlException("Printer Cover open", ErrorCode.Extended, 201);
                    }
                    // A USB status with neither fault returns normally, and the finally block
                    // releases the mutex.
                    return;
                }
                //To get the printer status
                //for windows 95/98
                byte[] statusBytes = GetPrinterStatus(printerState);
                // Only the first status byte is used; DecimalToBase turns it into binary text
                // whose characters are checked by position.
                string binaryVal = DecimalToBase(Convert.ToInt32(statusBytes[0]), 2);
                //To get the length of the binary value
                int binaryLen = binaryVal.Length;
                // Empty text leads to one reopen and re-read; if OpenPrinter returns a negative
                // value the printer is reported Offline.
                if (binaryLen == 0)
                {
                    //To open printer
                    prnStatus = OpenPrinter();
                    if (prnStatus < 0)
                    {
                        throw new PosControlException("Printer not connected", ErrorCode.Offline);
                    }
                    //to read printer status information 
                    statusBytes = GetPrinterStatus(printerState);
                    //to convert decimal to binary value
                    binaryVal = DecimalToBase(Convert.ToInt32(statusBytes[0]), 2);
                    binaryLen = binaryVal.Length;
                }
                // Each fault throws at once, so the first flagged position wins: cover at index 2,
                // then paper at index 3, then busy at index 4.
                for (int len = 0; len < binaryLen; len++)
                {
                    string strByte = binaryVal.Substring(len, 1);
                    //Printer cover open
                    if (len == 2 && strByte == "1")
                    {
                        throw new PosControlException("Printer Cover open", ErrorCode.Extended, 201);
                    }
                    //out of paper
                    if (len == 3 && strByte == "1")
                    {
                        // The extended code for paper out depends on station: 203 for Receipt and
                        // 202 for Journal; for any other station a paper flag throws nothing and
                        // the loop moves on.
                        if (station == PrinterStation.Receipt)
                        {
                            throw new PosControlException("Out of Paper", ErrorCode.Extended, 203);
                        }
                        else if (station == PrinterStation.Journal)
                        {
                            throw new PosControlException("Out of Paper", ErrorCode.Extended, 202);
                        }
                    }
                    //printer busy
                    else if (len == 4 && strByte == "1")
                    {
                        // Busy is reported here with ErrorCode.Illegal, whereas
                        // CheckPrinterStatusWhileClaim uses ErrorCode.Busy.
                        throw new PosControlException("Printer Busy", ErrorCode.Illegal);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                //Release the mutex object
                objMutex.ReleaseMutex();
                // Logged after the mutex is released, in the same format as the opening line.
                LogStatus("Printer Status " + DateTime.Now.Minute.ToString() + ":" + DateTime.Now.Second.ToString() + ":" + DateTime.Now.Millisecond.ToString());
            }
        }

        /// <summary>
        /// to check printer status when it is claimed
        /// </summary>
        private void CheckPrinterStatusWhileClaim()
        {
            try
            {
                //to get the printer status
                //for windows 95/98
                byte[] printerState = new byte[2] { 0x1B, 0x68 };
                byte[] statusBytes;
                string binaryVal = string.Empty;
                int binaryLen = 0;
                // Reads the status up to three times and waits 1000 ms after each read that gives
                // empty text, so a printer that never answers delays the caller about three
                // seconds before the Offline exception.
                for (int printerStatusCount = 0; printerStatusCount < 3; printerStatusCount++)
                {
                    // Unlike the other status checks, this one takes no mutex and has no USB
                    // branch; it always uses GetPrinterStatus.
                    statusBytes = GetPrinterStatus(printerState);
                    binaryVal = string.Empty;
                    //to convert decimal value to binary
                    binaryVal = DecimalToBase(Convert.ToInt32(statusBytes[0]), 2);
                    if (binaryVal.Length > 0)
                    {
                        break;
                    }
                    Thread.Sleep(1000);
                }
                binaryLen = binaryVal.Length;
                // Empty text after the retries is reported as not connected with
                // ErrorCode.Offline.
                if (binaryLen == 0)
                {
                    throw new PosControlException("Printer not connected", ErrorCode.Offline);
                }
                for (int len = 0; len < binaryLen; len++)
                {
                    string strByte = binaryVal.Substring(len, 1);
                    //to check if printer battery is low
                    if (len == 1 && strByte == "1")
                    {
                        // A 1 at index 1 shows a modal low-battery warning and returns, so the
                        // cover, paper and busy positions are not checked on that read.
                        MessageBox.Show("Low Battery", "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (len == 2 && strByte == "1")
                    {
                        throw new PosControlException("Printer Cover open", ErrorCode.Extended, 201);
                    }
                    if (len == 3 && strByte == "1")
                    {
                        throw new PosControlException("Out of Paper", ErrorCode.Extended, 203);
                    }
                    if (len == 4 && strByte == "1")
                    {
                        // Busy uses ErrorCode.Busy here, and paper out always uses extended code
                        // 203 because no station is passed in.
                        throw new PosControlException("Printer Busy", ErrorCode.Busy);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// to check printer status in check health function
        /// </summary>
        /// <returns></returns>
        private string CheckHealthStatus()
        {
            try
            {
                // An empty result means no fault was detected.
                string checkPrnStatus = string.Empty;
                // if OS greater than 95
                if (objUsbPortComm != null)
                {
                    // Clears objChkHealth.status as a side effect, even though the result is
                    // returned rather than stored there.
                    objChkHealth.status = string.Empty;
                    //to get printer status above os95
                    int status = GetPrinterStatusUSB();
                    // A -1 read means the read failed and is reported as NOT_RESPOND without a
                    // reconnect attempt.
                    if (status == -1)
                    {
                        checkPrnStatus = "NOT_RESPOND";
                        return checkPrnStatus;
                    }
                    // if out of paper
                    if ((status & 32) != 0)
                    {
                        checkPrnStatus = "PAPER_OUT";
                    }
                    // if cover open
                    if ((status & 8) == 0)
                    {
                        // As in TriggerStatusUpdateEvent, cover open overwrites paper out when
                        // both apply.
                        checkPrnStatus = "COVER_OPEN:";
                    }
                    return checkPrnStatus;
                }
                //printer state
                byte[] printerState = new byte[2] { 0x1B, 0x68 };
                //To get printer status
                byte[] statusBytes = GetPrinterStatusNew(printerState);
                //to convert decimal to binary
                statusByte = DecimalToBase(Convert.ToInt32(statusBytes[0]), 2);
                //to check the status of the binary length
                if (statusByte.Length == 0)
                {
                    // With empty text the loop below does not run, so NOT_RESPOND is returned. The
                    // text is kept in the statusByte field, which TriggerStatusUpdateEvent reads
                    // after this call.
                    checkPrnStatus = "NOT_RESPOND";
                }
                // The first flagged position returns: cover at index 2, then paper at index 3,
                // then busy at index 4; if none is set the result stays empty.
                for (int len = 0; len < statusByte.Length; len++)
                {
                    string strByte = statusByte.Substring(len, 1);
                    if (len == 2 && strByte == "1")
                    {
                        checkPrnStatus = "COVER_OPEN:";
                        return checkPrnStatus;
                    }
                    if (len == 3 && strByte == "1")
                    {
                        checkPrnStatus = "PAPER_OUT";
                        return checkPrnStatus;
                    }
                    if (len == 4 && strByte == "1")
                    {
                        checkPrnStatus = "PRN_BUSY";
                        return checkPrnStatus;
                    }
                }
                return checkPrnStatus;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Form header commands during page mode
        /// </summary>
        /// <returns>string</returns>
        private StringBuilder FormHeaderCommandPM()
        {
            try
            {
                StringBuilder strHeaderCmd = new StringBuilder();
                // The value appended after the fixed prefix is yPos + 4, so yPos 100 gives the
                // line ! 0 200 200 104 1.
                strHeaderCmd.Append("! 0 200 200 ");
                strHeaderCmd.Append(yPos + 4);
                strHeaderCmd.Append(" 1");
                //To write the data in next line
                strHeaderCmd.Append("\r\n");
                //checking continuous & non continuous
                if (isContinuous == true)
                {
                    strHeaderCmd.Append("JOURNAL");
                    strHeaderCmd.Append("\r\n");
                }
                else
                {
                    // Continuous media gets JOURNAL; otherwise a trackingMode of NON CONTINUOUS,
                    // compared case-insensitively, selects GAP-SENSE, and any other value selects
                    // BAR-SENSE.
                    if (trackingMode.ToUpper() == "NON CONTINUOUS")
                    {
                        strHeaderCmd.Append("GAP-SENSE");
                        strHeaderCmd.Append("\r\n");
                    }
                    else
                    {
                        strHeaderCmd.Append("BAR-SENSE");
                        strHeaderCmd.Append("\r\n");
                    }

                }
                strHeaderCmd.Append("PW " + pageWidth);
                //New line
                strHeaderCmd.Append("\r\n");
                // No PRINT line is added, so the returned builder holds only an open header.
                return strHeaderCmd;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Form header command
        /// </summary>
        /// <returns>string</returns>
        private StringBuilder FormHeaderCommand()
        {
            try
            {
                StringBuilder strHeaderCmd = new StringBuilder();
                strHeaderCmd.Append("! 0 200 200 ");
                // The appended value depends on media and rotation: continuous media rotated
                // Right90 or Left90 uses labelLength, other continuous media uses yPos + 4, and
                // non-continuous media uses labelLengthChk. Rotation names are compared
                // case-insensitively.
                if (isContinuous)
                {
                    if (rotationMode.ToUpper() == "Right90".ToUpper() || rotationMode.ToUpper() == "Left90".ToUpper())
                    {
                        strHeaderCmd.Append(labelLength);
                    }
                    else
                    {
                        strHeaderCmd.Append(yPos + 4);
                    }
                }
                else
                {
                    strHeaderCmd.Append(labelLengthChk);
                }
                strHeaderCmd.Append(" 1");
                //To write the data in next line
                strHeaderCmd.Append("\r\n");
                //checking continuous & non continuous
                if (isContinuous == true)
                {
                    strHeaderCmd.Append("JOURNAL");
                    strHeaderCmd.Append("\r\n");
                }
                // Same sensing choice as FormHeaderCommandPM, written as two separate tests on
                // isContinuous.
                if (isContinuous != true)
                {
                    if (trackingMode.ToUpper() == "NON CONTINUOUS")
                    {
                        strHeaderCmd.Append("GAP-SENSE");
                        strHeaderCmd.Append("\r\n");
                    }
                    else
                    {
                        strHeaderCmd.Append("BAR-SENSE");
                        strHeaderCmd.Append("\r\n");
                    }
                }
                strHeaderCmd.Append("PW " + pageWidth);
                //New line
                strHeaderCmd.Append("\r\n");
                return strHeaderCmd;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Form feed function
        /// </summary>
        private void FormFeed()
        {
            try
            {
                StringBuilder strFormFeedCmd = new StringBuilder();
                // Uses a fixed value of 100 and has no JOURNAL option: the sensing line is always
                // GAP-SENSE or BAR-SENSE, chosen by trackingMode.
                strFormFeedCmd.Append("! 0 200 200 100 1");
                strFormFeedCmd.Append("\r\n");
                if (trackingMode.ToUpper() == "NON CONTINUOUS")
                {
                    strFormFeedCmd.Append("GAP-SENSE");
                    strFormFeedCmd.Append("\r\n");
                }
                else
                {
                    strFormFeedCmd.Append("BAR-SENSE");
                    strFormFeedCmd.Append("\r\n");
                }
                strFormFeedCmd.Append("PW " + pageWidth);
                //New line
                strFormFeedCmd.Append("\r\n");
                strFormFeedCmd.Append("FORM");
                strFormFeedCmd.Append("\r\n");
                // Ending with PRINT makes the command complete, and it is sent at once through
                // PrintData.
                strFormFeedCmd.Append("PRINT");
                strFormFeedCmd.Append("\r\n");
                PrintData(strFormFeedCmd.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Printer Initialise function
        /// </summary>
        private void PrinterInitialization()
        {
            try
            {
                StringBuilder strCpclIntialise = new StringBuilder();
                //CPCL start command
                strCpclIntialise.Append("! 0 200 200 0");
                strCpclIntialise.Append(" 1");
                strCpclIntialise.Append("\r\n");
                // darkness and speed are inserted exactly as stored; this method does no range
                // check on them.
                strCpclIntialise.Append("CONTRAST ");
                strCpclIntialise.Append(darkness);
                strCpclIntialise.Append("\r\n");
                strCpclIntialise.Append("SPEED ");
                strCpclIntialise.Append(speed);
                strCpclIntialise.Append("\r\n");
                strCpclIntialise.Append("NO-PACE");
                strCpclIntialise.Append("\r\n");
                strCpclIntialise.Append("SETMAG 1 1");
                strCpclIntialise.Append("\r\n");
                strCpclIntialise.Append("PRINT");
                strCpclIntialise.Append("\r\n");
                // Sent at once, unlike the header builders, which return their text.
                PrintData(strCpclIntialise.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Form header command during page mode form feed
        /// </summary>
        /// <returns>string</returns>
        private StringBuilder PageModeFormHeaderCommand()
        {
            StringBuilder pageModeHeader;
            try
            {
                pageModeHeader = new StringBuilder();

                pageModeHeader.Append("! 0 200 200 ");
                // height calculation
                int totalpageModeY = Convert.ToInt32(base.Properties.PageModePrintArea.Height) + Convert.ToInt32(base.Properties.PageModePrintArea.Y);
                //checking for continuous or non continuous
                if (isContinuous)
                {
                    // Both branches append the page-mode print area Height plus its Y offset, so
                    // Height 400 at Y 50 gives 450.
                    pageModeHeader.Append(totalpageModeY.ToString());
                }
                else
                {
                    pageModeHeader.Append(base.Properties.PageModePrintArea.Height + Convert.ToInt32(base.Properties.PageModePrintArea.Y));
                }
                pageModeHeader.Append(" 1");
                //To write the data in next line
                pageModeHeader.Append("\r\n");
                if (isContinuous)
                {
                    pageModeHeader.Append("JOURNAL");
                    pageModeHeader.Append("\r\n");
                }
                else if (trackingMode.ToUpper() == "NON CONTINUOUS")
                {
                    pageModeHeader.Append("GAP-SENSE");
                    pageModeHeader.Append("\r\n");
                }
                else
                {
                    pageModeHeader.Append("BAR-SENSE");
                    pageModeHeader.Append("\r\n");
                }
                // page width calculation
                int totalpageModeX = Convert.ToInt32(base.Properties.PageModePrintArea.Width) + Convert.ToInt32(base.Properties.PageModePrintArea.X);
                // Width is the print area Width plus X, so Width 500 at X 20 gives PW 520; the
                // configured pageWidth is not used here.
                pageModeHeader.Append("PW " + totalpageModeX);
                //New line
                pageModeHeader.Append("\r\n");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return pageModeHeader;
        }

        /// <summary>
        /// To reset to default method.
        /// </summary>
        private void ResetToDefault()
        {
            try
            {
                // Restores both the print position and all text styling; ResetToDefaultNormal does
                // the same styling reset but leaves xPos, yPos and currentXPos as they are.
                xPos = xPosDefault;
                yPos = yPosDefault;
                currentXPos = xPosDefault;
                currentJustify = 1;
                curHeightRatio = 1;
                currentJustify = 1;
                underLineThickness = 0;
                isBold = false;
                prevIsBold = false;
                prevVertScale = 1;
                prevHorzScale = 1;
                curHorzScale = 1;
                curVertScale = 1;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// To reset only the required values
        /// </summary>
        private void ResetPreviousValues()
        {
            try
            {
                // Clears only the previous-style values and the left and center end markers,
                // leaving the current position and current style unchanged.
                prevIsBold = false;
                prevVertScale = 1;
                prevHorzScale = 1;
                leftXPosEnd = 0;
                centerXPosEnd = 0;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// To reset the variables in normal operation
        /// </summary>
        private void ResetToDefaultNormal()
        {
            try
            {
                // Resets justification, height ratio, underline, bold and both scale pairs, but
                // none of the position fields.
                currentJustify = 1;
                curHeightRatio = 1;
                currentJustify = 1;
                underLineThickness = 0;
                isBold = false;
                prevIsBold = false;
                prevVertScale = 1;
                prevHorzScale = 1;
                curHorzScale = 1;
                curVertScale = 1;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// To reset the variables to default state in non continuous mode
        /// </summary>
        private void ResetToDefaultNonCont()
        {
            try
            {
                // Keeps currentJustify, curHorzScale and curVertScale, and resets only height
                // ratio, underline, bold and the previous scales.
                curHeightRatio = 1;
                underLineThickness = 0;
                isBold = false;
                prevIsBold = false;
                prevVertScale = 1;
                prevHorzScale = 1;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// To reset the variables to default state in Rotation process
        /// </summary>
        private void ResetToDefaultRotate()
        {
            try
            {
                // The starting position depends on rotation: Rotate180 measures currentXPos back
                // from pageWidth, Left90 measures yPos back from labelLength, Right90 starts yPos
                // at xPosDefault, and an empty mode sets currentXPos to xPosDefault. With
                // pageWidth 576 and xPosDefault 10, Rotate180 gives 566. Any other mode string
                // leaves the position unchanged.
                switch (rotationMode)
                {
                    case "Rotate180":
                        currentXPos = pageWidth - xPosDefault;
                        break;

                    case "Left90":
                        yPos = labelLength - xPosDefault;
                        break;

                    case "Right90":
                        yPos = xPosDefault;
                        break;

                    case "":
                        currentXPos = xPosDefault;
                        break;
                }
                currentJustify = 1;
                curHeightRatio = 1;
                currentJustify = 1;
                // Unlike ResetToDefault, underLineThickness is not reset here.
                isBold = false;
                prevIsBold = false;
                prevVertScale = 1;
                prevHorzScale = 1;
                curHorzScale = 1;
                curVertScale = 1;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// To reset the variables in transaction
        /// </summary>
        private void ResetToDefaultTransaction()
        {
            try
            {
                // Resets style but not position, and leaves prevIsBold as it was.
                curHeightRatio = 1;
                currentJustify = 1;
                isBold = false;
                underLineThickness = 0;
                prevVertScale = 1;
                prevHorzScale = 1;
                curHorzScale = 1;
                curVertScale = 1;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// To reset the variables in Page mode
        /// </summary>
        private void ResetToDefaultPageMode()
        {
            try
            {
                // Same rotation cases as ResetToDefaultRotate, measured inside the page-mode area:
                // Rotate180 starts at pgWidth + pgXPos, Left90 at pgHeight + pgYPos, Right90 at
                // pgYPos, and an empty mode at pgXPos. For pgXPos 20 and pgWidth 500, Rotate180
                // gives 520.
                switch (rotationMode)
                {
                    case "Rotate180":
                        currentXPos = pgWidth + pgXPos;
                        break;

                    case "Left90":
                        yPos = pgHeight + pgYPos;
                        break;

                    case "Right90":
                        yPos = pgYPos;
                        break;

                    case "":
                        currentXPos = pgXPos;
                        break;
                }
                curHeightRatio = 1;
                currentJustify = 1;
                isBold = false;
                underLineThickness = 0;
                prevVertScale = 1;
                prevHorzScale = 1;
                curHorzScale = 1;
                curVertScale = 1;
            }
            catch (Exception exc)
            {
                throw exc;
            }

        }

        #endregion

        #region Timer called thread function

        /// <summary>
        /// function of the thread
        /// </summary>
        /// <param name="sender">previous calling thread member</param>
        private void ThreadFunction(Object sender)
        {
            try
            {
                // Any exception from the status poll, including those rethrown there, is discarded
                // here, so a failed poll does not escape this method.
                TriggerStatusUpdateEvent();
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }
        #endregion

    }
}
