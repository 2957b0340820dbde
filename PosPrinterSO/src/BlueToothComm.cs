/*
 * Opens a COM port through the Win32 file API and exchanges printer data over it, either with
 * blocking calls or with overlapped I/O. OpenPrinter takes the port number from the device path,
 * opens a handle and stores in asyncFlag whether overlapped mode was asked for; InitSettings then
 * sets line parameters and a read timeout on that handle. The send and receive methods share the
 * handle, the open flag, Retries and TimeOut, and serialize on one lock object, while open,
 * settings and close do not lock. ClosePrinter releases the handle and clears the open flag so
 * OpenPrinter can run again.
 */
using System;

namespace PosPrinterSO
{
	public class BlueToothComm
	{
		public virtual bool AsyncFlag
		{
			get
			{
				return asyncFlag;
			}
			set
			{
				asyncFlag = value;
			}
		}
		/// <summary>
		/// Upper bound on attempts in the overlapped send and receive loops; blocking calls ignore
		/// it. At 0 or below those loops never run and the methods return 0 without any I/O.
		/// </summary>
		public virtual int Retries
		{
			get
			{
				return retries;
			}
			set
			{
				retries = value;
			}
		}
		/// <summary>
		/// Milliseconds each overlapped attempt waits on its event before polling the result;
		/// default 256. The port's own read timeout is set separately from InitSettings' parameter.
		/// </summary>
		public virtual int TimeOut
		{
			get
			{
				return timeOut;
			}
			set
			{
				timeOut = value;
			}
		}
		private int retries = 3;
		private int timeOut = 256;
		private bool asyncFlag;
		/// <summary>
		/// Checked first by every method: set only after CreateFile gives a valid handle and
		/// cleared by ClosePrinter, so a second OpenPrinter without a close returns
		/// PrinterAlreadyOpened.
		/// </summary>
		private bool printerOpened;
		private IntPtr handlePrinter = IntPtr.Zero;
		/// <summary>
		/// Keeps the four send and receive methods from interleaving calls on the shared handle.
		/// </summary>
		private object lockThis = new object();
		public BlueToothComm()
		{
		}
		public int OpenPrinter(string devicePath, bool asYnchronous)
		{
			string createFileHandle = string.Empty;
			if (printerOpened)
				return ErrorCodes.PrinterAlreadyOpened;
			try
			{
				// The scan keeps what follows the last "COM" in the path, so "\\.\COM5" gives "5";
				// a path without "COM" leaves portNo empty, Convert.ToInt32 throws and the catch
				// returns -1.
				string portNo = System.String.Empty;
				int i;
				for (i = 0; i < devicePath.Length; i++)
				{
					if (devicePath[i] == 'C' && devicePath[i + 1] == 'O' && devicePath[i + 2] == 'M')
					{
						portNo = devicePath.Substring(i + 3);
					}
				}
				// convert to int.
				int portNumber = Convert.ToInt32(portNo);
				// The number is used unchanged here, so COM5 maps to \Device\Serial5.
				string deviceName = "\\Device\\Serial" + portNumber.ToString();
				createFileHandle = "RALREVEXSerial" + portNumber.ToString();
				//define the device as DOS device.
				bool bSuccess = false;
                // The alias is defined under the RALREVEXSerialN name before createFileHandle is
                // reassigned.
                bSuccess = NativeMethods.DefineDosDevice((uint)NativeMethods.DDD.RAW_TARGET_PATH, createFileHandle, deviceName);
				// Alias failures, here and after CreateFile, are only written to the console; the
				// outcome of OpenPrinter depends on the handle check alone.
				if (!bSuccess)
				{
					Console.Write("\n Define dos device DDD_RAW_TARGET_PATH Failed");
				}
				// From here the port is opened by its COMn name rather than through the
				// RALREVEXSerialN alias, and the later removal call names the alias.
				createFileHandle = "COM" + portNumber.ToString();
				//open the device as file handle .
				if (!asYnchronous)
				{
					// The mode chosen here picks the branch every later send and receive takes;
					// FILE_FLAG_OVERLAPPED in the other branch makes ReadFile and WriteFile return
					// before the transfer ends, which the overlapped loops rely on.
					this.asyncFlag = false;
                    this.handlePrinter = NativeMethods.CreateFile("\\\\.\\" + createFileHandle, (uint)NativeMethods.DesiredAccess.GENERIC_READ | (uint)NativeMethods.DesiredAccess.GENERIC_WRITE, (uint)NativeMethods.ShareMode.FILE_SHARE_WRITE | (uint)NativeMethods.ShareMode.FILE_SHARE_READ, IntPtr.Zero, (uint)NativeMethods.CreationDisposition.OPEN_EXISTING, 0, IntPtr.Zero);
				}
				else
				{
					this.asyncFlag = true;
					this.handlePrinter = NativeMethods.CreateFile("\\\\.\\" + createFileHandle, (uint)NativeMethods.DesiredAccess.GENERIC_READ | (uint)NativeMethods.DesiredAccess.GENERIC_WRITE, (uint)NativeMethods.ShareMode.FILE_SHARE_WRITE | (uint)NativeMethods.ShareMode.FILE_SHARE_READ, IntPtr.Zero, (uint)NativeMethods.CreationDisposition.OPEN_EXISTING, (uint)NativeMethods.FileAttributes.FILE_FLAG_OVERLAPPED, IntPtr.Zero);
				}
				//delete the DOS device not more needed .
                bSuccess = NativeMethods.DefineDosDevice((uint)NativeMethods.DDD.REMOVE_DEFINITION, "RALREVEXSerial" + portNumber.ToString(), deviceName);
				if (!bSuccess)
				{
					Console.Write("\n Define dos device DDD_REMOVE_DEFINITION Failed");
				}
			}
			catch (System.Exception exc)
			{
				Console.WriteLine("Exception Occurred while CreateFile function" + exc.Message.ToString());
				return - 1;
			}
			// check for error
			if (handlePrinter.ToInt32() == NativeMethods.INVALID_HANDLE_VALUE)
			{
				// CreateFile reports failure through INVALID_HANDLE_VALUE, not an exception;
				// printerOpened stays false so OpenPrinter can be tried again.
				return - 1;
			}
			printerOpened = true;
            return 0;
		}
		/// <summary>
		/// Reads the current DCB, overwrites its fields with the passed line settings and fixed
		/// values, writes it back, then sets the port timeouts. Failed Get and Set calls are only
		/// logged, and an exception is caught and logged too, so the result is 0 in all of those
		/// cases; only a closed port or zero handle gives PrinterNotOpened.
		/// </summary>
		public int InitSettings(uint BaudRate, byte ByteSize, byte Parity, byte StopBits, uint TimeOut, uint fDtrValue)
		{
			try
			{
				if (!this.printerOpened)
				{
					return ErrorCodes.PrinterNotOpened;
				}
				bool success = false;
				if (handlePrinter == IntPtr.Zero)
				{
					return ErrorCodes.PrinterNotOpened;
				}
				NativeMethods.DCB dcb = new NativeMethods.DCB();
				success = NativeMethods.GetCommState(handlePrinter, ref dcb);
				if (!success)
				{
					Console.Write("\n GetCommState failed in InitSettigs.,");
				}
				//Initalize printer settings.
				dcb.BaudRate = BaudRate;
				dcb.ByteSize = ByteSize;
				dcb.DCBlength = 28;
				dcb.EofChar = Convert.ToChar(NativeMethods.OFF);
				dcb.ErrorChar = Convert.ToChar(NativeMethods.OFF);
				dcb.EvtChar = Convert.ToChar(NativeMethods.OFF);
				dcb.fAbortOnError = (uint)NativeMethods.ABORTONERROR.OFF;
				dcb.fBinary = 16401;
				dcb.fDsrSensitivity = (uint)NativeMethods.DSRSENSITIVITY.OFF;
				// With any other fDtrValue, fDtrControl keeps the value GetCommState returned, or
				// zero if that call failed.
				if (fDtrValue == 1)
				{
					dcb.fDtrControl = (uint)NativeMethods.DTRCONTROL.ENABLE;
				}
				dcb.fDummy2 = NativeMethods.NO_USE;
				dcb.fErrorChar = (uint)NativeMethods.ERRORCHARMODE.OFF;
				dcb.fInX = (uint)NativeMethods.INXON.OFF;
				dcb.fNull = (uint)NativeMethods.NULLCHARS.OFF;
				dcb.fOutX = (uint)NativeMethods.OUTXON.OFF;
				dcb.fOutxCtsFlow = 524800;
				dcb.fOutxDsrFlow = 1249536;
				dcb.fParity = 134217728;
				dcb.fRtsControl = (uint)NativeMethods.RTSCONTROL.OFF;
				dcb.fTXContinueOnXoff = (uint) NativeMethods.TXCONT.OFF;
				dcb.Parity = Parity;
				dcb.StopBits = StopBits;
				dcb.wReserved = Convert.ToUInt16(NativeMethods.NO_USE);
				dcb.wReserved1 = Convert.ToUInt16(NativeMethods.NO_USE);
				dcb.XoffChar = Convert.ToChar(NativeMethods.XOFFCHAR);
				dcb.XoffLim = Convert.ToUInt16(NativeMethods.OFF);
				dcb.XonLim = Convert.ToUInt16(NativeMethods.OFF);
				dcb.XonChar = Convert.ToChar(NativeMethods.XONCHAR);
				success = NativeMethods.SetCommState(handlePrinter, ref dcb);
				if (!success)
				{
					Console.Write("\n SetCommState Failed in InitSettings");
				}
				//Initalize time out for printer ops.
				success = NativeMethods.GetCommState(handlePrinter, ref dcb);
				NativeMethods.COMMTIMEOUTS COMMTIME = new NativeMethods.COMMTIMEOUTS();
				success = NativeMethods.GetCommTimeouts(handlePrinter, ref COMMTIME);
				if (!success)
				{
					Console.Write("\n GetCommTimeOut Failed in InitSettings");
				}
				
				COMMTIME.ReadIntervalTimeout = NativeMethods.NO_USE;
				// The read timeout comes from the TimeOut parameter, which is separate from the
				// TimeOut property that the overlapped waits use.
				COMMTIME.ReadTotalTimeoutConstant = TimeOut;
				COMMTIME.ReadTotalTimeoutMultiplier = NativeMethods.NO_USE;
				COMMTIME.WriteTotalTimeoutConstant = NativeMethods.NO_USE;
				COMMTIME.WriteTotalTimeoutMultiplier = NativeMethods.NO_USE;
				success = NativeMethods.SetCommTimeouts(handlePrinter, ref COMMTIME);
				if (!success)
				{
					Console.Write("\n SetCommTimeOut Failed in InitSettings");
				}
			}
			catch (System.Exception exc)
			{
				Console.Write("\n Problem in InitSettings " + exc.Message.ToString());
			}
            return 0;
		}
		/// <summary>
		/// Writes the string's characters to the port. In blocking mode one WriteFile is made and a
		/// false result returns SendPrinterDataFailed, while an exception there is only logged and
		/// 0 is returned. In overlapped mode the write is started, waited on for timeOut ms and
		/// then polled.
		/// </summary>
		public int SendDataToPrinter(string printerData)
		{
			lock (lockThis)
			{
				if (!printerOpened)
				{
					return - 1;
				}
				char[] writeData = printerData.ToCharArray(0, printerData.Length);
				int numWritten;
				if (!asyncFlag)
				{
					try
					{
						NativeMethods.OVERLAPPED ovrWrite = new NativeMethods.OVERLAPPED();
						bool bSuccess;

                        bSuccess = NativeMethods.WriteFile(handlePrinter, writeData, writeData.Length, out numWritten, ref ovrWrite);
						if (!bSuccess)
						{
							//unable to write to printer
							return ErrorCodes.SendPrinterDataFailed;
						}
					}
					catch (System.Exception excWrite)
					{
						Console.WriteLine("Exception Occurred while USBCOM SendDataToPrinter Asynchronous = false" + excWrite.Message.ToString());
					}
				}
				else
				{
					try
					{
						// Each attempt gets a fresh OVERLAPPED with a new auto-reset event, and
						// every exit path closes that event.
						for (int iter = 0; iter < retries; iter++)
						{
							NativeMethods.OVERLAPPED ovrWrite = new NativeMethods.OVERLAPPED();
							ovrWrite.hEvent = NativeMethods.CreateEvent(IntPtr.Zero, false, false, "");
							numWritten = 0;
							NativeMethods.WriteFile(handlePrinter, writeData, writeData.Length, out numWritten, ref ovrWrite);
							NativeMethods.WaitForSingleObject(ovrWrite.hEvent, Convert.ToInt64(timeOut));
							int outNum = 0;
							// With bWait false this only polls: a write still pending fails with
							// ERROR_IO_INCOMPLETE instead of blocking.
							bool bSuccess = NativeMethods.GetOverlappedResult(handlePrinter, ref ovrWrite, out outNum, false);
							if (!bSuccess)
							{
								int errorCode = System.Runtime.InteropServices.Marshal.GetLastWin32Error();
								uint retErrorCode = System.Convert.ToUInt32(errorCode);
								switch (retErrorCode)
								{
									// The transfer had not completed within TimeOut milliseconds,
									// so that same write is waited for rather than sent again.
									case (uint)NativeMethods.OverlappedReturnCodes.ERROR_IO_INCOMPLETE: 
										bSuccess = NativeMethods.GetOverlappedResult(handlePrinter, ref ovrWrite, out outNum, true);
										NativeMethods.CloseHandle(ovrWrite.hEvent);
										if (!bSuccess)
										{
											//unable to write to printer
											return ErrorCodes.SendPrinterDataFailed;
										}
										// Setting iter to retries ends the loop, so after the
										// blocking wait succeeds the data has been written once.
										iter = retries;
										continue;
									// End of file counts as done: the loop is left and 0 is
									// returned.
									case (uint)NativeMethods.OverlappedReturnCodes.ERROR_HANDLE_EOF: 
										NativeMethods.CloseHandle(ovrWrite.hEvent);
										iter = 3; //exit write cycle.
										continue;
									// Any other error ends the send at once, with the event closed
									// first.
									default: 
										NativeMethods.CloseHandle(ovrWrite.hEvent);
										//unable to write to printer
										return ErrorCodes.SendPrinterDataFailed;
								}
							}
							NativeMethods.CloseHandle(ovrWrite.hEvent);
							// A write that completed within the wait ends the loop after one pass.
							iter = retries;
						}
					}
					catch (System.Exception excWrite)
					{
						Console.WriteLine("Exception Occurred while USBCOM SendDataToPrinter Asynchronous = true" + excWrite.Message.ToString());
						//unable to write to printer
						return ErrorCodes.SendPrinterDataFailed;
					}
				}
                return 0;
            }
		}
		public int SendByteDataToPrinter(byte[] printData)
		{
			lock (lockThis)
			{
				if (!printerOpened)
				{
					return - 1;
				}
				char[] writeData = new char[printData.Length];
				int i;
				for (i = 0; i < printData.Length; i++)
				{
					writeData[i] = (char) printData[i];
				}
				int numWritten;
				if (!asyncFlag)
				{					
					try
					{
						NativeMethods.OVERLAPPED ovrWrite = new NativeMethods.OVERLAPPED();
						bool bSuccess;
						bSuccess = NativeMethods.WriteFile(handlePrinter, writeData, writeData.Length, out numWritten, ref ovrWrite);
						if (!bSuccess)
						{
							//unable to write to printer
							return ErrorCodes.SendPrinterDataFailed;
						}
					}
					catch (System.Exception exc)
					{
						Console.WriteLine(exc);
					}
				}
				else
				{
					try
					{
						// When a write is still pending after the wait, the next attempt issues a
						// new WriteFile of the whole array; after Retries such attempts the loop
						// ends and 0 is returned.
						for (int iter = 0; iter < retries; iter++)
						{
							NativeMethods.OVERLAPPED ovrWrite = new NativeMethods.OVERLAPPED();
							ovrWrite.hEvent = NativeMethods.CreateEvent(IntPtr.Zero, false, false, "");
							numWritten = 0;
							NativeMethods.WriteFile(handlePrinter, writeData, writeData.Length, out numWritten, ref ovrWrite);
							NativeMethods.WaitForSingleObject(ovrWrite.hEvent, Convert.ToInt64(timeOut));
							int outNum = 0;
							bool bSuccess = NativeMethods.GetOverlappedResult(handlePrinter, ref ovrWrite, out outNum, false);
							if (!bSuccess)
							{
								int errorCode = System.Runtime.InteropServices.Marshal.GetLastWin32Error();
								uint retErrorCode = System.Convert.ToUInt32(errorCode);
								switch (retErrorCode)
								{									
									case (uint)NativeMethods.OverlappedReturnCodes.ERROR_IO_INCOMPLETE: 
										//Write not successful. Continue write cycle for retries - specified number of times. 
										NativeMethods.CloseHandle(ovrWrite.hEvent);
										continue;
									case (uint)NativeMethods.OverlappedReturnCodes.ERROR_HANDLE_EOF: 
										NativeMethods.CloseHandle(ovrWrite.hEvent);
										iter = 3; //exit write cycle.
										continue;
									default: 
										NativeMethods.CloseHandle(ovrWrite.hEvent);
										//unable to write to printer
										return ErrorCodes.SendPrinterDataFailed;
								}
							}
							NativeMethods.CloseHandle(ovrWrite.hEvent);
							iter = retries;
						}
					}
					catch (System.Exception exc)
					{
						Console.WriteLine("Exception Occurred while USBCOM SendDataToPrinter Asynchronous = true" + exc.ToString());
						//unable to write to printer
						return ErrorCodes.SendPrinterDataFailed;
					}
				}
                return 0;
            }
		}
		/// <summary>
		/// Reads up to 1024 bytes and decodes them as ASCII into printerData. Both branches decode
		/// the whole buffer rather than numRead bytes, so a short read leaves '\0' characters after
		/// the data.
		/// </summary>
		public int RecvDataFromPrinter(ref string printerData)
		{
			lock (lockThis)
			{
				if (!printerOpened)
				{
					return - 1;
				}
				if (!asyncFlag)
				{
					try
					{
						int numToRead = 1024;
						int numRead;
						NativeMethods.OVERLAPPED ovrRead = new NativeMethods.OVERLAPPED();
						byte[] readData = new byte[numToRead];
						bool bSuccess;
						bSuccess = NativeMethods.ReadFile(handlePrinter, readData, numToRead, out numRead, ref ovrRead);
						if (!bSuccess)
						{
							//unable to read from printer
							return ErrorCodes.RecvPrintDataFailed;
						}
						printerData = System.Text.Encoding.ASCII.GetString(readData);
					}
					catch (System.Exception excRead)
					{
						Console.WriteLine("Exception Occurred while USBCOM RecvDataFromPrinter Asynchronous = false" + excRead.Message.ToString());
						//unable to read from printer
						return ErrorCodes.RecvPrintDataFailed;
					}
				}
				else
				{
					try
					{
						// A read still pending after the wait is waited for in full; if that wait
						// fails the next attempt starts a new read.
						for (int iter = 0; iter < retries; iter++)
						{
							int numToRead = 1024;
							byte[] readData = new byte[numToRead];
							NativeMethods.OVERLAPPED ovrRead = new NativeMethods.OVERLAPPED();
							ovrRead.hEvent = NativeMethods.CreateEvent(System.IntPtr.Zero, false, false, "");
							int numRead;
							NativeMethods.ReadFile(handlePrinter, readData, readData.Length, out numRead, ref ovrRead);
							NativeMethods.WaitForSingleObject(ovrRead.hEvent, Convert.ToInt64(timeOut));
							int outNum = 0;
							bool bSuccess = NativeMethods.GetOverlappedResult(handlePrinter, ref ovrRead, out outNum, false);
							if (!bSuccess)
							{
                                int errorCode = System.Runtime.InteropServices.Marshal.GetLastWin32Error();
								uint retErrorCode = System.Convert.ToUInt32(errorCode);
								switch (retErrorCode)
								{
									case (uint)NativeMethods.OverlappedReturnCodes.ERROR_IO_INCOMPLETE: 
										//Read still pending. Wait for this same read, which the port read timeout ends.
										if (NativeMethods.GetOverlappedResult(handlePrinter, ref ovrRead, out outNum, true))
										{
											printerData = System.Text.Encoding.ASCII.GetString(readData);
											iter = retries;
										}
										NativeMethods.CloseHandle(ovrRead.hEvent);
										continue;
									case (uint)NativeMethods.OverlappedReturnCodes.ERROR_HANDLE_EOF: 
										NativeMethods.CloseHandle(ovrRead.hEvent);
										iter = 3; //exit read cycle.
										continue;
								}
								// Other error codes also land here: the event is closed and
								// another attempt starts, and after Retries of them 0 is returned
								// with printerData unchanged.
								NativeMethods.CloseHandle(ovrRead.hEvent);
							}
							else
							{
								NativeMethods.CloseHandle(ovrRead.hEvent);
                                printerData = System.Text.Encoding.ASCII.GetString(readData);
								iter = retries;
							}
						}
					}
					catch (System.Exception excRead)
					{
						Console.WriteLine("Exception Occurred while USBCOM RecvDataFromPrinter Asynchronous = true" + excRead.Message.ToString());
						//unable to read from printer
						return ErrorCodes.RecvPrintDataFailed;
					}
				}
                return 0;
            }
		}
		/// <summary>
		/// Reads up to 1024 bytes into a new buffer and hands it to byteArray. The count read is
		/// not passed back, so bytes past the data are zero.
		/// </summary>
		public int RecvByteDataFromPrinter(ref byte[] byteArray)
		{
			lock (lockThis)
			{
				if (!printerOpened)
				{
					return - 1;
				}
				if (!asyncFlag)
				{
					try
					{
						int numToRead = 1024;
						NativeMethods.OVERLAPPED ovrRead = new NativeMethods.OVERLAPPED();
						byte[] readData = new byte[numToRead];
						int numRead;
						// The ReadFile result is not checked in this branch; byteArray always
						// receives the full 1024-byte buffer.
						NativeMethods.ReadFile(handlePrinter, readData, numToRead, out numRead, ref ovrRead);
						byteArray = readData;
					}
					catch (System.Exception exc)
					{
						Console.WriteLine("Exception Occurred while USBCOM RecvDataFromPrinter Asynchronous = false" + exc.ToString());
						//unable to read from printer
						return ErrorCodes.RecvPrintDataFailed;
					}
				}
				else
				{
					try
					{
						for (int iter = 0; iter < retries; iter++)
						{
							int numToRead = 1024;
							byte[] readData = new byte[numToRead];
							NativeMethods.OVERLAPPED ovrRead = new NativeMethods.OVERLAPPED();
							ovrRead.hEvent = NativeMethods.CreateEvent(IntPtr.Zero, false, false, "");
							int numRead;
							NativeMethods.ReadFile(handlePrinter, readData, readData.Length, out numRead, ref ovrRead);
							NativeMethods.WaitForSingleObject(ovrRead.hEvent, Convert.ToInt64(timeOut));
							int outNum = 0;
							bool bSuccess = NativeMethods.GetOverlappedResult(handlePrinter, ref ovrRead, out outNum, false);
							if (!bSuccess)
							{
								int errorCode = System.Runtime.InteropServices.Marshal.GetLastWin32Error();
								uint retErrorCode = System.Convert.ToUInt32(errorCode);
								switch (retErrorCode)
								{
									// Here a pending read is not waited for, unlike
									// RecvDataFromPrinter; its event is closed and a new read is
									// issued.
									case (uint)NativeMethods.OverlappedReturnCodes.ERROR_IO_INCOMPLETE: 
										//Read not successful. Continue read cycle for RETRIES - specified number of times.
										NativeMethods.CloseHandle(ovrRead.hEvent);
										continue;
									case (uint)NativeMethods.OverlappedReturnCodes.ERROR_HANDLE_EOF: 
										NativeMethods.CloseHandle(ovrRead.hEvent);
										iter = 3; //exit read cycle.
										continue;
								}
								// Other error codes close the event and move on to the next
								// attempt; if none succeeds, byteArray keeps its old value and 0
								// is returned.
								NativeMethods.CloseHandle(ovrRead.hEvent);
							}
							else
							{
								NativeMethods.CloseHandle(ovrRead.hEvent);
								byteArray = readData;
								iter = retries;
							}
						}
					}
					catch (System.Exception exc)
					{
						Console.WriteLine("Exception Occurred while USBCOM RecvDataFromPrinter Asynchronous = true" + exc.ToString());
						//unable to read from printer
						return ErrorCodes.RecvPrintDataFailed;
					}
				}
                return 0;
            }
		}
		/// <summary>
		/// Closes the port handle without taking lockThis. printerOpened is cleared even if
		/// CloseHandle threw, so OpenPrinter can be called again.
		/// </summary>
		public int ClosePrinter()
		{
			if (!printerOpened)
			{
				return ErrorCodes.PrinterNotOpened;
			}
			try
			{
				NativeMethods.CloseHandle(handlePrinter);
			}
			catch (System.Exception exc)
			{
				Console.Write("\n Error in Closing the printer " + exc.Message.ToString());
			}
			printerOpened = false;
            return 0;
		}
	}
}
