/*
 * Opens a numbered COM port through a temporary DOS device alias and exchanges printer data over
 * it, either with blocking calls or with overlapped I/O. OpenPrinter takes the port number from
 * the device path, opens a handle through the alias and records the chosen mode in asyncFlag;
 * InitSettings then configures line settings and a read timeout on that handle. The send and
 * receive methods share the handle, the open flag, Retries and TimeOut and serialize on one lock
 * object; open, settings and close take no lock. ClosePrinter releases the handle so the object
 * can be opened again.
 */
using System;

namespace PosPrinterSO
{
	public class SerialPortComm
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
		/// Caps the overlapped attempts in SendByteDataToPrinter and both receive methods;
		/// SendDataToPrinter uses a fixed three attempts instead.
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
		/// default 256.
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
		private bool asyncFlag;
		/// <summary>
		/// Set only after CreateFile returns a valid handle and cleared by ClosePrinter; every
		/// method checks it first.
		/// </summary>
		private bool printerOpened;
		private IntPtr handlePrinter = IntPtr.Zero;
		/// <summary>
		/// Keeps the four send and receive methods from interleaving calls on the shared handle.
		/// </summary>
		private object lockThis = new object();
		private int retries = 3;
		private int timeOut = 256;
		
		public SerialPortComm()
		{
			//Constructor
		}
		/// <summary>
		/// Opens the port through an alias that exists only around the CreateFile call; the handle
		/// is then used without it. Returns 0 on success, PrinterAlreadyOpened if already open, and
		/// -1 on a parse error, exception or invalid handle.
		/// </summary>
		public int OpenPrinter(string devicePath, bool asYnchronous)
		{
			if (printerOpened)
				return ErrorCodes.PrinterAlreadyOpened;
			try
			{
				//we need handle for serial port using CreateFile API
				string portNo = System.String.Empty;
				int i; // iterator
				// The scan keeps what follows the last "COM", so "COM12" gives "12"; a path
				// without "COM" leaves portNo empty, Convert.ToInt32 throws and the catch returns
				// -1.
				for (i = 0; i < devicePath.Length; i++)
				{
					// the char for serial port device path is COM.
					if (devicePath[i] == 'C' && devicePath[i + 1] == 'O' && devicePath[i + 2] == 'M')
					{
						portNo = devicePath.Substring(i + 3);
					}
				}
				// convert to int.
				int portNumber = Convert.ToInt32(portNo);
				//decrement by 1 because of the difference in naming of device.
                portNumber--; 
				// these are full names.
				string deviceName = "\\Device\\Serial" + portNumber.ToString();
				// The kernel device index is one less than the COM number, so "COM3" maps to
				// \Device\Serial2 under the alias RALREVEXSerial2.
				string dosDeviceName = "RALREVEXSerial" + portNumber.ToString();
				//define the device as DOS device.
				bool bSuccess = false;
                // A failed define is only logged; opening the missing alias then fails and the
                // handle check below returns -1.
                bSuccess = NativeMethods.DefineDosDevice((uint)NativeMethods.DDD.RAW_TARGET_PATH, dosDeviceName, deviceName);
				if (!bSuccess)
				{
					Console.Write("\n Define dos device DDD_RAW_TARGET_PATH Failed");
				}
				//open the device as file handle .
				if (!asYnchronous)
				{
					// The mode stored here picks the branch every later send and receive takes;
					// FILE_FLAG_OVERLAPPED in the other branch lets ReadFile and WriteFile return
					// before the transfer ends.
					this.asyncFlag = false;
                    this.handlePrinter = NativeMethods.CreateFile("\\\\.\\" + dosDeviceName, (uint)NativeMethods.DesiredAccess.GENERIC_READ | (uint)NativeMethods.DesiredAccess.GENERIC_WRITE, (uint)NativeMethods.ShareMode.FILE_SHARE_WRITE | (uint)NativeMethods.ShareMode.FILE_SHARE_READ, IntPtr.Zero, (uint)NativeMethods.CreationDisposition.OPEN_EXISTING, 0, IntPtr.Zero);
				}
				else
				{
					this.asyncFlag = true;
					this.handlePrinter = NativeMethods.CreateFile("\\\\.\\" + dosDeviceName, (uint)NativeMethods.DesiredAccess.GENERIC_READ | (uint)NativeMethods.DesiredAccess.GENERIC_WRITE, (uint)NativeMethods.ShareMode.FILE_SHARE_WRITE | (uint)NativeMethods.ShareMode.FILE_SHARE_READ, IntPtr.Zero, (uint)NativeMethods.CreationDisposition.OPEN_EXISTING, (uint)NativeMethods.FileAttributes.FILE_FLAG_OVERLAPPED, IntPtr.Zero);
				}
				//delete the DOS device not more needed .
                bSuccess = NativeMethods.DefineDosDevice((uint)NativeMethods.DDD.REMOVE_DEFINITION, dosDeviceName, deviceName);
				// A failed removal is only logged and does not change the result.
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
			if (this.handlePrinter.ToInt32() == NativeMethods.INVALID_HANDLE_VALUE)
			{
				// printerOpened stays false on an invalid handle, so OpenPrinter can be tried
				// again.
				return - 1;
			}
			this.printerOpened = true;
			return 0;
		}
		/// <summary>
		/// Reads the current DCB, overwrites its fields with the passed line settings and fixed
		/// values, writes it back, then sets the timeouts. A closed port or zero handle returns -1
		/// and an exception returns InitSettingsFailed, but failed Get and Set calls are only
		/// logged and still give 0.
		/// </summary>
		public int InitSettings(uint baudRate, byte byteSize, byte parity, byte stopBits, uint timeOut, uint fDtrValue)
		{
			try
			{
				if (!this.printerOpened)
				{
					return - 1;
				}
				bool success = false;
				if (this.handlePrinter == IntPtr.Zero)
				{
					return - 1;
				}
				NativeMethods.DCB dcb = new NativeMethods.DCB();
				success = NativeMethods.GetCommState(handlePrinter, ref dcb);
				if (!success)
				{
					Console.Write("\n GetCommState failed in InitSettigs.,");
				}
				//Initalize printer settings.
				dcb.BaudRate = baudRate;
				dcb.ByteSize = byteSize;
				dcb.DCBlength = 28;
				dcb.EofChar = System.Convert.ToChar(NativeMethods.OFF);
				dcb.ErrorChar = System.Convert.ToChar(NativeMethods.OFF);
				dcb.EvtChar = System.Convert.ToChar(NativeMethods.OFF);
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
				dcb.fTXContinueOnXoff = (uint)NativeMethods.TXCONT.OFF;
				dcb.Parity = parity;
				dcb.StopBits = stopBits;
				dcb.wReserved = System.Convert.ToUInt16(NativeMethods.NO_USE);
				dcb.wReserved1 = System.Convert.ToUInt16(NativeMethods.NO_USE);
				dcb.XoffChar = System.Convert.ToChar(NativeMethods.XOFFCHAR);
				dcb.XoffLim = System.Convert.ToUInt16(NativeMethods.OFF);
				dcb.XonLim = System.Convert.ToUInt16(NativeMethods.OFF);
				dcb.XonChar = System.Convert.ToChar(NativeMethods.XONCHAR);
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
				// Here timeOut is the parameter, which hides the field of the same name; the field
				// used by the overlapped waits stays as it was.
				COMMTIME.ReadTotalTimeoutConstant = timeOut;
				COMMTIME.ReadTotalTimeoutMultiplier = NativeMethods.NO_USE;
				COMMTIME.WriteTotalTimeoutConstant = NativeMethods.NO_USE;
				COMMTIME.WriteTotalTimeoutMultiplier = NativeMethods.NO_USE;

				success = NativeMethods.SetCommTimeouts(handlePrinter, ref COMMTIME);
				if (!success)
				{
					Console.Write("\n SetCommTimeOut Failed in InitSettings");
				}
			}
			catch (System.Exception e)
			{
				Console.Write("\n Problem in InitSettings " + e.Message.ToString());
                return ErrorCodes.InitSettingsFailed;
			}
            return 0;
		}
		/// <summary>
		/// Writes the string's characters to the port. In blocking mode a false WriteFile returns
		/// SendPrinterDataFailed, while an exception is only logged and 0 is returned. In
		/// overlapped mode each attempt starts the write, waits timeOut ms and polls the result.
		/// </summary>
		public int SendDataToPrinter(string printerData)
		{
			lock (lockThis)
			{
				if (!this.printerOpened)
				{
					return - 1;
				}
				char[] writeData = printerData.ToCharArray(0, printerData.Length);
				int numWritten;
				if (!this.asyncFlag)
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
						// Three attempts, independent of Retries; after three writes cancelled
						// without finishing, the loop ends and 0 is still returned.
						for (int iter = 0; iter < 3; iter++)
						{
							NativeMethods.OVERLAPPED ovrWrite = new NativeMethods.OVERLAPPED();
                            ovrWrite.hEvent = NativeMethods.CreateEvent(System.IntPtr.Zero, false, false, "");
							numWritten = 0;
                            NativeMethods.WriteFile(handlePrinter, writeData, writeData.Length, out numWritten, ref ovrWrite);
                            NativeMethods.WaitForSingleObject(ovrWrite.hEvent, System.Convert.ToInt64(timeOut));
							int outNum = 0;
                            // With bWait false this only polls: a pending write fails with
                            // ERROR_IO_INCOMPLETE instead of blocking.
                            bool bSuccess = NativeMethods.GetOverlappedResult(handlePrinter, ref ovrWrite, out outNum, false);
							if (!bSuccess)
							{
								int errorCode = System.Runtime.InteropServices.Marshal.GetLastWin32Error();
								uint retErrorCode = System.Convert.ToUInt32(errorCode);
								switch (retErrorCode)
								{
									// The transfer had not completed within the wait, so it is
									// cancelled and, unless it finished meanwhile, the same data is
									// sent again on the next attempt.
									case (uint)NativeMethods.OverlappedReturnCodes.ERROR_IO_INCOMPLETE: 
										//Write not successful. Continue write cycle for retries - specified number of times. 
										NativeMethods.CancelIo(handlePrinter);
										// After CancelIo this wait returns at once: true if the
										// write had finished before the cancel, false if it was
										// cancelled.
										bSuccess = NativeMethods.GetOverlappedResult(handlePrinter, ref ovrWrite, out outNum, true);
										NativeMethods.CloseHandle(ovrWrite.hEvent);
										if (bSuccess)
										{
											iter = 3; //exit write cycle.
										}
										continue;
									case (uint)NativeMethods.OverlappedReturnCodes.ERROR_HANDLE_EOF: 
										NativeMethods.CloseHandle(ovrWrite.hEvent);
										iter = 3; //exit write cycle.
										continue;
									// Any other error ends the send with SendPrinterDataFailed
									// after closing the event.
									default: 
										NativeMethods.CloseHandle(ovrWrite.hEvent);
										//unable to write to printer
										return ErrorCodes.SendPrinterDataFailed;
								}
							}
							NativeMethods.CloseHandle(ovrWrite.hEvent);
							// A write that completed within the wait leaves the loop at once.
							break;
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
				if (!this.asyncFlag)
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
						// Each attempt gets a fresh OVERLAPPED and auto-reset event; after Retries
						// pending attempts the loop ends and 0 is returned.
						for (int iter = 0; iter < retries; iter++)
						{
							NativeMethods.OVERLAPPED ovrWrite = new NativeMethods.OVERLAPPED();
							ovrWrite.hEvent = NativeMethods.CreateEvent(IntPtr.Zero, false, false, "");
							numWritten = 0;
							NativeMethods.WriteFile(handlePrinter, writeData, writeData.Length, out numWritten, ref ovrWrite);
							NativeMethods.WaitForSingleObject(ovrWrite.hEvent, System.Convert.ToInt64(timeOut));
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
							// Setting iter to retries ends the loop once a write completed within
							// the wait.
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
		/// Reads at most 1024 bytes, decoded as ASCII, so bytes above 0x7F become '?'. In overlapped
		/// mode the whole buffer is decoded, so unfilled bytes become NUL characters.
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
						// Only the numRead bytes received are decoded, so a read that times out
						// with nothing yields an empty string.
						printerData = System.Text.Encoding.ASCII.GetString(readData, 0, numRead);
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
						// Each attempt issues a new read into a new buffer; a read still pending
						// after the wait is abandoned and another one started.
						for (int iter = 0; iter < retries; iter++)
						{
							int numToRead = 1024;
							byte[] readData = new byte[numToRead];
							NativeMethods.OVERLAPPED ovrRead = new NativeMethods.OVERLAPPED();
							ovrRead.hEvent = NativeMethods.CreateEvent(System.IntPtr.Zero, false, false, "");
							int numRead;
                            NativeMethods.ReadFile(handlePrinter, readData, readData.Length, out numRead, ref ovrRead);
                            NativeMethods.WaitForSingleObject(ovrRead.hEvent, System.Convert.ToInt64(timeOut));
							int outNum = 0;
							bool bSuccess = NativeMethods.GetOverlappedResult(handlePrinter, ref ovrRead, out outNum, false);
							if (!bSuccess)
							{
								int errorCode = System.Runtime.InteropServices.Marshal.GetLastWin32Error();
								uint retErrorCode = System.Convert.ToUInt32(errorCode);
								// Error codes other than the two handled ones end the read with
								// -4, and printerData keeps its old value.
								switch (retErrorCode)
								{
									case (uint)NativeMethods.OverlappedReturnCodes.ERROR_IO_INCOMPLETE: 
										//Read not successful. Continue read cycle for RETRIES - specified number of times.
										NativeMethods.CloseHandle(ovrRead.hEvent);
										continue;
									case (uint)NativeMethods.OverlappedReturnCodes.ERROR_HANDLE_EOF: 
										NativeMethods.CloseHandle(ovrRead.hEvent);
										// End of file ends the loop with 0, leaving printerData as
										// it was.
										iter = 3; //exit read cycle.
										continue;
									default:
										NativeMethods.CloseHandle(ovrRead.hEvent);
										//unable to read from printer
										return ErrorCodes.RecvPrintDataFailed;
								}
							}
							else
							{
								NativeMethods.CloseHandle(ovrRead.hEvent);
                                printerData = System.Text.Encoding.ASCII.GetString(readData);
								// Setting iter to retries ends the loop after the first completed
								// read.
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
		/// Hands back the full 1024-byte buffer whatever count was read, so callers cannot tell
		/// data from trailing zeros. A failed blocking ReadFile returns -4.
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
						// Unlike the overlapped branch, a false result here ends the call with
						// RecvPrintDataFailed and byteArray unchanged.
						bool bSuccess = NativeMethods.ReadFile(handlePrinter, readData, numToRead, out numRead, ref ovrRead);
						if (!bSuccess)
						{
							//unable to read from printer
							return ErrorCodes.RecvPrintDataFailed;
						}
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
									// A pending read is abandoned and a new one issued on the next
									// attempt, up to Retries attempts.
									case (uint)NativeMethods.OverlappedReturnCodes.ERROR_IO_INCOMPLETE: 
										//Read not successful. Continue read cycle for RETRIES - specified number of times.
										NativeMethods.CloseHandle(ovrRead.hEvent);
										continue;
									case (uint)NativeMethods.OverlappedReturnCodes.ERROR_HANDLE_EOF: 
										NativeMethods.CloseHandle(ovrRead.hEvent);
										iter = 3; //exit read cycle.
										continue;
								}
								// Error codes other than the two handled ones also reach here: the
								// event is closed and another attempt starts. If every attempt
								// fails, byteArray keeps its old value and 0 is returned.
								NativeMethods.CloseHandle(ovrRead.hEvent);
							}
							else
							{
								NativeMethods.CloseHandle(ovrRead.hEvent);
								byteArray = readData;
								// Setting iter to retries ends the loop after the first completed
								// read.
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
		/// Closes the port handle without taking lockThis. Returns -1 if not open; if CloseHandle
		/// throws, PrinterNotClosed is returned and printerOpened stays true, so a later call tries
		/// again.
		/// </summary>
		public int ClosePrinter()
		{
			if (!printerOpened)
			{
				return -1;
			}
			try
			{
				NativeMethods.CloseHandle(handlePrinter);
			}
			catch (System.Exception exc)
			{
				Console.Write("\n Error in Closing the printer " + exc.Message.ToString());
                return ErrorCodes.PrinterNotClosed;
            }
			printerOpened = false;
            return 0;
		}
	}
}
