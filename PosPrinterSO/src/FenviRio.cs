      /*
       * Turns POS for .NET printer calls into text commands for a page-based label printer and
       * passes each finished block to PrintData. PrintNormal, PrintImmediate, PrintBarCode and
       * PrintBitmap use helper methods to format their input into command lines. When isContinuous
       * is true, each call sends its own block at once: a FormHeaderCommand header, the lines,
       * then PRINT. When it is false, the lines collect in formattedData until CutPaper or
       * MarkFeed wraps them with FORM and PRINT. Position, font and rotation fields are shared by
       * every call. When PMEnabled is true, print calls return without sending. Unsupported
       * features throw ErrorCode.Illegal.
       */
      using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using Microsoft.Win32;
using Microsoft.PointOfService;
using Microsoft.PointOfService.BaseServiceObjects;
using DeviceSO = Microsoft.PointOfService.BaseServiceObjects;

using System.ComponentModel;
using System.Data.Common;

using System.Xml.Serialization;
using System.Threading;
using System.Collections;
using System.Net.Sockets;
using System.Text;


namespace PosPrinterSO
{
	/// <summary>
	/// Generic Receipt printer demo
	/// </summary>
	[ServiceObject(DeviceType.PosPrinter, "CPCLSO", "Zebra CPCL Service Object", 1, 11)]
	[HardwareIdAttribute("USB\\Vid_0a5f&Pid_0000", "USB\\Vid_0a5f&Pid_FFFF")]
	
	public partial class FenviRio:PosPrinterBase
	{
	
		#region private global variables

		private string remoteServerName = "10.1.6.122";		
		private string printerLogicalName = "RW220";
		private string remotePortNo = "9999";
		private bool printManagerEnabled = false;
		private bool remotingConnected = false;	
		private bool prnMgrObj = false;
		private global::FenviRio.WebReference.RemotingServerService objRemotingServerService;
		private bool prevIsBold = false;
		private bool isBold = false;
		private bool yPOSIncreased = true;
		/// <summary>
		/// Chooses the send path: true sends each print call as its own page at once, and false
		/// queues lines in formattedData until CutPaper or MarkFeed.
		/// </summary>
		private bool isContinuous = true;
		private bool flagChk = false;
		private bool flagNonContCheck = false;

		private byte parity = 0;
		private byte dataBits = 8;
		private byte stopBits = 1;
		private char ctrlCharColSeparator = Convert.ToChar(0x0b);
		private char ctrlCharRowSeparator = Convert.ToChar(0x0c);
		private char ctrlCharBmpIdentifier = Convert.ToChar(0x0e);
		private char ctrlCharBmpEndIdentifier = Convert.ToChar(0x0f);
		 
		private char[] space = new char[]{' '};
		private char[] newLine = new char[]{Convert.ToChar(0x0A)};

		private int prnStatus = 0; 
		private int statusQueryCount = 0;

		private uint baudRate = 19200;
		private uint flowControl = 1;
		private uint timeout = 1000;

		private int pgXPos = 0; 
		private int pgYPos = 0; 
		private int pgWidth = 0; 
		private int pgHeight = 0; 
		private int pgHorPos = 0; 
		private int pgVerPos = 0;
		/// <summary>
		/// PrintNormal clears this. A non-continuous PrintImmediate sets it to the y position it
		/// reached.
		/// </summary>
		private int yPosImmediate = 0;
		private int fontSize = 0;
		private int dueTimeInterval = 1000;
		private int periodInterval = 60;	
		private int bitmapHeightIncrement = 8;
		private int bitmapWidthIncrement = 5;
		private int barcodeWidthIncrment = 2;
		private int barcodeHeightIncrment = 8;
		/// <summary>
		/// PrintNormal and PrintImmediate use pageWidth to place the starting x for Rotate180 and
		/// Right90. With the defaults, 300 - 10 gives 290.
		/// </summary>
		private int pageWidth = 300;
		private int pageHeight = 300;
		private int xPos = 10;
		private int yPos = 10;
		private int xPosDefault = 10;
		private int yPosDefault = 20;
		private int fontHeight = 24;
		private int nonContMediaGap = 20;//DEFAUL VALUE IS 20 
		private int fontWidth = 12;
		private int lineHeight = 24;
		private int charTotalWidth = 12;
		private int currentJustify = 1;
		private int portno = 9100;
		private int thinknessFactor = 1;
		private int bmpNumberIncr = 1;
		private int barcodeActualWidth = 1;
		private int barcodeActualHeight = 1;
		private int defaultFontHeight = 24;
		/// <summary>
		/// labelLength is the full label height, and labelLengthChk is the room left on the current
		/// label. PrintImmediate subtracts the y it used, and CutPaper and MarkFeed set it back to
		/// labelLength.
		/// </summary>
		private int labelLength = 500;
		private int labelLengthChk = 500;
		private int curFontHeight = 24; 
		private int curLineHeight = 24;
		private int curHeightRatio = 1;
		private int currentXPos = 10;
		private int currentFontIndex = 1;		
		private int curHorzScale = 1;
		private int curVertScale = 1;
		private int prevHorzScale = 1;
		private int prevVertScale = 1;
		private int charGapWidth = 0;
		private int underLineThickness = 0;
		private int recLinesToPaperCut = 0;
		private int leftXPosStart = 0;
		private int leftXPosEnd = 0;
		private int centerXPosStart = 0; 
		private int centerXPosEnd = 0;
		private int rightXPosStart = 0; 
		private int valueN = 0;

