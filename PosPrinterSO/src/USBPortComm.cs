using System;
using System.Runtime.InteropServices;

namespace PosPrinterSO
{
    /// <summary>
    /// Talks to a USB printer through its device path (as the USB search stores it), in the way
    /// of the other port classes.
    /// </summary>
    public class USBPortComm
    {
        #region Private Var

        private bool asyncFlag;
        private bool printerOpened;
        private IntPtr handlePrinter = IntPtr.Zero;

        /// <summary>
        /// Shared by the send and receive methods so only one read or write runs on the handle at a
        /// time.
        /// </summary>
        private object lockThis = new object();
        private int retries = 3;

        /* Timeout value will be in milliseconds */
        private int timeOut = 256;

        #endregion Private Var

        #region OpenPrinter
        /// <summary>
        /// Returns -2 if already open, -1 if the handle cannot be created, otherwise 0.
        /// </summary>
        public int OpenPrinter(string szDevicePath, bool Asynchronous)
        {
            if (printerOpened == true)
            {
                return ErrorCodes.PrinterAlreadyOpened;
            }
            try
            {
                asyncFlag = Asynchronous;
                handlePrinter = NativeMethods.CreateFile(szDevicePath,
                    (uint)NativeMethods.DesiredAccess.GENERIC_READ | (uint)NativeMethods.DesiredAccess.GENERIC_WRITE,
                    NativeMethods.FILE_SHARE_READ | NativeMethods.FILE_SHARE_WRITE,
                    IntPtr.Zero,
                    NativeMethods.OPEN_EXISTING,
                    Asynchronous ? (uint)NativeMethods.FileAttributes.FILE_FLAG_OVERLAPPED : 0,
                    IntPtr.Zero);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception Occurred while CreateFile function" + ex.Message.ToString());
                return -1;
            }
            if (handlePrinter.ToInt64() == NativeMethods.INVALID_HANDLE_VALUE)
            {
                return (-1);
            }
            printerOpened = true;
            return 0;
        }
        #endregion OpenPrinter

        #region SendDataToPrinter
        public int SendDataToPrinter(string printerData)
        {
            return Write(printerData.ToCharArray());
        }
        #endregion SendDataToPrinter

        #region SendByteDataToPrinter
        public int SendByteDataToPrinter(byte[] printData)
        {
            char[] cArray = new char[printData.Length];
            for (int count = 0; count < printData.Length; count++)
            {
                cArray[count] = (char)printData[count];
            }
            return Write(cArray);
        }
        #endregion SendByteDataToPrinter

        private int Write(char[] cArray)
        {
            lock (lockThis)
            {
                if (printerOpened != true)
                {
                    return -1;
                }
                try
                {
                    for (int i = 0; i < this.retries; i++)
                    {
                        NativeMethods.OVERLAPPED writeOverLap = new NativeMethods.OVERLAPPED();
                        if (asyncFlag)
                        {
                            writeOverLap.hEvent = NativeMethods.CreateEvent(IntPtr.Zero, false, false, string.Empty);
                        }
                        int NumberOfBytesWritten = 0;
                        bool result = NativeMethods.WriteFile(handlePrinter, cArray, cArray.Length, out NumberOfBytesWritten, ref writeOverLap);
                        if (!asyncFlag)
                        {
                            return result ? 0 : -3;
                        }
                        NativeMethods.WaitForSingleObject(writeOverLap.hEvent, Convert.ToInt64(this.timeOut));
                        int NumberofBytesTransmitted = 0;
                        bool written = NativeMethods.GetOverlappedResult(handlePrinter, ref writeOverLap, out NumberofBytesTransmitted, false);
                        uint errorCode = Convert.ToUInt32(Marshal.GetLastWin32Error());
                        NativeMethods.CloseHandle(writeOverLap.hEvent);
                        if (written)
                        {
                            return 0;
                        }
                        if (errorCode != NativeMethods.CODE_IO_PENDING)
                        {
                            return ErrorCodes.SendPrinterDataFailed;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Exception Occurred while USBCOM SendDataToPrinter" + ex.ToString());
                    return ErrorCodes.SendPrinterDataFailed;
                }
            }
            return (0);
        }

        #region RecvByteDataFromPrinter
        /// <summary>
        /// Reads up to 1024 bytes into byteArray; a timed-out read leaves the caller's array as it
        /// was.
        /// </summary>
        public int RecvByteDataFromPrinter(ref byte[] byteArray)
        {
            lock (lockThis)
            {
                if (printerOpened != true)
                {
                    return (-1);
                }
                try
                {
                    for (int i = 0; i < this.retries; i++)
                    {
                        byte[] pByteBuffer = new byte[1024];
                        NativeMethods.OVERLAPPED readOverLap = new NativeMethods.OVERLAPPED();
                        if (asyncFlag)
                        {
                            readOverLap.hEvent = NativeMethods.CreateEvent(IntPtr.Zero, false, false, string.Empty);
                        }
                        int nNumberOfBytesRead = 0;
                        bool result = NativeMethods.ReadFile(handlePrinter, pByteBuffer, pByteBuffer.Length, out nNumberOfBytesRead, ref readOverLap);
                        if (asyncFlag)
                        {
                            NativeMethods.WaitForSingleObject(readOverLap.hEvent, Convert.ToInt64(this.timeOut));
                            result = NativeMethods.GetOverlappedResult(handlePrinter, ref readOverLap, out nNumberOfBytesRead, false);
                            NativeMethods.CloseHandle(readOverLap.hEvent);
                        }
                        if (result)
                        {
                            byteArray = pByteBuffer;
                            return 0;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Exception Occurred while USBCOM RecvDataFromPrinter" + ex.ToString());
                    return ErrorCodes.RecvPrintDataFailed;
                }
            }
            return (0);
        }
        #endregion RecvByteDataFromPrinter

        #region GetStatus
        /// <summary>
        /// Returns the printer's status byte from the USB printer class's port status query, or -1
        /// when the query fails.
        /// </summary>
        public int GetStatus()
        {
            lock (lockThis)
            {
                if (printerOpened != true)
                {
                    return -1;
                }
                IntPtr buffer = Marshal.AllocHGlobal(1);
                try
                {
                    int nBytesRead = 0;
                    if (!NativeMethods.DeviceIoControl(handlePrinter, NativeMethods.IOCTL_USBPRINT_GET_LPT_STATUS,
                        IntPtr.Zero, 0, buffer, 1, out nBytesRead, IntPtr.Zero) || nBytesRead < 1)
                    {
                        return -1;
                    }
                    return Marshal.ReadByte(buffer);
                }
                finally
                {
                    Marshal.FreeHGlobal(buffer);
                }
            }
        }
        #endregion GetStatus

        #region ClosePrinter
        public int ClosePrinter()
        {
            if (printerOpened != true)
            {
                return ErrorCodes.PrinterNotClosed;
            }
            try
            {
                NativeMethods.CloseHandle(handlePrinter);
            }
            catch (Exception ex)
            {
                Console.Write("\n Error in Closing the printer " + ex.Message.ToString());
            }
            printerOpened = false;
            return (0);
        }
        #endregion ClosePrinter
    }
}
