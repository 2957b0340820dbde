/*
 * Drives a parallel-port printer through a Win32 file handle, using either plain blocking reads
 * and writes or overlapped I/O that is retried up to Retries times and waited on for TimeOut
 * milliseconds per attempt. OpenPrinter must run first. It scans the raw-port registry entries for
 * the given port name, opens the device with CreateFile in the chosen mode, queries the device ID
 * and then sets printerOpened, which each send and receive method checks before touching the
 * handle. The mode kept in asyncFlag picks the path in each send and receive method, and lockThis
 * keeps those four methods from running at once on one instance. ClosePrinter releases the handle
 * and clears printerOpened so the printer can be opened again.
 */
using System;
using System.Collections;
using Microsoft.Win32;
//21Jul08_for_Framework
using System.Runtime.InteropServices;


namespace PosPrinterSO
{
    /// <summary>
    /// Summary description for ParallelPortComm.
    /// </summary>
    /// <remarks>
    /// 17Sep09 - Fixed the retry mechanism in sending and receiving
    /// </remarks>
    public class ParallelPortComm
    {
        #region Private Var

        /// <summary>
        /// Chosen by OpenPrinter and read by all four send and receive methods: false takes the
        /// blocking WriteFile/ReadFile path, true the overlapped path with a new event per attempt.
        /// </summary>
        private bool asyncFlag;
        /// <summary>
        /// Set only at the end of OpenPrinter and cleared by ClosePrinter; the send, receive and
        /// InitSettings methods return -1 while it is false, and OpenPrinter refuses to run again
        /// while it is true.
        /// </summary>
        private bool printerOpened;
        /// <summary>
        /// Win32 handle from CreateFile; it stays IntPtr.Zero until OpenPrinter opens the device.
        /// </summary>
        private IntPtr handlePrinter = IntPtr.Zero;
        /// <summary>
        /// Defaults to 4096 in the constructor; InitSettings replaces it once the printer is open.
        /// </summary>
        private int OutputBufferSize;

        /// <summary>
        /// Shared monitor for the two send and two receive methods, so two of these calls on one
        /// instance never run their I/O on the handle at the same time.
        /// </summary>
        private object lockThis = new object();
        /* Modified On 17 Sep-09 - Retry mechanism */
        private int retries = 3;

        /* Modified On 17 Sep-09 - Add Timeout Attributes */
        /* Timeout value will be in milliseconds */
        private int timeOut = 256;

        #endregion Private Var

        #region ProperTies

        /// <summary>
        /// Setting this after OpenPrinter changes which path the send and receive methods take,
        /// without reopening the handle in the other mode.
        /// </summary>
        public virtual bool AsyncFlag
        {
            get
            {
                return this.asyncFlag;
            }
            set
            {
                this.asyncFlag = value;
            }
        }

        /// <summary>
        /// Number of overlapped attempts per send or receive; with 0 or less the loops do not run,
        /// the methods return 0, and a receive leaves its ref argument unchanged.
        /// </summary>
        public virtual int Retries
        {
            get
            {
                return this.retries;
            }
            set
            {
                this.retries = value;
            }
        }

        /// <summary>
        /// Milliseconds each overlapped attempt waits on its event before GetOverlappedResult is
        /// asked for the outcome; 256 by default.
        /// </summary>
        public virtual int TimeOut
        {
            get
            {
                return this.timeOut;
            }
            set
            {
                this.timeOut = value;
            }
        }

        #endregion ProperTies