		private string currFontFace = "7";
		private string prevFontFace = "7";
		private string defaultfontNumber = "7";
		private string barcodeNarrowWidth = "2";
		private string portName = "COM1";
		private string speed = "3";
		private string darkness = "0";
		private string units = "Dots";
		private string logFile = "FendaVel_Audit.txt";
		private string auditLogFileName = "FendaVel_Audit.txt";
		private string statusLogFileName = "FendaVel_Status_Audit.txt";
		private string trackingMode = "CONTINUOUS";
		private string fontNumber = "7";
		private string hasCutter = "NO";
		/// <summary>
		/// When this is YES and operationmode is TEAR OFF, CutPaper and MarkFeed add BEEP 16 to the
		/// page they send.
		/// </summary>
		private string notifyTearOff = "NO";
		private string statusByte = string.Empty;
		private string hostName = string.Empty;
		private string interfaceType = string.Empty;
		private string serviceObjectName = string.Empty;
		private string deviceName = string.Empty;
		private string opearationMode = string.Empty;		
		private string EscSymbol = string.Empty;
		/// <summary>
		/// Holds "Rotate180", "Left90", "Right90" or empty. PrintNormal and PrintImmediate set it,
		/// and PrintBitmap refuses to run while it is non-empty.
		/// </summary>
		private string rotationMode = string.Empty;	
		private string dpi = string.Empty;
		private string logSwitch = "OFF";
		/// <summary>
		/// Twenty slots indexed by bitmap number minus one. SetBitmap empties a slot when it is
		/// given an empty file name.
		/// </summary>
		private string[] yBitmap = new string[20];
		private string pathLogging = @"SOFTWARE\POSfor.Net\Logging";
		private string pathCtrlAsmbly = @"SOFTWARE\POSfor.Net\ControlAssemblies";
		private string MyHealthText = string.Empty;

		/// <summary>
		/// Command lines waiting to be printed. In non-continuous mode they build up across calls
		/// until CutPaper or MarkFeed sends and empties them.
		/// </summary>
		private StringBuilder formattedData = new StringBuilder();//Non cont
		/// <summary>
		/// The page being assembled for sending, made of a header plus the queued lines. CutPaper
		/// and MarkFeed rebuild it and then empty it.
		/// </summary>
		private StringBuilder formedData = new StringBuilder();
		private StringBuilder leftText = new StringBuilder();
		private StringBuilder centerText = new StringBuilder(); 
		private StringBuilder rightText = new StringBuilder();

		/// <summary>
		/// SetBitmap fills one entry per bitmap number with the uppercased graphic string, the
		/// image size in pixels and the alignment.
		/// </summary>
		private BitmapInfo[] objBitmapInfo = new BitmapInfo[20];

		private Hashtable hsFont = new Hashtable();
		private Hashtable hsBitmap = new Hashtable();

		//Object Declaration

		private ILegacyControlObject objIlegacy;
		private FontTypeFace objFontTypeFace;
		private Mutex objMutex; 
		private TimerCallback objTimerCallback = null;
		/// <summary>
		/// Dispose releases the timer only when objTimerCallback is set.
		/// </summary>
		private Timer objTimer;
		private USBPortComm objUsbPortComm = null; //object for USB port
		private SerialPortComm objSerialPortComm = null; //object for Serial port
		private BlueToothComm objBlueToothComm = null; //object for Bluetooth
		private EthernetComm objEthernetComm = null; //object for Ethernet
		private ParallelPortComm objParallelInterface = null;
		private ChkHealth objChkHealth = new ChkHealth();				
		#endregion

		public override event DirectIOEventHandler DirectIOEvent;

		#region Constructor & Destructor

		/// <summary>
		/// Constructor
		/// </summary>
		public FenviRio():base()
		{
			// Each optional configuration value overrides its field default, and an absent value
			// keeps the default. labellength and pagewidth go through Convert.ToInt32, so a
			// non-numeric value makes the constructor throw FormatException.
			try
			{
				// Both the receipt and journal stations are reported as present.
				Properties.CapRecPresent = true;
				Properties.CapJrnPresent = true;

				if (GetConfigurationProperty("ModelName") != null)
				{
					deviceName = GetConfigurationProperty("ModelName");
				}
				if (GetConfigurationProperty("trackingmode") != null)
				{
					// Text settings are uppercased here, so later checks of operationmode against
					// "TEAR OFF" and NotifyTearOff against "YES" do not depend on the configured
					// case.
					trackingMode = GetConfigurationProperty("trackingmode").ToUpper();
				}
				if (GetConfigurationProperty("labellength") != null)
				{
					pageHeight = Convert.ToInt32(GetConfigurationProperty("labellength"));
				}
				if (GetConfigurationProperty("isCutterEquipped") != null)
				{
					hasCutter = GetConfigurationProperty("isCutterEquipped").ToUpper();
				}
				if (GetConfigurationProperty("pagewidth") != null)
				{
					pageWidth = Convert.ToInt32(GetConfigurationProperty("pagewidth"));
				}
				if (GetConfigurationProperty("operationmode") != null)
				{
					opearationMode = GetConfigurationProperty("operationmode").ToUpper();
				}
				if (GetConfigurationProperty("NotifyTearOff") != null)
				{
					notifyTearOff = GetConfigurationProperty("NotifyTearOff").ToUpper();
				}
				// The name the device was registered under is saved in serviceObjectName before
				// DeviceName is replaced by the configured model name.
				serviceObjectName = Properties.DeviceName;
				Properties.DeviceName = deviceName;
				
				
				// Peripheral device information
				Properties.DeviceDescription = "Zebra CPCL Printer";
			
				//Intialize StringBuilder object
				formattedData = new StringBuilder();
				formedData = new StringBuilder();
				// EscSymbol is ESC followed by '|'. ValidateDataImpl turns this two-character
				// prefix into a single ESC before it splits the data.
				EscSymbol = Convert.ToChar(0x1B).ToString();
				EscSymbol = EscSymbol + Convert.ToChar(0x7C).ToString();

				objMutex = new Mutex();
			}
			catch (Exception constructorException)
			{
				throw constructorException;
			}
		}

		/// <summary>
		///  Destructor
		/// </summary>
		~FenviRio()
		{
			// The finalizer passes false, so only the cleanup in Dispose that runs regardless of
			// the flag takes place.
			Dispose(false);
		}
		#endregion

		#region Dispose pattern
 
		protected override void Dispose(bool disposing)
		{
			try
			{
				try
				{
					// The callback field is cleared first, and the timer is disposed only if a
					// callback was created for it.
					if (objTimerCallback != null)
					{
						objTimerCallback = null;
						objTimer.Dispose();
					}
					// The communication objects are released before the mutex and the health
					// checker are closed.
					DisposeCommunicationObject();
					if (objMutex != null)
					{
						objMutex.Close();
					}
					if (objChkHealth != null)
					{
						objChkHealth.Dispose();
					}
					// After disposal the bitmap and font tables are null, so any later use of them
					// meets null.
					if (objBitmapInfo != null)
					{
						objBitmapInfo = null;
					}
					if (hsBitmap != null)
					{
						hsBitmap = null;
					}
					if (hsFont != null)
					{
						hsFont = null;
					}

				}
				catch (Exception e)
				{
					throw e;
				}
			}
			finally
			{
				// Be sure to call the base class's Dispose(bool) 
				// method
				base.Dispose(disposing);
			}
		}
		#endregion

		#region PosPrinter Interface

		#region PosPrinterBase Overrides
		
		/// <summary>
		///  PrintNormal method overide
		/// </summary>
		/// <param name="station">PrinterStation 							
		/// Receipt 
		/// Journal</param>
		/// <param name="printerState">Printer State provided by POS.NET</param>
		/// <param name="data">Data to Print</param>
		/// <returns>PrintResults</returns>
		/// <example>
		/// Service Object is called from the POS Application by specifying,
		///     Method name
		///     station and 
		///     Data to Print
		/// Service Object is called from the POS Application by executing service object method.
		/// <code> 
		///      	PrinterStation station = (PrinterStation)Convert.ToInt32("2");
		///			string data = "Hello,World";
		///			posPrinter.PrintNormal(station, data);
		/// </code>
		///  Service Object calls the required hardware printer methods to carry out the further actions.		
		/// </example>
		protected override PrintResults PrintNormalImpl(PrinterStation station, PrinterState printerState, string data)
		{
			// This path fills in no line or character counts, unlike PrintImmediate.
			PrintResults commonPrintResults = new PrintResults();
			
			try
			{			
				// Printing requires PowerState.Online. PrintImmediate, PrintBarCode and
				// PrintBitmap make the same check, while CutPaper and MarkFeed do not.
				if (this.PowerState != PowerState.Online)
				{
					throw new PosControlException("Printer not connected", ErrorCode.Illegal);
				}
			
				// Clearing yPosImmediate tells the non-continuous path of PrintImmediate that no
				// immediate print has happened since this call.
				yPosImmediate = 0;
				rotationMode = string.Empty;
				// Rotation applies only to the receipt station. The flags are tested in the order
				// Rotate180, Left90, Right90, so the first match wins when several bits are set,
				// and otherwise rotationMode stays empty.
				if (station == PrinterStation.Receipt && (printerState.RecRotationMode & RotationMode.Rotate180) == RotationMode.Rotate180)
				{
					rotationMode = "Rotate180";
				}
				else if (station == PrinterStation.Receipt && (printerState.RecRotationMode & RotationMode.Left90) == RotationMode.Left90)
				{
					rotationMode = "Left90";
				}
				else if (station == PrinterStation.Receipt && (printerState.RecRotationMode & RotationMode.Right90) == RotationMode.Right90)
				{
					rotationMode = "Right90";				
				}

				// The escape sequences are checked on the raw data before any formatting or
				// sending.
				CheckEscapeSequence(station, data);

				// With PMEnabled set, the method returns empty results whether or not
				// ConnectRemoteServer succeeds, and nothing reaches PrintData.
				if (PMEnabled)
				{
					if (ConnectRemoteServer())
					{
						string g = "NOR";
						g = g + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString() + DateTime.Now.Millisecond.ToString();
					}
					return commonPrintResults;
					
				}

				StringBuilder methodAuditFormedTempFormat = new StringBuilder();
				// Non-continuous mode only adds to formattedData. After the text it resets the
				// style and appends SETBOLD 0 and a SETMAG line, so the next queued text starts
				// plain. Nothing is sent until CutPaper or MarkFeed.
				if (!isContinuous) //NON CONTINUOUS FORMATTING
				{
					PrintWithNonContinuousMode(data, "LINE");
					ResetToDefaultNonCont();
					formattedData.Append("SETBOLD 0 " + "\r\n");
					if (currentFontIndex == 1)
					{
						formattedData.Append("SETMAG 2 2 " + "\r\n"); 
					}
					else
					{
						formattedData.Append("SETMAG 1 1 " + "\r\n"); 
					}
					return commonPrintResults;
				}

				// Only continuous mode reaches this choice of start position. With pageWidth 300
				// and xPosDefault 10, Rotate180 and Right90 start x at 290. Left90 starts x at 10
				// and sets yPos to 500 - 10 = 490 with the default labelLength.
				switch (rotationMode.ToString())
				{
					case "Rotate180":
						currentXPos = pageWidth - xPosDefault;
						yPos = yPosDefault;
						break;
					case "Left90":
						 currentXPos = xPosDefault;
						 yPos = labelLength - xPosDefault;
						break;
					case "Right90":
						currentXPos = pageWidth - xPosDefault;
						break;
					default :
						currentXPos = xPosDefault;
						break;
				}

				formattedData = new StringBuilder();
				if (isContinuous)
				{
					// The lines returned by PrintWithNormalMode are placed after the header built
					// by FormHeaderCommand.
					formedData = PrintWithNormalMode(data, "LINE");
					methodAuditFormedTempFormat = FormHeaderCommand();
					methodAuditFormedTempFormat.Append(formedData.ToString());
				}

				// Before PRINT the magnification is set back to 2 2 for currentFontIndex 1 and to
				// 1 1 for any other font.
				if (currentFontIndex == 1)
				{
					methodAuditFormedTempFormat.Append("SETMAG 2 2 " + "\r\n");
				}
				else
				{
					methodAuditFormedTempFormat.Append("SETMAG 1 1 " + "\r\n");
				}
				methodAuditFormedTempFormat.Append("PRINT");
				methodAuditFormedTempFormat.Append("\r\n");

				// The page is the header, the formatted lines, the magnification reset and a
				// closing PRINT, sent as one block. The lines are then dropped from
				// formattedData, so that a later CutPaper or MarkFeed does not print them again.
				PrintData(methodAuditFormedTempFormat.ToString());	
				ResetToDefault();
				formattedData = new StringBuilder();
			}
			catch (Exception writeFileException)
			{
				throw writeFileException;
			}
			return commonPrintResults;				
		}