        /// <summary>
        /// Only sets the output buffer default; no device is touched until OpenPrinter runs.
        /// </summary>
        public ParallelPortComm()
        {
            OutputBufferSize = 4096;
        }
        #region OpenPrinter
        /// <summary>
        /// Returns 0 when opened, PrinterAlreadyOpened when called again before ClosePrinter, and
        /// -1 when CreateFile fails or either device-ID control request fails; in the -1 cases
        /// printerOpened stays false.
        /// </summary>
        public int OpenPrinter(string szDevicePath, bool Asynchronous)
        {
            if (printerOpened == true)
            {
                return ErrorCodes.PrinterAlreadyOpened;
            }
            #region COde
            // Each subkey under this registry path is one raw parallel-port device, whose Device
            // Parameters\PortName value is matched against szDevicePath.
            string newkey = @"SYSTEM\CurrentControlSet\Enum\LPTENUM\MicrosoftRawPort";
            string sCompatID;
            string dosPortNameString = string.Empty;
            // When the key is absent, hLocal is null and the scan is skipped; the device is still
            // opened by szDevicePath itself.
            RegistryKey hLocal = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(newkey, false);
            if (hLocal != null)
            {
                String[] arrDeviceKeyNames = hLocal.GetSubKeyNames();
                // Every subkey is visited in order until a matching port breaks the loop.
                for (int j = 0; j < arrDeviceKeyNames.Length; j++)
                {
                    String tempDeviceKeyname = newkey + "\\" + arrDeviceKeyNames[j].ToString();

                    RegistryKey keyRegName = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(tempDeviceKeyname, false);
                    string deviceParamSubKeyName = tempDeviceKeyname + "\\" + "Device Parameters";
                    RegistryKey devParamKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(deviceParamSubKeyName, false);

                    // This scan runs outside the try blocks, so an exception while reading these
                    // registry values reaches the caller of OpenPrinter.
                    string myPortName = devParamKey.GetValue("PortName").ToString();
                    if (myPortName == szDevicePath)
                    {
                        ArrayList HardwareIDs = new ArrayList();
                        // HardwareID is read as a collection of strings; the first entry is
                        // compared below and the second is read too, so indexing throws unless the
                        // value holds at least two entries.
                        HardwareIDs.AddRange((System.Collections.ICollection)keyRegName.GetValue("HardwareID"));

                        sCompatID = HardwareIDs[0].ToString();
                        string DeviceDesc = HardwareIDs[1].ToString();

                        // Only a port whose first hardware ID matches gets its device path string
                        // built from the subkey name, and the break ends the scan at the first
                        // such port.
                        if (sCompatID == "LPTENUM\\MicrosoftRawPort958A")
                        {
                            dosPortNameString = @"\\.\LPTENUM#MicrosoftRawPort#";
                            // As backkslash replaced with hash
                            dosPortNameString += arrDeviceKeyNames[j].ToString();
                            dosPortNameString += @"#{811fc6a5-f728-11d0-a537-0000f8753ed1}";
                            break;
                        }
                    }
                }
            }
            #endregion
			try
			{
                // The mode is recorded here, before CreateFile, so that later calls follow the
                // same path the handle is opened for.
                if (Asynchronous == false)
                {
                    asyncFlag = false;
                    // For sync code
                    handlePrinter = NativeMethods.CreateFile(szDevicePath,
                         unchecked((uint)NativeMethods.GENERIC_READ |
                         NativeMethods.GENERIC_WRITE),
                         NativeMethods.FILE_SHARE_READ | NativeMethods.FILE_SHARE_WRITE,
                         (IntPtr)0,
                         NativeMethods.OPEN_EXISTING,
                         0,
                         (IntPtr)0);

                    // The 3000 ms read and write total timeouts are set only on the blocking path;
                    // the overlapped path bounds its waits with TimeOut and the retry loop.
                    NativeMethods.COMMTIMEOUTS TimeoutsPar = new NativeMethods.COMMTIMEOUTS();
                    /* Modified On 17 Sep-09 - Modified timeout value */

                    TimeoutsPar.ReadTotalTimeoutConstant = 3000;
                    TimeoutsPar.WriteTotalTimeoutConstant = 3000;
                    NativeMethods.SetCommTimeouts(handlePrinter, ref TimeoutsPar);
                }
                else
                {
                    // The overlapped flag passed to CreateFile below is what lets the async send
                    // and receive methods pass an OVERLAPPED with an event and wait on it.
                    asyncFlag = true;
                    // For Async code
                    /*  07Aug09_Printer throws error 995 when the same application is sharing the printer and FILE_SHARE_WRITE parameter is not specified */
                    handlePrinter = NativeMethods.CreateFile(szDevicePath,
                        0xC0000000,
                        NativeMethods.FILE_SHARE_READ | NativeMethods.FILE_SHARE_WRITE,
                        IntPtr.Zero,
                        NativeMethods.OPEN_EXISTING,
                        0x40000000,//FILE_FLAG_OVERLAPPED
                        IntPtr.Zero);



                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception Occurred while CreateFile function" + ex.Message.ToString());
                return -1;
            }
            // A handle equal to INVALID_HANDLE_VALUE means CreateFile failed, so the method
            // returns -1 without marking the printer opened.
            if (handlePrinter.ToInt32() == NativeMethods.INVALID_HANDLE_VALUE)
            {
                return (-1);
            }
            NativeMethods.PARDEVICE_SIZEINFO devsizeinfo;
            devsizeinfo = new NativeMethods.PARDEVICE_SIZEINFO();

            // Unmanaged buffer, sized to PARDEVICE_SIZEINFO, that receives the output of the first
            // control request; it is freed after the device ID is copied out, or in the catch.
            int structSize = Marshal.SizeOf(devsizeinfo);
            IntPtr buffer = Marshal.AllocHGlobal(structSize);

            Marshal.StructureToPtr(devsizeinfo, buffer, true);
            try
            {
              bool isSucceeded = false;
                int nBytesRead = 0;

                /* Code to get the printer Device ID */
                # region Code
                isSucceeded = NativeMethods.DeviceIoControl(handlePrinter,
                    0x160010,
                    System.IntPtr.Zero, 0, buffer,
                    structSize, out nBytesRead, IntPtr.Zero);

                if (!isSucceeded) //
                {
                    return (-1);
                }

                devsizeinfo = (NativeMethods.PARDEVICE_SIZEINFO)Marshal.PtrToStructure(buffer,
                    typeof(NativeMethods.PARDEVICE_SIZEINFO));
                structSize = Convert.ToInt32(devsizeinfo.deviceIDSize);
                // The device-ID request uses a fixed 1024-byte buffer; the size just read into
                // structSize is replaced before the allocation.
                structSize = 1024;
                IntPtr devIdBuff = Marshal.AllocHGlobal(structSize);

                // The second request asks the port for the printer's device ID and writes it into
                // devIdBuff, whose bytes are then copied into rByte and decoded as ASCII.
                isSucceeded = NativeMethods.DeviceIoControl(handlePrinter,
                    NativeMethods.IOCTL_PAR_QUERY_DEVICE_ID,
                    System.IntPtr.Zero, 0, devIdBuff,
                    structSize, out nBytesRead, IntPtr.Zero);

                if (!isSucceeded) //
                {
                    return (-1);
                }
                byte[] rByte = new byte[structSize];
                Marshal.Copy(devIdBuff, rByte, 0, rByte.Length);

                string asciiStr = System.Text.Encoding.ASCII.GetString(rByte);

                Marshal.FreeHGlobal(buffer);
                buffer = IntPtr.Zero;
		#endregion Code
            }
            catch (Exception ex)
            {
                			
					// An exception during the device-ID queries is only logged and the buffer
					// freed; execution then falls through, so the printer is still marked opened
					// and 0 is returned.
					Console.WriteLine(ex.Message);
                    Marshal.FreeHGlobal(buffer);
                    buffer = IntPtr.Zero;
            }
            // Reached after a valid handle plus either both device-ID queries succeeding or an
            // exception in them being logged.
            printerOpened = true;
            return 0;
        }
        #endregion OpenPrinter
        #region InitSettings
        /// <summary>
        /// Returns -1 before open or with a zero handle; otherwise it stores bufferSize and returns
        /// 0, and any exception is only logged, with 0 still returned.
        /// </summary>
        public int InitSettings(int bufferSize)
        {
            try
            {
                if (printerOpened != true)
                {
                    return (-1);
                }
                if (handlePrinter == IntPtr.Zero)
                {
                    return (-1);
                }
                OutputBufferSize = bufferSize;
            }
            catch (Exception ex)
            {
                Console.Write("\n Problem in InitSettings " + ex.Message.ToString());
            }
            return 0;
        }
		#endregion InitSettings
        #region SendDataToPrinter
        /// <summary>
        /// Returns -1 when not opened; SendPrinterDataFailed on a reported write failure, or on an
        /// exception in the overlapped path; and 0 otherwise.
        /// </summary>
        public int SendDataToPrinter(string printerData)
        {
            int dwWritten;
            // Held across the whole write, including every retry and wait, so a receive on this
            // instance waits until the send finishes.
            lock (lockThis)
            {
                {
                    if (printerOpened != true)
                    {
                        return -1;
                    }
                    char[] cArray = printerData.ToCharArray(0, printerData.Length);
                    //------09Jul09----mainline------//
                    if (asyncFlag == false)
                    {
                        try
                        {
                            // A zeroed OVERLAPPED is passed on the blocking path, and WriteFile's
                            // boolean result alone decides success.
                            NativeMethods.OVERLAPPED binaryOverLP = new NativeMethods.OVERLAPPED();

                                bool result = NativeMethods.WriteFile(handlePrinter, cArray, cArray.Length, out dwWritten, ref binaryOverLP);
                                if (result == false)
                                {
                                    return ErrorCodes.SendPrinterDataFailed;
                                }
                            
                        }
                        catch (Exception ex)
                        {
                            // An exception on the blocking path is only logged, and the method
                            // still returns 0.
                            Console.WriteLine("Exception Occurred while USBCOM SendDataToPrinter Asynchronous = false" + ex.Message.ToString());
                        }
                    }
                    //------09Jul09----mainline------//
                    else
                    {
                        try
                        {
                            /* Modified On 17 Sep-09 - Retry Mechanism */
                            for (int i = 0; i < this.retries; i++)
                            {
								//----17Sep09---//
                                NativeMethods.OVERLAPPED writeOverLap = new NativeMethods.OVERLAPPED();
                                // A new auto-reset event is created for every attempt and closed
                                // once the attempt's result has been read.
                                writeOverLap.hEvent = NativeMethods.CreateEvent(IntPtr.Zero, false, false, string.Empty);

                                int NumberOfBytesWritten = 0;
                                // The return value of this WriteFile is not checked; the outcome
                                // is taken from GetOverlappedResult after the timed wait.
                                NativeMethods.WriteFile(handlePrinter, cArray, cArray.Length, out NumberOfBytesWritten, ref writeOverLap);

                                /* Modified On 17 Sep-09 - Ensuring the Overlapped operation has been completed before moving on to next operation */
                                /* Filter not handled=Timeout */
                                NativeMethods.WaitForSingleObject(writeOverLap.hEvent, Convert.ToInt64(this.timeOut));

                                int NumberofBytesTransmitted = 0;

                                // With bWait true, GetOverlappedResult waits for the write to
                                // finish, so the timed wait above only limits how long the event
                                // is waited on first.
                                bool isOperationCompleted = NativeMethods.GetOverlappedResult(handlePrinter, ref writeOverLap, out NumberofBytesTransmitted, true);
                                if (isOperationCompleted == false)
                                {
                                    // The Win32 error code picks the branch: pending starts a
                                    // fresh attempt, end of file ends the loop, and anything else
                                    // fails at once.
                                    int nErrCode = Marshal.GetLastWin32Error();
                                    NativeMethods.CloseHandle(writeOverLap.hEvent);

                                    uint eCode = Convert.ToUInt32(nErrCode);
                                    switch (eCode)
                                    {
                                        // Continuing starts the next attempt, which issues a new
                                        // WriteFile of the same data with a new event; if every
                                        // attempt ends pending, the loop ends and 0 is returned.
                                        case NativeMethods.CODE_IO_PENDING:
                                            //The I/O operation is in progress
                                            // 17Sep09
                                            continue;

                                        // Setting i to retries ends the loop, and the method falls
                                        // through to return 0.
                                        case NativeMethods.CODE_HANDLE_EOF:
                                            //Reached the end of the file
                                            i = this.retries;
                                            continue;

                                        default:
                                            return ErrorCodes.SendPrinterDataFailed;

                                    }
                                }
                                NativeMethods.CloseHandle(writeOverLap.hEvent);
                                // A completed write ends the loop after that attempt; with the
                                // default of 3, later attempts happen only after pending results.
                                i = this.retries;
                            }
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Exception Occurred while USBCOM SendDataToPrinter Asynchronous = true" + ex.Message.ToString());
                            return ErrorCodes.SendPrinterDataFailed;
                        }
                    }
                }
            }
            // Returns 0 also when the write reports end of file, so 0 does not prove the data was
            // written.
            return (0);
        }
		#endregion SendDataToPrinter
        #region SendByteDataToPrinter
        // Sends byte data
        public int SendByteDataToPrinter(byte[] printData)
        {
            int dwWritten;
            // Same lock and same two paths as SendDataToPrinter; only the way the input is turned
            // into cArray differs.
            lock (lockThis)
            {
                {
                    if (printerOpened != true)
                    {
                        return -1;
                    }
                    // Each byte is widened to a char of the same value, for example 65 becomes
                    // 'A', so cArray has exactly one element per byte of printData.
                    char[] cArray = new char[printData.Length];
                    for (int count = 0; count < printData.Length; count++)
                    {
                        cArray[count] = (char)printData[count];
                    }
                    if (asyncFlag == false)
                    {
                        try
                        {
                            // Changes on 22Jul08
                            NativeMethods.OVERLAPPED binaryOverLP = new NativeMethods.OVERLAPPED();

                            bool result = NativeMethods.WriteFile(handlePrinter, cArray, cArray.Length, out dwWritten, ref binaryOverLP);
                            if (result == false)
                            {
                                return ErrorCodes.SendPrinterDataFailed;
                            }
                            // changes end
                        }
                        catch (Exception ex)
                        {
                            // On the blocking path an exception is logged, and the method still
                            // returns 0.
                            Console.WriteLine(ex.ToString());
                        }
                    }
                    else
                    {
                        try
                        {
                            /* Modified On 17 Sep-09 - Retry Mechanism */
                            for (int i = 0; i < this.retries; i++)
                            {
								//----17Sep09---//
                                NativeMethods.OVERLAPPED writeOverLap = new NativeMethods.OVERLAPPED();
                                // An auto-reset event that starts unsignalled, made for this
                                // attempt alone; it is closed before the next attempt begins or
                                // the method returns.
                                writeOverLap.hEvent = NativeMethods.CreateEvent(IntPtr.Zero, false, false, string.Empty);

                                int NumberOfBytesWritten = 0;
                                // The return value of this WriteFile is not checked;
                                // GetOverlappedResult below decides the outcome.
                                NativeMethods.WriteFile(handlePrinter, cArray, cArray.Length, out NumberOfBytesWritten, ref writeOverLap);

                                /* Modified On 17 Sep-09 - Ensuring the Overlapped operation has been completed before moving on to next operation */
                                /* Filter not handled=Timeout */
                                NativeMethods.WaitForSingleObject(writeOverLap.hEvent, Convert.ToInt64(this.timeOut));

                                int NumberofBytesTransmitted = 0;

                                // bWait is true, so this call waits for the write to finish before
                                // it reports.
                                bool isOperationCompleted = NativeMethods.GetOverlappedResult(handlePrinter, ref writeOverLap, out NumberofBytesTransmitted, true);
                                if (isOperationCompleted == false)
                                {
                                    int nErrCode = Marshal.GetLastWin32Error();
                                    NativeMethods.CloseHandle(writeOverLap.hEvent);
                                    uint eCode = Convert.ToUInt32(nErrCode);
                                    switch (eCode)
                                    {
                                        case NativeMethods.CODE_IO_PENDING:
                                            //The I/O operation is in progress
                                            // 17Sep09
                                            continue;

                                        case NativeMethods.CODE_HANDLE_EOF:
                                            //Reached the end of the file
                                            i = this.retries;
                                            continue;

                                        default:
                                            // Unlike the receive methods, a write error other than
                                            // pending or end of file is not retried.
                                            return ErrorCodes.SendPrinterDataFailed;

                                    }
                                }
                                NativeMethods.CloseHandle(writeOverLap.hEvent);
                                i = this.retries;
                            }
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Exception Occurred while USBCOM SendDataToPrinter Asynchronous = true" + ex.ToString());
                            return ErrorCodes.SendPrinterDataFailed;
                        }

                    }
                }
            }
            return (0);
        }
		#endregion SendByteDataToPrinter
        #region RecvDataFromPrinter
        /// <summary>
        /// Reads up to 1024 bytes and decodes them as ASCII into printerData; returns -1 before
        /// open, RecvPrintDataFailed on a failed read or an exception, and 0 otherwise.
        /// </summary>
        public int RecvDataFromPrinter(ref string printerData)
        {
            int nNumberOfBytesRead;
            // Held for all attempts, so a send on the same instance waits until this receive
            // finishes or gives up.
            lock (lockThis)
            {
                {
                    if (printerOpened != true)
                    {
                        return (-1);
                    }
                    if (asyncFlag == false)
                    {
                        try
                        {
                            int byteSize = 1024;
                            NativeMethods.OVERLAPPED binaryOverLP = new NativeMethods.OVERLAPPED();
                            byte[] pByteBuffer = new byte[byteSize];

                            // On the blocking path the boolean result of ReadFile alone decides
                            // success or RecvPrintDataFailed.
                            bool result = NativeMethods.ReadFile(handlePrinter, pByteBuffer, byteSize, out nNumberOfBytesRead, ref binaryOverLP);
                            if (result == false)
                            {
                                return ErrorCodes.RecvPrintDataFailed;
                            }

                            printerData = System.Text.Encoding.ASCII.GetString(pByteBuffer);
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Exception Occurred while USBCOM RecvDataFromPrinter Asynchronous = false" + ex.Message.ToString());
                            return ErrorCodes.RecvPrintDataFailed;
                        }
                    }
                    else
                    {
                        try
                        {
                            /* Modified On 17 Sep-09 - Retry Mechanism */
                            for (int i = 0; i < this.retries; i++)
                            {
                                // Each attempt allocates a fresh 1024-byte buffer, so only the
                                // buffer of the attempt that completes is decoded into
                                // printerData.
                                int byteSize = 1024;
                                byte[] pByteBuffer = new byte[byteSize];
								//----17Sep09---//
                                NativeMethods.OVERLAPPED readOverLap = new NativeMethods.OVERLAPPED();
                                // An auto-reset event that starts unsignalled; it is closed before
                                // the next attempt begins or the loop ends.
                                readOverLap.hEvent = NativeMethods.CreateEvent(IntPtr.Zero, false, false, string.Empty);

                                // The return value of this ReadFile is not checked;
                                // GetOverlappedResult below decides the outcome.
                                NativeMethods.ReadFile(handlePrinter, pByteBuffer, pByteBuffer.Length, out nNumberOfBytesRead, ref readOverLap);


                                /* Modified On 17 Sep-09 - Ensuring the Overlapped operation has been completed before moving on to next operation */
                                /* Filter not handled=Timeout */
                                NativeMethods.WaitForSingleObject(readOverLap.hEvent, Convert.ToInt64(this.timeOut));

                                int NumberOfBytesTransmitted = 0;

                                // bWait is false, so a read still in progress after the timed wait
                                // reports failure with the pending error instead of blocking.
                                bool isOperationCompleted = NativeMethods.GetOverlappedResult(handlePrinter, ref readOverLap, out NumberOfBytesTransmitted, false);
                                if (isOperationCompleted == false)
                                {
                                    int nErrCode = Marshal.GetLastWin32Error();
                                    NativeMethods.CloseHandle(readOverLap.hEvent);
                                    uint eCode = Convert.ToUInt32(nErrCode);
                                    switch (eCode)
                                    {
                                        //The I/O operation is in progress
                                        case NativeMethods.CODE_IO_PENDING:
                                            // The pending read is left behind and the next attempt
                                            // issues a new ReadFile; if all attempts end pending,
                                            // printerData keeps its old value and 0 is returned.
                                            continue;

                                        //Reached the end of the file
                                        case NativeMethods.CODE_HANDLE_EOF:
                                            // End of file stops retrying without setting
                                            // printerData, and 0 is returned.
                                            i = this.retries;
                                            continue;

                                        default:
                                            // Any other read error retries, and after the last
                                            // attempt the method reports the read failure.
                                            if (i + 1 >= this.retries)
                                            {
                                                // With the default Retries of 3, an error on attempt
                                                // 0 or 1 retries, and an error on attempt 2 (i + 1 =
                                                // 3) returns the failure.
                                                return ErrorCodes.RecvPrintDataFailed;
                                            }
                                            continue;

                                    }
                                }
                                NativeMethods.CloseHandle(readOverLap.hEvent);
                                // Only a completed attempt sets printerData; setting i to retries
                                // then ends the loop.
                                printerData = System.Text.Encoding.ASCII.GetString(pByteBuffer);
                                i = this.retries;
                            }
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Exception Occurred while USBCOM RecvDataFromPrinter Asynchronous = true" + ex.Message.ToString());
                            return ErrorCodes.RecvPrintDataFailed;
                        }
                    }
                }
            }
            return (0);
        }
		#endregion RecvDataFromPrinter
        #region RecvByteDataFromPrinter
        // Receives byte data
        public int RecvByteDataFromPrinter(ref byte[] byteArray)
        {
            int nNumberOfBytesRead;
            // Same lock, timeout and retry rules as RecvDataFromPrinter; the result is the raw
            // buffer rather than a string.
            lock (lockThis)
            {
                {
                    if (printerOpened != true)
                    {
                        return (-1);
                    }
                    if (asyncFlag == false)
                    {
                        try
                        {
                            int byteSize = 1024;
                            NativeMethods.OVERLAPPED binaryOverLP = new NativeMethods.OVERLAPPED();
                            byte[] pByteBuffer = new byte[byteSize];

                            bool result = NativeMethods.ReadFile(handlePrinter, pByteBuffer, byteSize, out nNumberOfBytesRead, ref binaryOverLP);
                            if (result == false)
                            {
                                return ErrorCodes.RecvPrintDataFailed;
                            }

                            // byteArray receives the whole 1024-byte buffer, whatever
                            // nNumberOfBytesRead reports.
                            byteArray = pByteBuffer;
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Exception Occurred while USBCOM RecvDataFromPrinter Asynchronous = false" + ex.ToString());
                            return ErrorCodes.RecvPrintDataFailed;
                        }
                    }
                    else
                    {

                        try
                        {
                            /* Modified On 17 Sep-09 - Retry Mechanism - Begin */
                            for (int i = 0; i < this.retries; i++)
                            {
                                int byteSize = 1024;
                                byte[] pByteBuffer = new byte[byteSize];

                                // Simulating Overlapped operation in Asynchronous Mode - Begin
                                //-------17Sep09----//
                                NativeMethods.OVERLAPPED readOverLap = new NativeMethods.OVERLAPPED();
                                readOverLap.hEvent = NativeMethods.CreateEvent(IntPtr.Zero, false, false, string.Empty);

                                NativeMethods.ReadFile(handlePrinter, pByteBuffer, pByteBuffer.Length, out nNumberOfBytesRead, ref readOverLap);

                                /* Modified On 17 Sep-09 - Ensuring the Overlapped operation has been completed before moving on to next operation */
                                /* Filter not handled=Timeout */
                                NativeMethods.WaitForSingleObject(readOverLap.hEvent, Convert.ToInt64(this.timeOut));

                                int NumberOfBytesTransmitted = 0;

                                // bWait is false here as well: a read still pending yields the
                                // pending error, which leads to a new attempt.
                                bool isOperationCompleted = NativeMethods.GetOverlappedResult(handlePrinter, ref readOverLap, out NumberOfBytesTransmitted, false);
                                if (isOperationCompleted == false)
                                {
                                    int nErrCode = Marshal.GetLastWin32Error();
                                    NativeMethods.CloseHandle(readOverLap.hEvent);
                                    uint eCode = Convert.ToUInt32(nErrCode);
                                    switch (eCode)
                                    {
                                        //The I/O operation is in progress
                                        case NativeMethods.CODE_IO_PENDING:
                                            continue;
                                        //Reached the end of the file
                                        case NativeMethods.CODE_HANDLE_EOF:
                                            i = this.retries;
                                            continue;
                                        default:
                                            // After the last attempt the read failure is reported.
                                            if (i + 1 >= this.retries)
                                            {
                                                // Reached only when the final attempt fails with an
                                                // error other than pending or end of file.
                                                return ErrorCodes.RecvPrintDataFailed;
                                            }
                                            continue;
                                    }
                                }

                                //Simulating Overlapped operation in Asynchronous Mode - End
                                NativeMethods.CloseHandle(readOverLap.hEvent);
                                // The caller gets the buffer of the completed attempt; after end
                                // of file, or when every attempt ends pending, byteArray keeps the
                                // caller's array.
                                byteArray = pByteBuffer;
                                i = this.retries;
                            }
                            /* Modified On 17 Sep-09 - Retry Mechanism - End */
                        }

                        catch (Exception ex)
                        {
                            Console.WriteLine("Exception Occurred while USBCOM RecvDataFromPrinter Asynchronous = true" + ex.ToString());
                            return ErrorCodes.RecvPrintDataFailed;
                        }
                    }
                }
            }
            return (0);
        }
		#endregion RecvByteDataFromPrinter
        #region ClosePrinter
        /// <summary>
        /// Returns PrinterNotClosed when nothing is open; otherwise it closes the handle and
        /// returns 0.
        /// </summary>
        public int ClosePrinter()
        {
            if (printerOpened != true)
            {
                return ErrorCodes.PrinterNotClosed;
            }
            try
            {
                // The result of CloseHandle is not checked, and an exception here is only logged.
                NativeMethods.CloseHandle(handlePrinter);
            }
            catch (Exception ex)
            {
                Console.Write("\n Error in Closing the printer " + ex.Message.ToString());
            }

            // Cleared even when closing threw, so OpenPrinter can run again afterwards.
            printerOpened = false;
            return (0);
        }
		#endregion ClosePrinter
    }
}