		/// <summary>
		///  PrintTwoNormal method overide
		/// </summary>
		/// <param name="station"></param>
		/// <param name="printerState"></param>
		/// <param name="data1"></param>
		/// <param name="data2"></param>
		/// <returns></returns>
		protected override PrintResults PrintTwoNormalImpl(PrinterStation stations, PrinterState printerState, string data1, string data2)
		{
			//Since not applicable
			throw new PosControlException("Not Applicable", ErrorCode.Illegal);
		}
		#endregion



		#region PosPrinter Methods

		#endregion
		#region PosPrinterAsyncMethods
		/// <summary>
		/// BeginInsertion method overide
		/// </summary>
		/// <param name="timeout"></param>
		protected override void BeginInsertionImpl(Int32 timeout)
		{
			//Since Not Applicable
			throw new PosControlException("Not Applicable", ErrorCode.Illegal);	
		}
		protected override bool EndInsertionImpl()
		{
			//Since Not Applicable
			throw new PosControlException("Not Applicable", ErrorCode.Illegal);
		}
		protected override void BeginRemovalImpl(Int32 timeout)
		{
			//Since Not Applicable
			throw new PosControlException("Not Applicable", ErrorCode.Illegal);
		}
		protected override bool EndRemovalImpl()
		{
			//Since Not Applicable
			throw new PosControlException("Not Applicable", ErrorCode.Illegal);
		}		
		#endregion

		#region PosPrinter Methods
		/// <summary>
		/// ChangePrintSide method overide
		/// </summary>
		/// <param name="side">Print Side</param>
		public override void ChangePrintSide(PrinterSide side) 
		{
			//Since not applicable
			throw new PosControlException("Not Applicable", ErrorCode.Illegal);
		}		

		#region Update Firmware
		/// <summary>
		/// ResetStatistics method overide
		/// </summary>
		/// <param name="statistics">Statistics to reset from POS Application</param>
		public override void ResetStatistics(string[] statistics) 
		{
			//Since not applicable
			throw new PosControlException("Not Applicable", ErrorCode.Illegal);
		}

		/// <summary>
		/// ResetStatistics method overide
		/// </summary>
		/// <param name="statistics">Statistic Category</param>
		public override void ResetStatistics(StatisticCategories statistics) 
		{
			//Since not applicable
			throw new PosControlException("Not Applicable", ErrorCode.Illegal);
		}

		/// <summary>
		/// ResetStatistic method overide
		/// </summary>
		/// <param name="statistic">Statistic name</param>
		public override void ResetStatistic(string statistic) 
		{
			//Since not applicable
			throw new PosControlException("Not Applicable", ErrorCode.Illegal);
		} 

		/// <summary>
		/// ResetStatistics method overide
		/// </summary>
		public override void ResetStatistics() 
		{
			//Since not applicable
			throw new PosControlException("Not Applicable", ErrorCode.Illegal);
		}
        
		/// <summary>
		/// RetrieveStatistics method overide
		/// </summary>
		/// <param name="statistics">Statistics to retrieve from POS Application</param>
		public override string RetrieveStatistics(string[] statistics) 
		{
			//Since not applicable
			throw new PosControlException("Not Applicable", ErrorCode.Illegal);
		}

		/// <summary>
		/// RetrieveStatistics method overide
		/// </summary>
		/// <param name="statistics">Statistic Category</param>
		public override string RetrieveStatistics(StatisticCategories statistics) 
		{
			//Since not applicable
			throw new PosControlException("Not Applicable", ErrorCode.Illegal);
		}

		/// <summary>
		/// RetrieveStatistic method overide
		/// </summary>
		/// <param name="statistic">Statistic name</param>
		public override string RetrieveStatistic(string statistic) 
		{
			//Since not applicable
			throw new PosControlException("Not Applicable", ErrorCode.Illegal);
		} 
      
		/// <summary>
		/// RetrieveStatistics method overide
		/// </summary>
		public override string RetrieveStatistics() 
		{
			//Since not applicable
			throw new PosControlException("Not Applicable", ErrorCode.Illegal);
		}

		/// <summary>
		/// UpdateStatistic method overide
		/// </summary>
		/// <param name="name">Statistic Name</param>
		/// <param name="value">Value</param>
		public override void UpdateStatistic(string name, object value) 
		{
			//Since not applicable
			throw new PosControlException("Not Applicable", ErrorCode.Illegal);
		} 

		/// <summary>
		/// UpdateStatistics method overide
		/// </summary>
		/// <param name="statistics">Statistics to Update</param>
		public override void UpdateStatistics(Statistic[] statistics) 
		{
			//Since not applicable
			throw new PosControlException("Not Applicable", ErrorCode.Illegal);
		}

		/// <summary>
		/// UpdateStatistics method overide
		/// </summary>
		/// <param name="statistics">Statistic Category</param>
		public override void UpdateStatistics(StatisticCategories statistics, object value) 
		{
			//Since not applicable
			throw new PosControlException("Not Applicable", ErrorCode.Illegal);
		}

		/// <summary>
		/// CompareFirmwareVersion method overide
		/// </summary>
		/// <param name="firmwareFileName">Download file name</param>
		/// <returns>Compare firmware object</returns>
		public override CompareFirmwareResult CompareFirmwareVersion(string firmwareFileName) 
		{
			//Since not applicable
			throw new PosControlException("Not Applicable", ErrorCode.Illegal);
		}

		/// <summary>
		/// UpdateFirmware method overide
		/// </summary>
		/// <param name="firmwareFileName">Download file name</param>
		public override void UpdateFirmware(string firmwareFileName) 
		{
			//Since not applicable
			throw new PosControlException("Not Applicable", ErrorCode.Illegal);
		}

		#endregion
		#region Escape Sequences

		/// <summary>
		/// ValidateData method overide
		/// Data can have multiple commands and escape sequences.Validates the escape sequence.
		/// </summary>
		/// <param name="station">Ignored</param>
		/// <param name="data">Raw data to be operated</param>
		protected override void ValidateDataImpl(PrinterStation station, string data)
		{

			try
			{					
				string tempData = string.Empty;
				// Both the literal text "ESC|" and the real ESC plus '|' pair become a single ESC,
				// so one split handles either form. For example, "xESC|bCHi" becomes "x", ESC,
				// "bCHi" and splits into "x" and "bCHi".
				tempData = data.Replace("ESC|",Convert.ToChar(0x1B).ToString());
				tempData = tempData.Replace(EscSymbol, Convert.ToChar(0x1B).ToString());

				string[] commands =tempData.Split(Convert.ToChar(0x1B));
				// Piece zero is the text before the first escape and is never validated. Empty
				// pieces, as from two escapes in a row, are skipped, so in the example only "bCHi"
				// reaches UPOSParserValidate.
				for (int i=0;i<commands.Length;i++)
				{
					if (commands[i].ToString().Length>0 && i>0 && commands[i].ToString().Length>0)
					{
						UPOSParserValidate(commands[i].ToString());
					}
				}
				LogInfo("Information:", "Valid UPOS Command".ToString() + ":" + ErrorCode.Success);
				// Reaching this line means every sequence passed UPOSParserValidate. The method
				// then returns normally.
				return;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		#endregion Escape Sequences

		#region PosPrinter Immediate
		/// <summary>
		/// PrintImmediate method overide
		/// </summary>
		/// <param name="station">Receipt & Journal</param>
		/// <param name="data">Data to be Print</param>
		/// <param name="printerState">Printer State</param>
		/// <returns>PrintResults</returns>
		protected override  PrintResults PrintImmediateImpl(PrinterStation station, string data, PrinterState state)
		{
			PrintResults commonPrintResults = new PrintResults();

			try
			{
				if (this.PowerState != PowerState.Online)
				{
					throw new PosControlException("Printer not connected", ErrorCode.Illegal);
				}

				// The queued page and the position are saved, and the immediate output is built
				// from an empty formattedData at the default x and y. This keeps it from including
				// or disturbing lines queued by PrintNormal.
				StringBuilder tempData = formattedData;
				int lcurrentXPos = currentXPos;
				int lyPos = yPos;
				currentXPos = xPosDefault;
				yPos = yPosDefault;
				formattedData = new StringBuilder();

				// Only Rotate180 is taken from the printer state here. Any other rotation leaves
				// rotationMode empty, which also lets a later PrintBitmap through.
				if (station == PrinterStation.Receipt && (state.RecRotationMode & RotationMode.Rotate180) == RotationMode.Rotate180)
				{
					rotationMode = "Rotate180";
				}
				else
				{
					rotationMode = string.Empty;
				}

				CheckEscapeSequence(station, data);

				// The counts report one line and the full length of data, escape sequences
				// included.
				if (station == PrinterStation.Receipt)
				{
					commonPrintResults.ReceiptLinePrintedCount = 1;
					commonPrintResults.ReceiptCharacterPrintedCount = data.Length;
				}
				else if (station == PrinterStation.Journal)
				{
					commonPrintResults.JournalLinePrintedCount = 1;
					commonPrintResults.JournalCharacterPrintedCount = data.Length;
				}

				LogInfo("PrintImmediate's Input Data:", data);

				if (PMEnabled)
				{
					if (ConnectRemoteServer())
					{
						string h = "IMM";
						h =h + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString() + DateTime.Now.Millisecond.ToString();
					}
					return commonPrintResults;
				}

				StringBuilder pdLineMode = new StringBuilder();
				StringBuilder pdHeaderStr = new StringBuilder();
				switch (rotationMode.ToString())
				{
					case "Rotate180":
						currentXPos = pageWidth - xPosDefault;
						break;

					case "Left90":
						currentXPos = xPosDefault;
						yPos = labelLength - xPosDefault;
						break;

					case "Right90":
						currentXPos = pageWidth - xPosDefault;
						break;
					
					default :
						currentXPos = xPosDefault;
						break;
                     
				}

				if (!isContinuous)
				{
					if (yPosImmediate > 0)
					{
						yPos = yPosDefault;
					}
					PrintWithNonContinuousMode(data, "LINE");

					// The y reached is kept in yPosImmediate and subtracted from labelLengthChk.
					// For example, a y of 120 against 500 leaves 380.
					yPosImmediate = yPos;
					labelLengthChk = labelLengthChk - yPos;
					
					// PrintPMRemains sends any lines this call left in formattedData. After that,
					// y and justification return to their defaults.
					if (formattedData.Length > 0)
					{
						PrintPMRemains();
					}
					yPos = yPosDefault;
					currentJustify = 1;
				}
				else 
				{
					//FORMING COMMAND FOR IMMEDIATE PRINT
					pdLineMode = PrintWithNormalMode(data, "LINE");
			
					// Continuous immediate output takes its header from FormHeaderCommandPM rather
					// than FormHeaderCommand, then adds the lines, the SETMAG reset and PRINT.
					pdHeaderStr = FormHeaderCommandPM();
					pdHeaderStr.Append(pdLineMode.ToString());
                    
					if (currentFontIndex == 1)
					{
						pdHeaderStr.Append("SETMAG 2 2 " + "\r\n");
					}
					else 
					{
						pdHeaderStr.Append("SETMAG 1 1 " + "\r\n");
					}
					pdHeaderStr.Append("PRINT");
					pdHeaderStr.Append("\r\n");
					PrintData(pdHeaderStr.ToString());
				}
				
				// Restoring the saved builder and position puts back any page PrintNormal was
				// queuing before this call.
				formattedData = tempData;
				currentXPos = lcurrentXPos;
				yPos = lyPos;
				ResetToDefaultNormal();
			}
			catch (Exception printImmediateException)
			{
				throw printImmediateException;
			}
			return commonPrintResults;
		}
		#endregion
		#region PosPrinter Barcode Print
		/// <summary>
		/// PrintBarCode method overide
		/// </summary>
		/// <param name="station">Receipt & Journal</param>
		/// <param name="data">Data to encode in barcode</param>
		/// <param name="symbology">Barcode Symbology</param>
		/// <param name="height">Barcode Height</param>
		/// <param name="width">Barcode Width</param>
		/// <param name="alignment">Barcode Alignment</param>
		/// <param name="textPosition">Text Position</param>
		/// <param name="state">Printer Status</param>
		/// <returns>PrintResults</returns>
		protected override PrintResults PrintBarCodeImpl(PrinterStation station, string data, BarCodeSymbology symbology, int height, int width, int alignment, BarCodeTextPosition textPosition, PrinterState state)
		{
			PrintResults commonPrintResults = new PrintResults();

			try
			{
				if (this.PowerState != PowerState.Online)
				{
					throw new PosControlException("Printer not connected", ErrorCode.Illegal);
				}

				// These inputs are gathered only for the log entry.
				StringBuilder s = new StringBuilder();
				s.Append("\r\n");
				s.Append("Data:" + data);
				s.Append("\r\n");
				s.Append("Symbology:" + symbology);
				s.Append("\r\n");
				s.Append("Alignment:" + alignment);
				s.Append("\r\n");
				s.Append("Text Position:" + textPosition);
				s.Append("\r\n");
				s.Append("Height:" + height);
				s.Append("\r\n");
				s.Append("Width:" + width);
				s.Append("\r\n");

				LogInfo("PrintBarcode's Input :", s.ToString());

				// Rotate180 in the receipt rotation mode is refused for every station, before
				// anything is formatted.
				if ((state.RecRotationMode & RotationMode.Rotate180) == RotationMode.Rotate180)
				{
					throw new PosControlException("Barcode rotation not supported under mode " + state.RecRotationMode, ErrorCode.Illegal);
				}

				if (PMEnabled)
				{
					if (ConnectRemoteServer())
					{
						string h = "BAR";
						h = h + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString() + DateTime.Now.Millisecond.ToString();
					}
					return commonPrintResults;
				}

				 

				// In continuous mode the barcode lines get PRINT after them and the header before
				// them and are sent at once. In non-continuous mode they are appended to
				// formattedData for the next CutPaper or MarkFeed.
				StringBuilder barcodeData = BarcodeDataForm(data, symbology, height, width, alignment, textPosition, "LINE");

				// This local formedData hides the field of the same name, so the field keeps its
				// value through this method.
				StringBuilder formedData = new StringBuilder();
				if (isContinuous)
				{
					barcodeData.Append("PRINT");
					barcodeData.Append("\r\n");
					formedData = FormHeaderCommand();
					formedData.Append(barcodeData.ToString());
					PrintData(formedData.ToString());
					ResetToDefault();
				}
				else
				{
					formattedData.Append(barcodeData);
					formedData.Append(formattedData);
				}				
			}
			catch (Exception barcodePrintException)
			{
				throw barcodePrintException;
			}
			return commonPrintResults;
		}
		#endregion
		#region PosPrinter Bitmap
		/// <summary>
		/// PrintBitmap method overide
		/// </summary>
		/// <param name="station"></param>
		/// <param name="fileName">Download file name</param>
		/// <param name="width">Width of the Bitmap</param>
		/// <param name="alignment">Image Alignment</param>
		protected override PrintResults PrintBitmapImpl(PrinterStation station, string fileName, int width, int alignment)
		{
			PrintResults commonPrintResults = new PrintResults();

			try
			{
				if (this.PowerState != PowerState.Online)
				{
					throw new PosControlException("Printer not connected", ErrorCode.Illegal);
				}

				// rotationMode keeps the value left by the last PrintNormal or PrintImmediate, so
				// any non-empty rotation from them blocks bitmap printing.
				if (rotationMode != string.Empty)
				{
					throw new PosControlException("Bitmap rotation not supported", ErrorCode.Illegal);
				}

				if (!System.IO.File.Exists(fileName))
				{
					throw new PosControlException("File not exist", ErrorCode.NoExist);
				}
				
				// Only the file name and alignment reach PrintBitmap, and the width argument takes
				// no part. As with barcodes, continuous mode sends the header, bitmap commands and
				// PRINT together, while non-continuous mode queues them in formattedData.
				String printBitmapData = PrintBitmap(fileName, alignment);
				StringBuilder formedData = new StringBuilder();
				if (isContinuous)
				{
					printBitmapData += "\r\nPRINT\r\n";
					formedData = FormHeaderCommand();
					formedData.Append (printBitmapData);
					PrintData(formedData.ToString());
					ResetToDefault();
				}
				else
				{
					formattedData.Append (printBitmapData);
					formedData.Append (formattedData);
				}

				return commonPrintResults;
				
			}
			catch (Exception printBitmapException)
			{
				throw printBitmapException;
			}
		}
		/// <summary>
		/// Formating bitmap data for page mode
		/// </summary>
		/// <param name="station"></param>
		/// <param name="fileName"></param>
		/// <param name="width"></param>
		/// <param name="alignment"></param>
		/// <returns></returns>
		private StringBuilder FormPrintBitmapData(PrinterStation station,String fileName, int width, int alignment)
		{			
			// Only fileName and alignment are passed to PrintBitmapPageMode, so station and width
			// do not change the result.
			try
			{
				//Selecting alignment for the current bitmap
				string bitmapCommand = PrintBitmapPageMode(fileName,alignment);
				StringBuilder formedData = new StringBuilder(bitmapCommand);
				return formedData;
			}
			catch (Exception printBitmapPageModeException)
			{
				throw printBitmapPageModeException;
			}
		}

		#endregion
		#region PosPrinter CutPaper & MarkFeed
		/// <summary>
		/// CutPaper method override
		/// </summary>
		/// <param name="percentage">Value Ignored</param>
		protected override PrintResults CutPaperImpl(int percentage)
		{
			PrintResults commonPrintResults = new PrintResults();
			try
			{
				LogInfo("Cut Paper:", string.Empty);
                

				// The percentage argument is not used. With queued lines, the header, the lines,
				// an optional BEEP 16, FORM and PRINT go out as one block. Then both builders are
				// emptied, labelLengthChk goes back to labelLength, and yPos, xPos and currentXPos
				// return to their defaults.
				if (formattedData.Length > 0)
				{
					flagNonContCheck = false;
					if (!flagNonContCheck)
					{
						flagNonContCheck = true;
						formedData = FormHeaderCommand();
						formedData.Append(formattedData.ToString());
					}
					else 
					{
						formedData.Append(formattedData);
					}
					
					StringBuilder cutStringSB = new StringBuilder();
					cutStringSB.Append(formedData);
					// BEEP 16 is added only when operationmode is TEAR OFF and NotifyTearOff is
					// YES.
					if (opearationMode.ToUpper() == "TEAR OFF" && notifyTearOff.ToUpper() == "YES")
					{
						cutStringSB.Append("BEEP 16");
						cutStringSB.Append("\r\n");
					}
                    
					cutStringSB.Append("FORM");
					cutStringSB.Append("\r\n");
					cutStringSB.Append("PRINT");
					cutStringSB.Append("\r\n");				
					PrintData(cutStringSB.ToString());
					formattedData = new StringBuilder();
					formedData = new StringBuilder();

					labelLengthChk = labelLength;
					yPos = yPosDefault;
					xPos = xPosDefault;
					currentXPos = xPosDefault;
			
				}
				else if (opearationMode == "TEAR OFF" && notifyTearOff == "YES")
				{
					LogInfo("Cut Paper:", string.Empty);
					StringBuilder cutStringSB = new StringBuilder();
					cutStringSB.Append("! 0 200 200 0 1\r\n");
					cutStringSB.Append("BEEP 16");
					cutStringSB.Append("\r\n");
					cutStringSB.Append("PRINT\r\n");
					PrintData(cutStringSB.ToString());				 
				}
				else
				{
					LogInfo("Cut Paper Operation:","Not in Tear Off Mode");
				}
			}
			catch (Exception cutPaperException)
			{
				throw cutPaperException;
			}
			return commonPrintResults;
		}
		/// <summary>
		/// MarkFeed method override
		/// </summary>
		/// <param name="type">Mark feed type like Reeipt,Journal,Cut etc..</param>
		protected override PrintResults MarkFeedImpl(PrinterMarkFeeds type)
		{
			PrintResults commonPrintResults = new PrintResults();

			try
			{
				LogInfo("MarkFeed Input:", "PrinterMarkFeed Type:" + type);
				if (PMEnabled)
				{
					if (ConnectRemoteServer())
					{
						string f = "MRK";
						f = f + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString() + DateTime.Now.Millisecond.ToString();
					}
					return commonPrintResults;
				}


				// In continuous mode each print call has already sent its own page, so mark feeds
				// return without sending anything.
				if (isContinuous)
				{
					return commonPrintResults;
				}

				// Only ToNextTopOfForm sends output, and any other feed type just runs
				// ResetToDefault. Unlike CutPaper, this path sends the header, FORM and PRINT even
				// when formattedData is empty.
				if (type == PrinterMarkFeeds.ToNextTopOfForm)
				{

					// When y has passed the room left on the label, labelLengthChk is restored and
					// FormFeed runs before the queued page is built. For example, yPos 520 against
					// a labelLengthChk of 500 triggers it.
					if (!isContinuous && labelLengthChk < yPos)
					{
						labelLengthChk = labelLength;
						FormFeed();
					}
					StringBuilder cutStringSB = new StringBuilder();
					// formedData is rebuilt as the header followed by the queued lines, the same
					// way CutPaper builds it.
					flagNonContCheck = false;
					if (!flagNonContCheck)
					{
						flagNonContCheck = true;
						formedData = FormHeaderCommand();
						formedData.Append(formattedData.ToString());
					}
					else 
					{
						formedData.Append(formattedData);
					}
					cutStringSB.Append(formedData);
					if (opearationMode.ToUpper() == "TEAR OFF" && notifyTearOff.ToUpper() == "YES")
					{
						cutStringSB.Append("BEEP 16");
						cutStringSB.Append("\r\n");
					}
                    
					cutStringSB.Append("FORM");
					cutStringSB.Append("\r\n");
					cutStringSB.Append("PRINT");
					cutStringSB.Append("\r\n");
					PrintData(cutStringSB.ToString());
					formattedData = new StringBuilder();
					formedData = new StringBuilder();
			
					// Only labelLengthChk is reset here, whereas CutPaper also returns x and y to
					// their defaults.
					labelLengthChk = labelLength;
				}

				ResetToDefault();

			}
			catch (Exception markFeedException)
			{
				throw markFeedException;
			}
			return commonPrintResults;
		}

		#endregion
		#region PosPrinter Bitmap

		/// <summary>
		/// SetBitmap method overide
		/// </summary>
		/// <param name="bitmapNumber">Number of the bitmap associated to the download file</param>
		/// <param name="station">Rec &Journal</param>
		/// <param name="fileName">Path of the bitmap file</param>
		/// <param name="width">Printing width</param>
		/// <param name="alignment">Printing Alignment</param>
		protected override void SetBitmapImpl(int bitmapNumber, PrinterStation station, string fileName, int width, int alignment)
		{
			try
			{
				// bitmapNumber counts from 1, so number 1 uses slot 0. With 20 slots, any number
				// outside 1 to 20 raises IndexOutOfRangeException. An empty file name clears its
				// yBitmap slot before the error is thrown.
				if (fileName.Length <= 0)
				{
					yBitmap[bitmapNumber-1] = string.Empty;
					 
					throw new PosControlException("Bitmap file name is empty", ErrorCode.Illegal);
				}

				if (!System.IO.File.Exists(fileName))
				{
					throw new PosControlException("File not exist", ErrorCode.NoExist);
				}

				StringBuilder s = new StringBuilder();
				s.Append("\r\n");
				s.Append("Bitmap Number: " + bitmapNumber);
				s.Append("\r\n");
				s.Append("File Name: " + fileName);
				s.Append("\r\n");
				s.Append("Alignment: " + alignment);
				s.Append("\r\n");
				s.Append("Width: " + width);
				s.Append("\r\n");

				LogInfo("SetBitmap's Input: ", s.ToString());
				
				// From here on bitmapNumber is the zero-based slot.
				bitmapNumber -=  1;
				// The file is loaded as an image before its extension is checked. A file that
				// cannot be read as an image therefore fails here, not with the Bad Format error.
				System.Drawing.Bitmap objBitmap = new System.Drawing.Bitmap(fileName);
				
				string extension = Path.GetExtension(fileName).ToUpper();
				// Only a .BMP extension, in any case, is accepted. Anything else raises
				// ErrorCode.Extended with extended code 207.
				if (extension !=".BMP")
				{
					throw new PosControlException("Bad Format", ErrorCode.Extended, 207);
				}

				// The stored entry holds the uppercased string from GetBitmapString, the image's
				// own pixel width and height and the requested alignment. The width argument only
				// appears in the log.
				string bitmapData = GetBitmapString(fileName, objBitmap);
				objBitmapInfo[bitmapNumber].graphicData = bitmapData.ToString().ToUpper();
				objBitmapInfo[bitmapNumber].width = objBitmap.Width;
				objBitmapInfo[bitmapNumber].height = objBitmap.Height;
				objBitmapInfo[bitmapNumber].alignment = alignment;
				
			}
			catch (Exception setBitmapException)
			{
				throw setBitmapException;
			}
		}
		#endregion 
		#region PosPrinter Others

		#endregion

		#endregion

		#endregion

	}
}
