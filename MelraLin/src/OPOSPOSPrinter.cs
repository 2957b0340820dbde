/*
 * Wraps a POS for .NET PosPrinter behind an OPOS-style COM interface. Every call returns an
 * integer result code, and properties are read and written by integer index. Open or OpenService
 * must run first: they find the device by logical name through PosExplorer, create and open the
 * printer in objPosPrinter, and unfreeze its events. OpenService also gives the caller's dispatch
 * object to objDisp and subscribes to device events. Each wrapped call maps a PosControlException
 * to an OPOS code through RaiseException and any other exception to 111, storing the code in
 * resultCode, which GetPropertyNumber returns once and then clears.
 */
using System;
using Microsoft.PointOfService;
using System.Runtime.InteropServices;
using ZEBRACOMDISPLib;
using System.Reflection;
using System.Drawing;

namespace MelraLin
{	
	/// <summary>
	/// Exposes a POS for .NET printer as an OPOS POSPrinter service object.
	/// </summary>
	[GuidAttribute("202BED14-5FE1-4fb1-B312-8C6F79B4B487")]
	[ClassInterface(ClassInterfaceType.None)]
	[ProgId("MelraLin.OPOSPOSPrinter")]
	public class OPOSPOSPrinter
	{
		/// BASE value for properties - Number, String and Pointer
		/// Number
		public const int PIDX_NUMBER = 0;
		///
		/// String
		public const int PIDX_STRING = 1000000;
		///
		/// Pointer
		public const int PIDX_PTR = 8000;
		/// Common String Property indices
		/// CheckHealthText (Text detailing results of last call to CheckHealth)
		public const int PIDX_CheckHealthText = PIDX_STRING + 1;
		/// DeviceDescription (Device description)
		public const int PIDX_DeviceDescription = PIDX_STRING + 2;
		/// DeviceName (Name of specific device being served)
		public const int PIDX_DeviceName = PIDX_STRING + 3;
		/// ServiceObjectDescription (Service Object description)
		public const int PIDX_ServiceObjectDescription = PIDX_STRING + 4;
		/// Common Number Property indices
		/// Claimed (NULL until device successfully claimed)
		public const int PIDX_Claimed = 1;
		/// DataEventEnabled (Whether or not to enable DataEvents)
		public const int PIDX_DataEventEnabled = 2;
		/// DeviceEnabled (Whether or not to enable device)
		public const int PIDX_DeviceEnabled = 3;
		/// FreezeEvents (Whether or not to freeze events)
		public const int PIDX_FreezeEvents = 4;
		/// OutputID (ID of last output)
		public const int PIDX_OutputID = 5;
		/// ResultCode (Result code for the previous method)
		public const int PIDX_ResultCode = 6;
		/// ResultCodeExtended (If ResultCode=_E_EXTENDED; Extended result code indicator)
		public const int PIDX_ResultCodeExtended = 7;
		/// ServiceObjectVersion (Service Object major and minor version numbers)
		public const int PIDX_ServiceObjectVersion = 8;
		/// State (Current status of device)
		public const int PIDX_State = 9;
		/// BinaryConversion
		public const int PIDX_BinaryConversion = 11;
		/// AsyncMode
		public const int PIDXPtr_AsyncMode = PIDX_PTR + 1;
		/// Character set used between the host and the device.
		public const int PIDXPtr_CharacterSet = PIDX_PTR + 2;
		/// <summary>
		/// Printer-specific number properties start at PIDX_PTR + 1, so CoverOpen is 8003 and
		/// PageModeVerticalPosition, the last of the block, is 8050. GetPropertyNumber and
		/// SetPropertyNumber switch on these exact values.
		/// </summary>
		public const int PIDXPtr_CoverOpen = PIDX_PTR + 3;
		public const int PIDXPtr_ErrorStation = PIDX_PTR + 4;
		public const int PIDXPtr_FlagWhenIdle = PIDX_PTR + 5;
		public const int PIDXPtr_JrnEmpty = PIDX_PTR + 6;
		public const int PIDXPtr_JrnLetterQuality = PIDX_PTR + 7;
		public const int PIDXPtr_JrnLineChars = PIDX_PTR + 8;
		public const int PIDXPtr_JrnLineHeight = PIDX_PTR + 9;
		public const int PIDXPtr_JrnLineSpacing = PIDX_PTR + 10;
		public const int PIDXPtr_JrnLineWidth = PIDX_PTR + 11;
		public const int PIDXPtr_JrnNearEnd = PIDX_PTR + 12;
		public const int PIDXPtr_MapMode = PIDX_PTR + 13;
		public const int PIDXPtr_RecEmpty = PIDX_PTR + 14;
		public const int PIDXPtr_RecLetterQuality = PIDX_PTR + 15;
		public const int PIDXPtr_RecLineChars = PIDX_PTR + 16;
		public const int PIDXPtr_RecLineHeight = PIDX_PTR + 17;
		public const int PIDXPtr_RecLineSpacing = PIDX_PTR + 18;
		/// Number of lines between the print head and cutter knife
		public const int PIDXPtr_RecLinesToPaperCut = PIDX_PTR + 19;
		public const int PIDXPtr_RecLineWidth = PIDX_PTR + 20;
		public const int PIDXPtr_RecNearEnd = PIDX_PTR + 21;
		public const int PIDXPtr_RecSidewaysMaxChars = PIDX_PTR + 22;
		public const int PIDXPtr_RecSidewaysMaxLines = PIDX_PTR + 23;
		public const int PIDXPtr_SlpEmpty = PIDX_PTR + 24;
		public const int PIDXPtr_SlpLetterQuality = PIDX_PTR + 25;
		public const int PIDXPtr_SlpLineChars = PIDX_PTR + 26;
		public const int PIDXPtr_SlpLineHeight = PIDX_PTR + 27;
		public const int PIDXPtr_SlpLinesNearEndToEnd = PIDX_PTR + 28;
		public const int PIDXPtr_SlpLineSpacing = PIDX_PTR + 29;
		public const int PIDXPtr_SlpLineWidth = PIDX_PTR + 30;
		public const int PIDXPtr_SlpMaxLines = PIDX_PTR + 31;
		public const int PIDXPtr_SlpNearEnd = PIDX_PTR + 32;
		public const int PIDXPtr_SlpSidewaysMaxChars = PIDX_PTR + 33;
		public const int PIDXPtr_SlpSidewaysMaxLines = PIDX_PTR + 34;
		public const int PIDXPtr_ErrorLevel = PIDX_PTR + 35;
		public const int PIDXPtr_RotateSpecial = PIDX_PTR + 36;
		public const int PIDXPtr_CartridgeNotify = PIDX_PTR + 37;
		public const int PIDXPtr_JrnCartridgeState = PIDX_PTR + 38;
		public const int PIDXPtr_JrnCurrentCartridge = PIDX_PTR + 39;
		public const int PIDXPtr_RecCartridgeState = PIDX_PTR + 40;
		public const int PIDXPtr_RecCurrentCartridge = PIDX_PTR + 41;
		public const int PIDXPtr_SlpPrintSide = PIDX_PTR + 42;
		public const int PIDXPtr_SlpCartridgeState = PIDX_PTR + 43;
		public const int PIDXPtr_SlpCurrentCartridge = PIDX_PTR + 44;
		public const int PIDXPtr_MapCharacterSet = PIDX_PTR + 45;
		public const int PIDXPtr_PageModeDescriptor = PIDX_PTR + 46;
		public const int PIDXPtr_PageModeHorizontalPosition = PIDX_PTR + 47;
		public const int PIDXPtr_PageModePrintDirection = PIDX_PTR + 48;
		public const int PIDXPtr_PageModeStation = PIDX_PTR + 49;
		public const int PIDXPtr_PageModeVerticalPosition = PIDX_PTR + 50;
		/// <summary>
		/// Printer capability indices start at PIDX_PTR + 501, so CapConcurrentJrnRec is 8501 and
		/// the block ends with CapSlpPageMode at 8561. That leaves a gap above the plain printer
		/// properties, which stop at 8050.
		/// </summary>
		public const int PIDXPtr_CapConcurrentJrnRec = PIDX_PTR + 501;
		public const int PIDXPtr_CapConcurrentJrnSlp = PIDX_PTR + 502;
		public const int PIDXPtr_CapConcurrentRecSlp = PIDX_PTR + 503;
		public const int PIDXPtr_CapCoverSensor = PIDX_PTR + 504;
		public const int PIDXPtr_CapJrn2Color = PIDX_PTR + 505;
		public const int PIDXPtr_CapJrnBold = PIDX_PTR + 506;
		public const int PIDXPtr_CapJrnDhigh = PIDX_PTR + 507;
		public const int PIDXPtr_CapJrnDwide = PIDX_PTR + 508;
		public const int PIDXPtr_CapJrnDwideDhigh = PIDX_PTR + 509;
		public const int PIDXPtr_CapJrnEmptySensor = PIDX_PTR + 510;
		public const int PIDXPtr_CapJrnItalic = PIDX_PTR + 511;
		public const int PIDXPtr_CapJrnNearEndSensor = PIDX_PTR + 512;
		public const int PIDXPtr_CapJrnPresent = PIDX_PTR + 513;
		public const int PIDXPtr_CapJrnUnderline = PIDX_PTR + 514;
		public const int PIDXPtr_CapRec2Color = PIDX_PTR + 515;
		/// Printer supports bar code printing via PrintBarCode method
		public const int PIDXPtr_CapRecBarCode = PIDX_PTR + 516;
		/// Printer supports bitmap printing via PrintBitmap method
		public const int PIDXPtr_CapRecBitmap = PIDX_PTR + 517;
		public const int PIDXPtr_CapRecBold = PIDX_PTR + 518;
		public const int PIDXPtr_CapRecDhigh = PIDX_PTR + 519;
		public const int PIDXPtr_CapRecDwide = PIDX_PTR + 520;
		public const int PIDXPtr_CapRecDwideDhigh = PIDX_PTR + 521;
		public const int PIDXPtr_CapRecEmptySensor = PIDX_PTR + 522;
		public const int PIDXPtr_CapRecItalic = PIDX_PTR + 523;
		/// Printer supports printing text rotated 90° to the left via the PrintNormal method
		public const int PIDXPtr_CapRecLeft90 = PIDX_PTR + 524;
		public const int PIDXPtr_CapRecNearEndSensor = PIDX_PTR + 525;
		/// Printer has paper cut mechanism
		public const int PIDXPtr_CapRecPapercut = PIDX_PTR + 526;
		public const int PIDXPtr_CapRecPresent = PIDX_PTR + 527;
		/// Printer supports printing text rotated 90° to the right via the PrintNormal method
		public const int PIDXPtr_CapRecRight90 = PIDX_PTR + 528;
		/// Printer supports printing text rotated 180° via the PrintNormal method
		public const int PIDXPtr_CapRecRotate180 = PIDX_PTR + 529;
		/// Printer has stamp mechanism
		public const int PIDXPtr_CapRecStamp = PIDX_PTR + 530;
		public const int PIDXPtr_CapRecUnderline = PIDX_PTR + 531;
		public const int PIDXPtr_CapSlp2Color = PIDX_PTR + 532;
		public const int PIDXPtr_CapSlpBarCode = PIDX_PTR + 533;
		public const int PIDXPtr_CapSlpBitmap = PIDX_PTR + 534;
		public const int PIDXPtr_CapSlpBold = PIDX_PTR + 535;
		public const int PIDXPtr_CapSlpDhigh = PIDX_PTR + 536;
		public const int PIDXPtr_CapSlpDwide = PIDX_PTR + 537;
		public const int PIDXPtr_CapSlpDwideDhigh = PIDX_PTR + 538;
		public const int PIDXPtr_CapSlpEmptySensor = PIDX_PTR + 539;
		public const int PIDXPtr_CapSlpFullslip = PIDX_PTR + 540;
		public const int PIDXPtr_CapSlpItalic = PIDX_PTR + 541;
		public const int PIDXPtr_CapSlpLeft90 = PIDX_PTR + 542;
		public const int PIDXPtr_CapSlpNearEndSensor = PIDX_PTR + 543;
		public const int PIDXPtr_CapSlpPresent = PIDX_PTR + 544;
		public const int PIDXPtr_CapSlpRight90 = PIDX_PTR + 545;
		public const int PIDXPtr_CapSlpRotate180 = PIDX_PTR + 546;
		public const int PIDXPtr_CapSlpUnderline = PIDX_PTR + 547;
		public const int PIDXPtr_CapCharacterSet = PIDX_PTR + 548;
		public const int PIDXPtr_CapTransaction = PIDX_PTR + 549;
		public const int PIDXPtr_CapJrnCartridgeSensor = PIDX_PTR + 550;
		public const int PIDXPtr_CapJrnColor = PIDX_PTR + 551;
		public const int PIDXPtr_CapRecCartridgeSensor = PIDX_PTR + 552;
		public const int PIDXPtr_CapRecColor = PIDX_PTR + 553;
		public const int PIDXPtr_CapRecMarkFeed = PIDX_PTR + 554;
		public const int PIDXPtr_CapSlpBothSidesPrint = PIDX_PTR + 555;
		public const int PIDXPtr_CapSlpCartridgeSensor = PIDX_PTR + 556;
		public const int PIDXPtr_CapSlpColor = PIDX_PTR + 557;
		/// Printer supports MapCharacterSet property
		public const int PIDXPtr_CapMapCharacterSet = PIDX_PTR + 558;
		public const int PIDXPtr_CapConcurrentPageMode = PIDX_PTR + 559;
		public const int PIDXPtr_CapRecPageMode = PIDX_PTR + 560;
		public const int PIDXPtr_CapSlpPageMode = PIDX_PTR + 561;
		/// <summary>
		/// Printer-specific string properties add both bases, so CharacterSetList is 1000000 + 8000
		/// + 1 = 1008001. GetPropertyString reads most of them, while SetPropertyString accepts
		/// only PageModePrintArea.
		/// </summary>
		public const int PIDXPtr_CharacterSetList = PIDX_STRING + PIDX_PTR + 1;
		public const int PIDXPtr_JrnLineCharsList = PIDX_STRING + PIDX_PTR + 2;
		public const int PIDXPtr_RecLineCharsList = PIDX_STRING + PIDX_PTR + 3;
		public const int PIDXPtr_SlpLineCharsList = PIDX_STRING + PIDX_PTR + 4;
		/// Contains an error string when Service Object returns an error.
		public const int PIDXPtr_ErrorString = PIDX_STRING + PIDX_PTR + 5;
		/// Contains a comma-delimited list of the typefaces supported by the device.
		public const int PIDXPtr_FontTypefaceList = PIDX_STRING + PIDX_PTR + 6;
		public const int PIDXPtr_RecBarCodeRotationList = PIDX_STRING + PIDX_PTR + 7;
		public const int PIDXPtr_SlpBarCodeRotationList = PIDX_STRING + PIDX_PTR + 8;
		public const int PIDXPtr_RecBitmapRotationList = PIDX_STRING + PIDX_PTR + 9;
		public const int PIDXPtr_SlpBitmapRotationList = PIDX_STRING + PIDX_PTR + 10;
		public const int PIDXPtr_PageModeArea = PIDX_STRING + PIDX_PTR + 11;
		public const int PIDXPtr_PageModePrintArea = PIDX_STRING + PIDX_PTR + 12;
		/// <summary>
		/// Common capability indices are PIDX_NUMBER + 501 to 505, that is 501 to 505. They sit far
		/// below the 8000-based printer block, so the two ranges cannot overlap.
		/// </summary>
		public const int PIDX_CapPowerReporting = PIDX_NUMBER + 501;
		public const int PIDX_CapStatisticsReporting = PIDX_NUMBER + 502;
		public const int PIDX_CapUpdateStatistics = PIDX_NUMBER + 503;
		public const int PIDX_CapCompareFirmwareVersion = PIDX_NUMBER + 504;
		public const int PIDX_CapUpdateFirmware = PIDX_NUMBER + 505;
		/// <summary>
		/// PowerNotify and PowerState use plain common numbers 13 and 14, alongside
		/// BinaryConversion at 11.
		/// </summary>
		public const int PIDX_PowerNotify = 13;
		public const int PIDX_PowerState = 14;


        #region Private Member
		// These values are needed internally for error handling etc.
        private int resultCode = 0;
        /// <summary>
        /// resultCodeExtended and resultCode above hold the outcome of the last failing call.
        /// RaiseException writes both, filling the extended code with 201 to 216 or 0.
        /// GetPropertyNumber returns each and resets it to 0, so a code is reported once. Most
        /// wrappers write resultCode only on failure, so a later success leaves the earlier code in
        /// place until it is read. ClaimDevice, SetPropertyNumber and SetPropertyString clear it
        /// first.
        /// </summary>
        private int resultCodeExtended = 0;


		// To keep track of last reported error location and correct state	
		private int errorLocus = 0;
		private int errorResponse = 0;
		
		// To keep track of last sensor state and correct state
		private bool coverOpen = false;
		/// <summary>
		/// These sensor flags, together with coverOpen, are snapshots taken when SetPropertyNumber
		/// enables the device. ThreadFunction compares the cover, receipt-empty and journal-empty
		/// snapshots with live readings to pick which change to forward, then refreshes the
		/// snapshot it reported.
		/// </summary>
		private bool recEmpty = false;
		private bool recNearEnd = false;
		private bool jrnEmpty = false;
		private bool jrnNearEnd = false;
		private string statusNumber = String.Empty;

		/// <summary>
		/// ReleaseDevice disposes this timer whenever it is not null.
		/// </summary>
		private System.Threading.Timer objTimer = null;

		// Reference to a SetOPOS connection
		private ZEBRACOMDISPLib.IDispZebraOPOS objDisp = new ZEBRACOMDISPLib.DispZebraOPOSClass();

		// reference to PosPrinter
		private PosPrinter objPosPrinter= null;

		// reference to PosExplorer
		private PosExplorer objPosExplorer = null;

		// reference to PowerState
		private PowerState powerstate;

		#endregion


		#region Destructor/Finalization

		/// <summary>
		/// Closes the printer if it is still held when the object is collected. Any exception from
		/// Close is swallowed, because an exception escaping a finalizer would end the process. The
		/// finally block clears the reference either way.
		/// </summary>
		~OPOSPOSPrinter()
		{
			// Finalize variables
			try
			{
				// Check if the device is already opened
				if (objPosPrinter != null) { objPosPrinter.Close(); }
			}
			catch (Exception)
			{
			}
			finally 
			{
				// Release 
				objPosPrinter = null;
			}
		}
		#endregion

		#region Common API

		/// <summary>
		/// Tells the printer to enter printing insertion mode.
		/// </summary>
		/// <param name="Timeout"></param>
		/// <returns>Any RC value</returns>
		public int BeginInsertion(int Timeout)
		{
			// result stays 0 when the printer call returns normally; any failure replaces it with
			// an OPOS code.
			int result = 0;

			try
			{
				// If neither Open nor OpenService has run, objPosPrinter is null. The
				// NullReferenceException lands in the general catch below and the call returns
				// 111.
				objPosPrinter.BeginInsertion(Timeout);
			}
			catch (PosControlException poe)
			{
				// RaiseException maps the exception's ErrorCode name to an OPOS number, e.g.
				// Offline gives 108. It writes that number into resultCode, and into
				// resultCodeExtended for extended errors, and also returns it.
				result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
			}
			catch (Exception e)
			{
				// RaiseException
				result = RaiseNormalException(e, ref resultCode);
			}
			// The caller receives the same number now held in resultCode, or 0 on success.
			return result;
		}


		/// <summary>
		/// Tells the printer to enter printing removal mode.
		/// </summary>
		/// <param name="Timeout"></param>
		/// <returns></returns>
		public int BeginRemoval(int Timeout)
		{
			// Same wrapper pattern as BeginInsertion: 0 on success, a mapped OPOS code on failure.
			int result = 0;

			try
			{
				// Timeout passes to the printer unchanged; this wrapper does not interpret it.
				objPosPrinter.BeginRemoval(Timeout);
			}
			catch (PosControlException poe)
			{
				result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
			}
			catch (Exception e)
			{
				// RaiseException
				result = RaiseNormalException(e, ref resultCode);
			}
			return result;
		}


		/// <summary>
		/// Returns summary status of the device.
		/// </summary>
		/// <param name="Level">sHealthCheckLevel</param>
		/// <returns>Any RC value</returns>
		public int CheckHealth(int Level)
		{
			// result stays 0 unless the health check throws.
			int result = 0;

			try
			{
				// getHealthCheckLevel is a bare enum cast, so a Level with no matching
				// HealthCheckLevel member is not rejected here and reaches the printer as is.
				HealthCheckLevel levelType = getHealthCheckLevel(Level);
				// The health text produced by the check is not read here; callers fetch it
				// afterwards through GetPropertyString with PIDX_CheckHealthText.
				objPosPrinter.CheckHealth(levelType);
			}
			catch (PosControlException poe)
			{
				result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
			}
			catch (Exception e)
			{
				// RaiseException
				result = RaiseNormalException(e, ref resultCode);
			}
			// 0 means the check call itself succeeded, not that the device is healthy; the outcome
			// is in CheckHealthText.
			return result;
		}


		/// <summary>
		/// Returns summary status of the device.
		/// </summary>
		/// <param name="Level">sHealthCheckLevel</param>
		/// <param name="pRC"></param>
		/// <returns>Any RC value</returns>
		public int CheckHealth(int Level, int pRC)
		{
			// Runs the same steps as the one-argument overload and returns the same codes.
			int result = 0;

			try
			{
				HealthCheckLevel levelType = getHealthCheckLevel(Level);
				objPosPrinter.CheckHealth(levelType);
			}
			catch (PosControlException poe)
			{
				result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
			}
			catch (Exception e)
			{
				// RaiseException
				result = RaiseNormalException(e, ref resultCode);
			}

			// Same return rule as the one-argument CheckHealth.
			return result;
		}


		/// <summary>
		/// This is not a Printer Service Object Method
		/// </summary>
		/// <returns>Any RC value</returns>
		public int ClearInput()
		{
			// 106 is the code RaiseException gives for ILLEGAL. The device is never touched, and
			// the code is also left in resultCode, so a following ResultCode read reports it too.
			resultCode = 106;
			return resultCode;
		}


		/// <summary>
		/// This is not a Printer Service Object Method
		/// </summary>
		/// <param name="pRC"></param>
		/// <returns>Any RC value</returns>
		public int ClearInput(int pRC)
		{
			// Same fixed 106 as the parameterless ClearInput, stored in resultCode as well.
			resultCode = 106;
			return resultCode;
		}


		/// <summary>
		/// This is a common property and not OPOSPtr method
		/// </summary>
		/// <returns>Any RC value</returns>
		public int ClearInputProperties()
		{
			// Returns 106 without contacting the printer, leaving it in resultCode for the next
			// ResultCode read.
			resultCode = 106;
			return resultCode;
		}


		/// <summary>
		/// This is a common property and not OPOSPtr method
		/// </summary>
		/// <param name="pRC"></param>
		/// <returns>Any RC value</returns>
		public int ClearInputProperties(int pRC)
		{
			// This is common property and not OPOSPrinter method
			resultCode = 106;
			// Same fixed 106 as the parameterless overload.
			return resultCode;
		}


		/// <summary>
		/// Indicates whether device-initiated events are enabled or disabled
		/// </summary>
		/// <param name="freeze"></param>
		/// <returns>Any RC value</returns>
		public int COFreezeEvents(bool freeze)
		{
			// result stays 0 unless setting FreezeEvents raises a PosControlException.
			int result = 0;
			try
			{
				// Only PosControlException is caught here. Any other exception, such as the
				// NullReferenceException when no printer is open, propagates to the COM caller
				// instead of becoming 111.
				objPosPrinter.FreezeEvents = freeze;
			}
			catch (PosControlException poe)
			{
				result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
			}
			return result;
		}


		/// <summary>
		/// Indicates whether device-initiated events are enabled or disabled
		/// </summary>
		/// <param name="Freeze"></param>
		/// <param name="pRC"></param>
		/// <returns>Any RC value</returns>
		public int COFreezeEvents(bool Freeze, int pRC)
		{
			// Same as the one-argument COFreezeEvents, with the same single catch.
			int result = 0;
			try
			{
				// As above, a non-PosControlException escapes to the caller rather than being
				// turned into 111.
				objPosPrinter.FreezeEvents = Freeze;
			}
			catch (PosControlException poe)
			{
				result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
			}
			return result;
		}


		/// <summary>
		/// Causes the Service Object to cancel all os pending output on this device.
		/// </summary>
		/// <returns>Any RC value</returns>
		public int ClearOutput()
		{
			// result stays 0 unless the printer rejects the request.
			int result = 0;
			try
			{
				// Pending output is discarded by the printer itself; this wrapper keeps no output
				// queue of its own.
				objPosPrinter.ClearOutput();
			}
			catch (PosControlException poe)
			{
				result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
			}
			catch (Exception e)
			{
				// RaiseException
				result = RaiseNormalException(e, ref resultCode);
			}
			return result;
		}


		/// <summary>
		/// Causes the Service Object to cancel all os pending output on this device.
		/// </summary>
		/// <param name="pRC"></param>
		/// <returns>Any RC value</returns>
		public int ClearOutput(int pRC)
		{
			// Same steps and result codes as the parameterless ClearOutput.
			int result = 0;
			try
			{
				objPosPrinter.ClearOutput();
			}
			catch (PosControlException poe)
			{
				result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
			}
			catch (Exception e)
			{
				// RaiseException
				result = RaiseNormalException(e, ref resultCode);
			}
			return result;
		}


		/// <summary>
		/// Causes the Service Object to clear the print area for the page mode.
		/// </summary>
		/// <returns>Any RC value</returns>
		public int ClearPrintArea()
		{
			// result stays 0 unless the printer rejects the request.
			int result = 0;
			try
			{
				// A printer that is not in page mode, or that lacks it, answers with a
				// PosControlException, which is mapped to its OPOS code below.
				objPosPrinter.ClearPrintArea();
			}
			catch (PosControlException poe)
			{
				result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
			}
			catch (Exception e)
			{
				// RaiseException
				result = RaiseNormalException(e, ref resultCode);
			}
			return result;
		}


		/// <summary>
		/// Attempts to gain Exclusive access to the device.
		/// </summary>
		/// <param name="Timeout"></param>
		/// <returns>RC Success else Failure value</returns>
		public int ClaimDevice(int Timeout)
		{
			// result stays 0 on success; a failure returns the mapped code.
			int result = 0;
			// resultCode is cleared first, so after a successful claim a ResultCode read gives 0
			// rather than a stale error from an earlier call.
			resultCode = 0;
			
			try
			{
				// Claim must follow Open and precede enabling the device through SetPropertyNumber
				// with PIDX_DeviceEnabled.
				objPosPrinter.Claim(Timeout);
			}
			catch (PosControlException poe)
			{
				result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
			}
			catch (Exception e)
			{
				// RaiseException
				result = RaiseNormalException(e, ref resultCode);
			}
			return result;
		}


		/// <summary>
		/// Attempts to gain Exclusive access to the device.
		/// </summary>
		/// <param name="Timeout"></param>
		/// <param name="pRC"></param>
		/// <returns>RC Success else Failure value</returns>
		public int ClaimDevice(int Timeout, int pRC)
		{
			// Same as the one-argument ClaimDevice, including the reset of resultCode.
			int result = 0;
			resultCode = 0;
			
			try
			{
				// Same claim sequence: Open first, then Claim, then DeviceEnabled.
				objPosPrinter.Claim(Timeout);
			}
			catch (PosControlException poe)
			{
				result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
			}
			catch (Exception e)
			{
				// RaiseException
				result = RaiseNormalException(e, ref resultCode);
			}
			return result;
		}


		/// <summary>
		/// Closes the device and releases the printer instance.
		/// </summary>
		/// <returns>Any RC value</returns>
		public int Close()
		{
			// result stays 0 unless Close throws.
			int result = 0;
			try
			{
				// The finally block below drops the reference even when Close throws. A later Open
				// therefore creates a new instance instead of reusing this one, and a second Close
				// without Open returns 111 from the null reference.
				objPosPrinter.Close();
			}
			catch (PosControlException poe)
			{
				result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
			}
			catch (Exception e)
			{
				// RaiseException
				result = RaiseNormalException(e, ref resultCode);
			}
			finally 
			{
				// Release 
				objPosPrinter = null;
			}
			return result;
		}

		/// <summary>
		/// Cuts paper.
		/// </summary>
		/// <param name="Percentage"></param>
		/// <returns>RC</returns>
		public int CutPaper(int Percentage)
		{
			// result stays 0 unless the cut request fails.
			int result = 0;
			
			try
			{
				// Percentage goes to the printer unchecked; any value it refuses comes back as a
				// PosControlException and is returned as its mapped code.
				objPosPrinter.CutPaper(Percentage);
			} 
			catch (PosControlException poe)
			{
				result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
			}
			catch (Exception e)
			{
				// RaiseException
				result = RaiseNormalException(e, ref resultCode);
			}
			return result;
		}


		/// <summary>
		/// Provides direct communication with a device
		/// </summary>
		/// <param name="Command"></param>
		/// <param name="pData"></param>
		/// <param name="pString"></param>
		/// <returns>Any RC value</returns>
		public int DirectIO(int Command, ref int pData, ref string pString)
		{
			// result stays 0 unless the DirectIO call throws.
			int result = 0;
			try
			{
				// pData and pString are sent as the command's arguments and then overwritten by
				// the reply, so callers should treat both as in/out values.
				DirectIOData reply = objPosPrinter.DirectIO(Command, pData, pString);
				// The device's reply goes back to the caller through the two parameters.
				pData = reply.Data;
				// Convert.ToString turns a null reply object into an empty string, so pString is
				// not null after a successful call.
				pString = Convert.ToString(reply.Object);
			}
			catch (PosControlException poe)
			{
				// On failure neither ref parameter is assigned, so the caller keeps its own input
				// values.
				result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
			}
			catch (Exception e)
			{
				// RaiseException
				result = RaiseNormalException(e, ref resultCode);
			}
			return result;
		}


		/// <summary>
		/// Provides direct communication with a device
		/// </summary>
		/// <param name="Command"></param>
		/// <param name="pData"></param>
		/// <param name="pString"></param>
		/// <param name="pRC"></param>
		/// <returns>Any RC value</returns>
		public int DirectIO(int Command, ref int pData, ref string pString, int pRC)
		{
			// Same DirectIO flow as the three-argument overload, including the in/out handling of
			// pData and pString.
			int result = 0;
			try
			{
				DirectIOData reply = objPosPrinter.DirectIO(Command, pData, pString);
				// The device's reply goes back to the caller through the two parameters.
				pData = reply.Data;
				// A null reply object becomes an empty string here as well.
				pString = Convert.ToString(reply.Object);
			}
			catch (PosControlException poe)
			{
				result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
			}
			catch (Exception e)
			{
				// RaiseException
				result = RaiseNormalException(e, ref resultCode);
			}
			return result;
		}


		/// <summary>
		/// Terminates insertion mode.
		/// </summary>
		/// <returns></returns>
		public int EndInsertion()
		{
			// result stays 0 unless the printer rejects ending insertion.
			int result = 0;
			try
			{
				// EndInsertion pairs with BeginInsertion; a call without an active insertion comes
				// back from the printer as a PosControlException.
				objPosPrinter.EndInsertion();
			}
			catch (PosControlException poe)
			{
				result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
			}
			catch (Exception e)
			{
				// RaiseException
				result = RaiseNormalException(e, ref resultCode);
			}
			return result;
		}


		/// <summary>
		/// Terminates removal mode
		/// </summary>
		/// <returns>Any RC value</returns>
		public int EndRemoval()
		{
			// result stays 0 unless the printer rejects ending removal.
			int result = 0;
			try
			{
				// EndRemoval pairs with BeginRemoval; failures return their mapped OPOS code.
				objPosPrinter.EndRemoval();
			}
			catch (PosControlException poe)
			{
				result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
			}
			catch (Exception e)
			{
				// RaiseException
				result = RaiseNormalException(e, ref resultCode);
			}
			return result;
		}


		/// <summary>
		/// Indicates whether device-initiated events are enabled or disabled
		/// </summary>
		/// <param name="Freeze"></param>
		/// <returns>Any RC value</returns>
		public int CoFreezeEvents(bool Freeze)
		{
			// Unlike COFreezeEvents, this method has no try block. Every exception reaches the
			// caller, and when the assignment succeeds the method returns 0 without updating
			// resultCode.
			objPosPrinter.FreezeEvents = Freeze;
			return 0;
		}

		/// <summary>
		/// Feeds paper to the next top of form.
		/// </summary>
		/// <param name="Side"></param>
		/// <returns></returns>
		public int MarkFeed(int Side)
		{
			// result stays 0 unless the mark feed fails.
			int result = 0;
			try
			{
				// Side is not forwarded; the request always uses PrinterMarkFeeds.ToNextTopOfForm,
				// whatever value the caller passes.
				objPosPrinter.MarkFeed(PrinterMarkFeeds.ToNextTopOfForm);
			}
			catch (PosControlException poe)
			{
				result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
			}
			catch (Exception e)
			{
				// RaiseException
				result = RaiseNormalException(e, ref resultCode);
			}
			return result;
		}


		// OLE Control Methods

		/// <summary>
		/// Opens a service for the device.
		/// </summary>
		/// <param name="LogicalDeviceName">LogicalName for POSPrinter device from the Registry.</param>
		/// <returns></returns>
		public int Open(string LogicalDeviceName)
		{
			// result stays 0 when lookup, creation and open all succeed.
			int result = 0;
			try
			{
				// A new PosExplorer is created on each call and replaces any earlier one held in
				// objPosExplorer.
				objPosExplorer = new PosExplorer();
				// Looks up a device of type PosPrinter registered under the given logical name. If
				// none is found, the resulting exception is reported as a failure code below.
				DeviceInfo devInfo = objPosExplorer.GetDevice(
					"PosPrinter",
					LogicalDeviceName);
				// An existing printer instance is kept, so a second Open reuses the same object
				// and only calls Open on it again.
				if (objPosPrinter == null)
				{
					objPosPrinter = (PosPrinter) objPosExplorer.CreateInstance(devInfo);
				}
				// The device must be opened before Claim, and claimed before DeviceEnabled can be
				// set through SetPropertyNumber.
				objPosPrinter.Open();
				// Events start unfrozen. This method attaches no event handlers; OpenService is
				// the path that subscribes to error, DirectIO and status events.
				objPosPrinter.FreezeEvents = false;
			}
			catch (PosControlException poe)
			{
				result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
			}
			catch (Exception e)
			{
				// RaiseException
				result = RaiseNormalException(e, ref resultCode);
			}

			// 0 means the printer is open; any other value is the mapped failure code, which also
			// sits in resultCode.
			return result;
		}


		/// <summary>
		/// Opens a service connection to the POSPrinter device.
		/// </summary>
		/// <param name="DeviceType">Service type to access (printer,scanner)</param>
		/// <param name="DeviceName">The device Logical Name in Registry</param>
		/// <param name="ppUnk">Dispatch interface to application</param>
		/// <returns>RC</returns>
		public int OpenService([In, MarshalAs(UnmanagedType.BStr)]string DeviceType, [In, MarshalAs(UnmanagedType.BStr)]string DeviceName, [Out, MarshalAs(UnmanagedType.IDispatch)]Object ppUnk)
		{
			// The dispatch object is handed to objDisp before the device is opened, so events
			// raised once the handlers are attached below can be forwarded through it.
			objDisp.SetDispatchObject(ppUnk);
			int result = 0;
            // The DeviceType argument is overwritten, so the lookup always asks for a PosPrinter,
            // whatever type the caller names.
            DeviceType = "PosPrinter";
			try
			{
				objPosExplorer = new PosExplorer();
				DeviceInfo devInfo = objPosExplorer.GetDevice(DeviceType,
					DeviceName);
				// As in Open, an existing instance is kept and only reopened.
				if (objPosPrinter == null)
				{
					objPosPrinter = (PosPrinter) objPosExplorer.CreateInstance(devInfo);
				}
				objPosPrinter.Open();
				objPosPrinter.FreezeEvents = false;
				// Handlers are added with +=. Calling OpenService again on the same object adds a
				// second subscription, and each error or DirectIO event is then forwarded once per
				// subscription.
				objPosPrinter.ErrorEvent += new DeviceErrorEventHandler(objPosPrinter_ErrorEvent);
				objPosPrinter.DirectIOEvent += new DirectIOEventHandler(objPosPrinter_DirectIOEvent);
				// Trigger the Update Status Event for device-level service object.
				String strname = "StatusUpdateEvent";
				// The status handler is attached through reflection. GetEvent returns null when
				// the runtime type exposes no public event by that name, and the step is then
				// skipped.
				EventInfo ei =objPosPrinter.GetType().GetEvent(strname);
				if (ei != null)
				{ei.AddEventHandler(objPosPrinter, new StatusUpdateEventHandler(co_OnStatusUpdateEvent));}

			}
			catch (PosControlException poe)
			{
				result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
			}
			catch (Exception e)
			{
				// RaiseException
				result = RaiseNormalException(e, ref resultCode);
			}

			// Returns 0 on success or the mapped failure code, also left in resultCode.
			return result;
		}

		/// <summary>
		/// Forwards a printer status update to objDisp as an integer. The status number's text is
		/// compared with a fixed list; a listed value is parsed back to the same number, and any
		/// other status is sent as 0. For example, status 2001 matches "2001" and is sent as 2001,
		/// while status 25 matches nothing and is sent as 0.
		/// </summary>
		private void co_OnStatusUpdateEvent(Object source,StatusUpdateEventArgs e)
		{
			int value = 0;
			// Convert.ToInt16 on these literals cannot fail, and each short widens to the int
			// passed on.
			switch (e.Status.ToString())
			{
				case "2001":
					value = Convert.ToInt16("2001");
					break;
				case "2003":
					value = Convert.ToInt16("2003");
					break;
				case "2002":
					value = Convert.ToInt16("2002");
					break;
				case "2004":
					value = Convert.ToInt16("2004");
					break;
				case "11":
					value = Convert.ToInt16("11");
					break;
				case "12":
					value = Convert.ToInt16("12");
					break;
				case "24":
					value = Convert.ToInt16("24");
					break;
				case "26":
					value = Convert.ToInt16("26");
					break;
				case "21":
					value = Convert.ToInt16("21");
					break;
				case "23":
					value = Convert.ToInt16("23");
					break;
			}
			// Called even when no case matched, so objDisp receives 0 for any status outside the
			// list.
			objDisp.InvokeSOStatusUpdate(value);
 
		}


		/// <summary>
		/// Returns the specified String property.
		/// </summary>
		/// <param name="propIndex"></param>
		/// <returns></returns>
		public string GetPropertyString(int propIndex)
		{
			// Unknown indices fall through to the default and return an empty string.
			string posProperty = String.Empty;

			// Reads here are not wrapped in try. A PosControlException, or a null objPosPrinter
			// before Open, escapes to the caller instead of setting resultCode.
			switch (propIndex)
			{
				case PIDX_ServiceObjectDescription: 
					posProperty = objPosPrinter.ServiceObjectDescription;
					break;
 
				case PIDX_DeviceDescription:		 
					posProperty = objPosPrinter.DeviceDescription;
					break;
 
				case PIDX_DeviceName: 
					posProperty = objPosPrinter.DeviceName;
					break;

				case PIDX_CheckHealthText:		
					posProperty = objPosPrinter.CheckHealthText;
					break;

				case PIDXPtr_CharacterSetList: 
					
					// Every value is followed by a comma, and the last comma is then cut off. For
					// example, {437, 850} builds "437,850," and returns "437,850". With an empty
					// list the string stays empty and Substring(0, -1) throws
					// ArgumentOutOfRangeException.
					string strCharList = "";
					int[] charlist;
					charlist = objPosPrinter.CharacterSetList;
					// Reusing propIndex as the loop counter does not change the case, which was
					// chosen when the switch was entered.
					for (propIndex = 0; propIndex < charlist.Length; propIndex++)
					{
						int charset = charlist[propIndex];
						strCharList = strCharList + charset.ToString() + ",";
					}
					posProperty = strCharList.Substring(0, (strCharList.Length - 1));
					break;

				case PIDXPtr_FontTypefaceList: 
					string strFontTypefaceList="";
					// A comma is added only between items, so {"A", "B"} gives "A,B" and an empty
					// list gives "". The FontTypefaceList property is read again on every pass.
					for (int j = 0; j < objPosPrinter.FontTypefaceList.Length; j++)
					{
						if (strFontTypefaceList.Length > 0) 
						{
							strFontTypefaceList = strFontTypefaceList + ("," + objPosPrinter.FontTypefaceList[j].ToString());
						}
						 else 
						{
							strFontTypefaceList = objPosPrinter.FontTypefaceList[j].ToString();
						}
					}
					posProperty = strFontTypefaceList;
					break;

				case PIDXPtr_JrnLineCharsList: 
					string strJrnLineCharsList = "";
					int[] charlist1;
					charlist1 = objPosPrinter.JrnLineCharsList;
					for (propIndex = 0; propIndex < charlist1.Length; propIndex++)
					{
						int charset = charlist1[propIndex];
						strJrnLineCharsList = strJrnLineCharsList + charset.ToString() + ",";
					}
					// TrimEnd removes the trailing comma and leaves an empty list as an empty
					// string.
					posProperty = strJrnLineCharsList.TrimEnd(',');
					break;

				case PIDXPtr_ErrorString: 
					posProperty = objPosPrinter.ErrorString;
					break;
				
				case PIDXPtr_PageModeArea: 
					string strPageModeArea = "";
					// PageModeArea is a Point, formatted as "X,Y"; for example, X 576 and Y 1000
					// give "576,1000".
					Point p1 = objPosPrinter.PageModeArea;
					strPageModeArea = p1.X + "," + p1.Y;
					posProperty = strPageModeArea;
					break;

				case PIDXPtr_PageModePrintArea: 
					string strPageModePrintArea = "";
					Rectangle s1 = objPosPrinter.PageModePrintArea;
					// Formatted as "X,Y,Width,Height", the same order that SetPropertyString
					// parses back into a Rectangle.
					strPageModePrintArea = s1.X + "," + s1.Y + "," + s1.Width + "," + s1.Height;
					posProperty = strPageModePrintArea;
					break;

				case PIDXPtr_RecBarCodeRotationList: 
					string strrecbarcoderotationlist = "";
					Rotation[] barrotation;
					barrotation = objPosPrinter.RecBarCodeRotationList;
					for (propIndex = 0; propIndex < barrotation.Length; propIndex++)
					{
						// Each Rotation value is written as its underlying integer, not its name,
						// so the COM caller receives numbers.
						int recbarcodecharlist = (int) barrotation[propIndex];
						strrecbarcoderotationlist = strrecbarcoderotationlist + recbarcodecharlist.ToString() + ",";
					}
					// An empty rotation list yields an empty string.
					posProperty = strrecbarcoderotationlist.TrimEnd(',');
					break;

				case PIDXPtr_RecBitmapRotationList: 
					string strrecbitmaprotationlist = "";
					Rotation[] bitmaprotation;
					bitmaprotation = objPosPrinter.RecBitmapRotationList;
					for (propIndex = 0; propIndex < bitmaprotation.Length; propIndex++)
					{
						// Same integer-per-rotation format as the bar code list above.
						int recbitmaprotationcharlist = (int) bitmaprotation[propIndex];
						strrecbitmaprotationlist = strrecbitmaprotationlist + recbitmaprotationcharlist.ToString() + ",";
					}
					posProperty = strrecbitmaprotationlist.TrimEnd(',');
					break;

				case PIDXPtr_RecLineCharsList: 
					string strRecLineCharsList = "";
					int[] charlist2;
					charlist2 = objPosPrinter.RecLineCharsList;
					for (propIndex = 0; propIndex < charlist2.Length; propIndex++)
					{
						// Same comma-joined integer format as JrnLineCharsList.
						int charset = charlist2[propIndex];
						strRecLineCharsList = strRecLineCharsList + charset.ToString() + ",";
					}
					posProperty = strRecLineCharsList.TrimEnd(',');
					break;

				case PIDXPtr_SlpBarCodeRotationList: 
					string strslpbarcoderotationlist = "";
					Rotation[] slpbarrotation;
					slpbarrotation = objPosPrinter.SlpBarCodeRotationList;
					for (propIndex = 0; propIndex < slpbarrotation.Length; propIndex++)
					{
						// Same integer format as RecBarCodeRotationList.
						int slpbarcodecharlist = (int) slpbarrotation[propIndex];
						strslpbarcoderotationlist = strslpbarcoderotationlist + slpbarcodecharlist.ToString() + ",";
					}
					posProperty = strslpbarcoderotationlist.TrimEnd(',');
					break;

				case PIDXPtr_SlpLineCharsList: 
					string strSlpLineCharsList = "";
					int[] charlist3;
					charlist3 = objPosPrinter.SlpLineCharsList;
					for (propIndex = 0; propIndex < charlist3.Length; propIndex++)
					{
						// Same comma-joined integer format as the other line-chars lists.
						int charset = charlist3[propIndex];
						strSlpLineCharsList = strSlpLineCharsList + charset.ToString() + ",";
					}
					posProperty = strSlpLineCharsList.TrimEnd(',');
					break;

				default:
					// posProperty already starts empty; this only makes the fallback explicit.
					posProperty = String.Empty;
					break;
			}
			return posProperty;
		}
 

		/// <summary>
		/// Returns the specified Number property in intege.
		/// </summary>
		/// <param name="propIndex"></param>
		/// <returns></returns>
		public int GetPropertyNumber(int propIndex)
		{
			// Any index without a case returns 0, which cannot be told apart from a genuine 0 or
			// false value.
			int posProperty = 0;
			switch (propIndex)
			{
				case PIDXPtr_AsyncMode: 
					// Booleans come back as 1 for true and 0 for false.
					if (objPosPrinter.AsyncMode) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDX_BinaryConversion: 
					// Always 0, without asking the printer.
					posProperty = 0;
					break;
 

				case PIDXPtr_CapCharacterSet: 
					// Convert.ToInt32 on an enum gives its underlying value, so enum-typed
					// properties come back as their numeric member.
					posProperty = Convert.ToInt32(objPosPrinter.CapCharacterSet);
					break;

				case PIDX_CapCompareFirmwareVersion: 
					if (objPosPrinter.CapCompareFirmwareVersion) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;


				case PIDXPtr_CapConcurrentJrnRec: 
					if (objPosPrinter.CapConcurrentJrnRec) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_CapConcurrentJrnSlp: 
					if (objPosPrinter.CapConcurrentJrnSlp) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_CapConcurrentPageMode: 
					if (objPosPrinter.CapConcurrentPageMode) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_CapConcurrentRecSlp: 
					if (objPosPrinter.CapConcurrentRecSlp) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_CapCoverSensor: 
					if (objPosPrinter.CapCoverSensor) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_CapJrn2Color: 
					if (objPosPrinter.CapJrn2Color) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_CapJrnBold: 
					if (objPosPrinter.CapJrnBold) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;


				case PIDXPtr_CapJrnCartridgeSensor: 
					// Cartridge-sensor capability is an enum, returned as its numeric value.
					posProperty = Convert.ToInt32(objPosPrinter.CapJrnCartridgeSensor);
					break;


				case PIDXPtr_CapJrnColor: 
					posProperty = Convert.ToInt32(objPosPrinter.CapJrnColor);
					break;


				case PIDXPtr_CapJrnDhigh: 
					if (objPosPrinter.CapJrnDHigh) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_CapJrnDwide: 
					if (objPosPrinter.CapJrnDWide) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_CapJrnDwideDhigh: 
					if (objPosPrinter.CapJrnDWideDHigh) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_CapJrnEmptySensor: 
					if (objPosPrinter.CapJrnEmptySensor) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_CapJrnItalic: 
					if (objPosPrinter.CapJrnItalic) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_CapJrnNearEndSensor: 
					if (objPosPrinter.CapJrnNearEndSensor) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_CapJrnPresent: 
					if (objPosPrinter.CapJrnPresent) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_CapJrnUnderline: 
					if (objPosPrinter.CapJrnUnderline) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_CapMapCharacterSet: 
					if (objPosPrinter.CapMapCharacterSet) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDX_CapPowerReporting: 
					// Power-reporting capability is an enum, returned as its numeric value.
					posProperty = Convert.ToInt32(objPosPrinter.CapPowerReporting);
					break;

				case PIDXPtr_CapRec2Color: 
					if (objPosPrinter.CapRec2Color) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_CapRecBarCode: 
					if (objPosPrinter.CapRecBarCode) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_CapRecBitmap: 
					if (objPosPrinter.CapRecBitmap) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_CapRecBold: 
					if (objPosPrinter.CapRecBold) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;


				case PIDXPtr_CapRecCartridgeSensor: 
					posProperty = Convert.ToInt32(objPosPrinter.CapRecCartridgeSensor);
					break;


				case PIDXPtr_CapRecColor: 
					posProperty = Convert.ToInt32(objPosPrinter.CapRecColor);
					break;


				case PIDXPtr_CapRecDhigh: 
					if (objPosPrinter.CapRecDHigh) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_CapRecDwide: 
					if (objPosPrinter.CapRecDWide) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_CapRecDwideDhigh: 
					if (objPosPrinter.CapRecDWideDHigh) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_CapRecEmptySensor: 
					if (objPosPrinter.CapRecEmptySensor) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_CapRecItalic: 
					if (objPosPrinter.CapRecItalic) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_CapRecLeft90: 
					if (objPosPrinter.CapRecLeft90) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;


				case PIDXPtr_CapRecMarkFeed: 
					posProperty = Convert.ToInt32(objPosPrinter.CapRecMarkFeed);
					break;


				case PIDXPtr_CapRecNearEndSensor: 
					if (objPosPrinter.CapRecNearEndSensor) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_CapRecPageMode: 
					if (objPosPrinter.CapRecPageMode) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_CapRecPapercut: 
					if (objPosPrinter.CapRecPaperCut) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_CapRecPresent: 
					if (objPosPrinter.CapRecPresent) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_CapRecRight90: 
					if (objPosPrinter.CapRecRight90) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_CapRecRotate180: 
					if (objPosPrinter.CapRecRotate180) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_CapRecStamp: 
					if (objPosPrinter.CapRecStamp) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_CapRecUnderline: 
					if (objPosPrinter.CapRecUnderline) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_CapSlp2Color: 
					if (objPosPrinter.CapSlp2Color) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_CapSlpBarCode: 
					if (objPosPrinter.CapSlpBarCode) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_CapSlpBitmap: 
					if (objPosPrinter.CapSlpBitmap) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_CapSlpBold: 
					if (objPosPrinter.CapSlpBold) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_CapSlpBothSidesPrint: 
					if (objPosPrinter.CapSlpBothSidesPrint) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;


				case PIDXPtr_CapSlpCartridgeSensor: 
					posProperty = Convert.ToInt32(objPosPrinter.CapSlpCartridgeSensor);
					break;


				case PIDXPtr_CapSlpColor: 
					posProperty = Convert.ToInt32(objPosPrinter.CapSlpColor);
					break;


				case PIDXPtr_CapSlpDhigh: 
					if (objPosPrinter.CapSlpDHigh) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_CapSlpDwide: 
					if (objPosPrinter.CapSlpDWide) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_CapSlpDwideDhigh: 
					if (objPosPrinter.CapSlpDWideDHigh) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_CapSlpEmptySensor: 
					if (objPosPrinter.CapSlpEmptySensor) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_CapSlpFullslip: 
					if (objPosPrinter.CapSlpFullSlip) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_CapSlpItalic: 
					if (objPosPrinter.CapSlpItalic) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_CapSlpLeft90: 
					if (objPosPrinter.CapSlpLeft90) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_CapSlpNearEndSensor: 
					if (objPosPrinter.CapSlpNearEndSensor) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_CapSlpPageMode: 
					if (objPosPrinter.CapSlpPageMode) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_CapSlpPresent: 
					if (objPosPrinter.CapSlpPresent) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_CapSlpRight90: 
					if (objPosPrinter.CapSlpRight90) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_CapSlpRotate180: 
					if (objPosPrinter.CapSlpRotate180) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_CapSlpUnderline: 
					if (objPosPrinter.CapSlpUnderline) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_CapTransaction: 
					if (objPosPrinter.CapTransaction) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;


				case PIDXPtr_CartridgeNotify: 
					// CartridgeNotify is an enum, returned as its numeric value, whether or not
					// the device is enabled.
					posProperty = Convert.ToInt32(objPosPrinter.CartridgeNotify);
					break;

				case PIDX_CapStatisticsReporting: 
					if (objPosPrinter.CapStatisticsReporting) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDX_CapUpdateFirmware: 
					if (objPosPrinter.CapUpdateFirmware) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDX_CapUpdateStatistics: 
					if (objPosPrinter.CapUpdateStatistics) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_CharacterSet: 
					// Read only while DeviceEnabled is true; a disabled device gives 0 without
					// querying the printer.
					if (objPosPrinter.DeviceEnabled) 
					{ posProperty = Convert.ToInt32(objPosPrinter.CharacterSet); }
					else { posProperty = 0; }
					break;

				case PIDX_Claimed: 
					if (objPosPrinter.Claimed) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				// The nested if leaves posProperty at 0 when the cover is closed, so
				// enabled-and-closed and disabled both give 0, and only enabled-and-open gives 1.
				case PIDXPtr_CoverOpen: 
					if (objPosPrinter.DeviceEnabled) 
					{ if (objPosPrinter.CoverOpen) { posProperty = 1; } }
					else { posProperty = 0; }
					break;
 

				case PIDXPtr_ErrorLevel: 
					posProperty = Convert.ToInt32(objPosPrinter.ErrorLevel);
					break;
 

				case PIDXPtr_ErrorStation: 
					posProperty = Convert.ToInt32(objPosPrinter.ErrorStation);
					break;

				case PIDXPtr_FlagWhenIdle: 
					if (objPosPrinter.FlagWhenIdle) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_JrnCartridgeState: 
					if (objPosPrinter.DeviceEnabled) 
					{ posProperty = Convert.ToInt32(objPosPrinter.JrnCartridgeState); }
					else { posProperty = 0; }
					break;

				case PIDXPtr_JrnCurrentCartridge: 
					if (objPosPrinter.DeviceEnabled) 
					{ posProperty = Convert.ToInt32(objPosPrinter.JrnCurrentCartridge); }
					else { posProperty = 0; }
					break;

				case PIDXPtr_JrnEmpty: 
					if (objPosPrinter.DeviceEnabled) 
					{ if (objPosPrinter.JrnEmpty) { posProperty = 1; } }
					else { posProperty = 0; }
					break;

				case PIDXPtr_JrnLetterQuality: 
					if (objPosPrinter.DeviceEnabled) 
					{ if (objPosPrinter.JrnLetterQuality) { posProperty = 1; } }
					else { posProperty = 0; }
					break;

				case PIDXPtr_JrnLineChars: 
					if (objPosPrinter.DeviceEnabled) 
					{ posProperty = Convert.ToInt32(objPosPrinter.JrnLineChars); }
					else { posProperty = 0; }
					break;

				case PIDXPtr_JrnLineHeight: 
					if (objPosPrinter.DeviceEnabled) 
					{ posProperty = Convert.ToInt32(objPosPrinter.JrnLineHeight); }
					else { posProperty = 0; }
					break;

				case PIDXPtr_JrnLineSpacing: 
					// Unlike the other journal metrics, line spacing is read whether or not the
					// device is enabled.
					posProperty = Convert.ToInt32(objPosPrinter.JrnLineSpacing);
					break;

				case PIDXPtr_JrnLineWidth: 
					if (objPosPrinter.DeviceEnabled) 
					{ posProperty = Convert.ToInt32(objPosPrinter.JrnLineWidth); }
					else { posProperty = 0; }
					break;

				case PIDXPtr_JrnNearEnd: 
					if (objPosPrinter.DeviceEnabled) 
					{ if (objPosPrinter.JrnNearEnd) { posProperty = 1; } }
					else { posProperty = 0; }
					break;

				case PIDXPtr_MapMode: 
					// MapMode is read without a DeviceEnabled check and returned as its enum
					// value.
					posProperty = Convert.ToInt32(objPosPrinter.MapMode);
					break;
 
				case PIDXPtr_MapCharacterSet: 
					if (objPosPrinter.MapCharacterSet) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;


				case PIDX_ResultCode: 
					// The stored code is returned and cleared, so a second read gives 0 until
					// another call fails.
					posProperty = resultCode;
					resultCode = 0;
					break;

				case PIDX_ResultCodeExtended: 
					// Read-once like ResultCode: the extended code resets to 0 after being
					// returned.
					posProperty = resultCodeExtended;
					resultCodeExtended = 0;
					break;

				case PIDX_ServiceObjectVersion:

					// Encodes the version as Major * 1000000 + Minor * 1000; for example, version
					// 1.14 gives 1014000. Build and revision are left out.
					posProperty = PIDX_STRING * objPosPrinter.ServiceObjectVersion.Major + 1000 * objPosPrinter.ServiceObjectVersion.Minor;
					break;

				case PIDX_DeviceEnabled: 
					if (objPosPrinter.DeviceEnabled) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDX_OutputID: 
					// OutputId is returned without a DeviceEnabled check.
					posProperty = Convert.ToInt32(objPosPrinter.OutputId);
					break;


				case PIDXPtr_PageModeDescriptor: 
					posProperty = Convert.ToInt32(objPosPrinter.PageModeDescriptor);
					break;


				case PIDXPtr_PageModeHorizontalPosition: 
					posProperty = Convert.ToInt32(objPosPrinter.PageModeHorizontalPosition);
					break;


				case PIDXPtr_PageModePrintDirection: 
					posProperty = Convert.ToInt32(objPosPrinter.PageModePrintDirection);
					break;


				case PIDXPtr_PageModeStation: 
					posProperty = Convert.ToInt32(objPosPrinter.PageModeStation);
					break;


				case PIDXPtr_PageModeVerticalPosition: 
					posProperty = Convert.ToInt32(objPosPrinter.PageModeVerticalPosition);
					break;
 

				case PIDX_PowerNotify: 
					posProperty = Convert.ToInt32(objPosPrinter.PowerNotify);
					break;

				case PIDX_PowerState: 
					// PowerState is an enum, returned as its numeric value without an enabled
					// check.
					posProperty = Convert.ToInt32(objPosPrinter.PowerState);
					break;

				case PIDXPtr_RecCartridgeState: 
					if (objPosPrinter.DeviceEnabled) 
					{ posProperty = Convert.ToInt32(objPosPrinter.RecCartridgeState); }
					else { posProperty = 0; }
					break;

				case PIDXPtr_RecCurrentCartridge: 
					if (objPosPrinter.DeviceEnabled) 
					{ posProperty = Convert.ToInt32(objPosPrinter.RecCurrentCartridge); }
					else { posProperty = 0; }
					break;


				case PIDXPtr_RecEmpty: 
					// Convert.ToInt32 of a bool gives 1 or 0 directly, so this form matches the
					// nested-if cases in its result.
					if (objPosPrinter.DeviceEnabled) 
					{ posProperty = Convert.ToInt32(objPosPrinter.RecEmpty); }
					else { posProperty = 0; }
					break;

				case PIDXPtr_RecLetterQuality: 
					if (objPosPrinter.DeviceEnabled) 
					{ posProperty = Convert.ToInt32(objPosPrinter.RecLetterQuality); }
					else { posProperty = 0; }
					break;

				case PIDXPtr_RecLineChars: 
					if (objPosPrinter.DeviceEnabled) 
					{ posProperty = Convert.ToInt32(objPosPrinter.RecLineChars); }
					else { posProperty = 0; }
					break;

				case PIDXPtr_RecLineHeight: 
					if (objPosPrinter.DeviceEnabled) 
					{ posProperty = Convert.ToInt32(objPosPrinter.RecLineHeight); }
					else { posProperty = 0; }
					break;

				case PIDXPtr_RecLineSpacing: 
					if (objPosPrinter.DeviceEnabled) 
					{ posProperty = Convert.ToInt32(objPosPrinter.RecLineSpacing); }
					else { posProperty = 0; }
					break;

				case PIDXPtr_RecLinesToPaperCut: 
					if (objPosPrinter.DeviceEnabled) 
					{ posProperty = Convert.ToInt32(objPosPrinter.RecLinesToPaperCut); }
					else { posProperty = 0; }
					break;

				case PIDXPtr_RecLineWidth: 
					if (objPosPrinter.DeviceEnabled) 
					{ posProperty = Convert.ToInt32(objPosPrinter.RecLineWidth); }
					else { posProperty = 0; }
					break;

				case PIDXPtr_RecNearEnd: 
					if (objPosPrinter.DeviceEnabled) 
					{ if (objPosPrinter.RecNearEnd) { posProperty = 1; } }
					else { posProperty = 0; }
					break;

				case PIDXPtr_RecSidewaysMaxChars: 
					if (objPosPrinter.DeviceEnabled) 
					{ posProperty = Convert.ToInt32(objPosPrinter.RecSidewaysMaxChars); }
					else { posProperty = 0; }
					break;

				case PIDXPtr_RecSidewaysMaxLines: 
					if (objPosPrinter.DeviceEnabled) 
					{ posProperty = Convert.ToInt32(objPosPrinter.RecSidewaysMaxLines); }
					else { posProperty = 0; }
					break;

				case PIDXPtr_RotateSpecial: 
					if (objPosPrinter.DeviceEnabled) 
					{ posProperty = Convert.ToInt32(objPosPrinter.RotateSpecial); }
					else { posProperty = 0; }
					break;

				case PIDX_FreezeEvents: 
					// FreezeEvents is read whether or not the device is enabled.
					if (objPosPrinter.FreezeEvents) 
					{ posProperty = 1; }
					else { posProperty = 0; }
					break;

				case PIDXPtr_SlpCartridgeState: 
					if (objPosPrinter.DeviceEnabled) 
					{ posProperty = Convert.ToInt32(objPosPrinter.SlpCartridgeState); }
					else { posProperty = 0; }
					break;

				case PIDXPtr_SlpCurrentCartridge: 
					if (objPosPrinter.DeviceEnabled) 
					{ posProperty = Convert.ToInt32(objPosPrinter.SlpCurrentCartridge); }
					else { posProperty = 0; }
					break;


				case PIDXPtr_SlpEmpty: 
					if (objPosPrinter.DeviceEnabled) 
					{ if (objPosPrinter.SlpEmpty) { posProperty = 1; } }
					else { posProperty = 0; }
					break;

				case PIDXPtr_SlpLetterQuality: 
					if (objPosPrinter.DeviceEnabled) 
					{ if (objPosPrinter.SlpLetterQuality) { posProperty = 1; } }
					else { posProperty = 0; }
					break;

				case PIDXPtr_SlpLineChars: 
					if (objPosPrinter.DeviceEnabled) 
					{ posProperty = Convert.ToInt32(objPosPrinter.SlpLineChars); }
					else { posProperty = 0; }
					break;

				case PIDXPtr_SlpLineHeight: 
					if (objPosPrinter.DeviceEnabled) 
					{ posProperty = Convert.ToInt32(objPosPrinter.SlpLineHeight); }
					else { posProperty = 0; }
					break;

				case PIDXPtr_SlpLinesNearEndToEnd: 
					if (objPosPrinter.DeviceEnabled) 
					{ posProperty = Convert.ToInt32(objPosPrinter.SlpLinesNearEndToEnd); }
					else { posProperty = 0; }
					break;

				case PIDXPtr_SlpLineSpacing: 
					if (objPosPrinter.DeviceEnabled) 
					{ posProperty = Convert.ToInt32(objPosPrinter.SlpLineSpacing); }
					else { posProperty = 0; }
					break;

				case PIDXPtr_SlpLineWidth: 
					if (objPosPrinter.DeviceEnabled) 
					{ posProperty = Convert.ToInt32(objPosPrinter.SlpLineWidth); }
					else { posProperty = 0; }
					break;

				case PIDXPtr_SlpMaxLines: 
					if (objPosPrinter.DeviceEnabled) 
					{ posProperty = Convert.ToInt32(objPosPrinter.SlpMaxLines); }
					else { posProperty = 0; }
					break;

				case PIDXPtr_SlpNearEnd: 
					if (objPosPrinter.DeviceEnabled) 
					{ posProperty = Convert.ToInt32(objPosPrinter.SlpNearEnd); }
					else { posProperty = 0; }
					break;

				case PIDXPtr_SlpPrintSide: 
					if (objPosPrinter.DeviceEnabled) 
					{ posProperty = Convert.ToInt32(objPosPrinter.SlpPrintSide); }
					else { posProperty = 0; }
					break;

				case PIDXPtr_SlpSidewaysMaxChars: 
					if (objPosPrinter.DeviceEnabled) 
					{ posProperty = Convert.ToInt32(objPosPrinter.SlpSidewaysMaxChars); }
					else { posProperty = 0; }
					break;

				case PIDXPtr_SlpSidewaysMaxLines: 
					if (objPosPrinter.DeviceEnabled) 
					{ posProperty = Convert.ToInt32(objPosPrinter.SlpSidewaysMaxLines); }
					else { posProperty = 0; }
					break;

				case PIDX_State: 
					// The device state enum is returned as its underlying integer; this is one of
					// the few reads that stays meaningful before Claim.
					posProperty = Convert.ToInt32(objPosPrinter.State);
					break;
			}

			// posProperty stays 0 for unknown indices and for guarded reads on a disabled device.
			return posProperty;
		}


		/// <summary>
		/// Subscribed by SetPropertyNumber when AsyncMode is set. Passes the id of each finished
		/// asynchronous output to objDisp, so the COM caller can match it with the OutputId it read
		/// earlier.
		/// </summary>
		private void co_OnOutputCompleteEvent(Object source, OutputCompleteEventArgs e)
		{
			// The handler runs on the printer's event path, so it reports failures through
			// resultCode instead of throwing.
			try
			{
				// A failure in the bridge call is caught and leaves resultCode at 111.
				objDisp.InvokeSOOutputComplete(e.OutputId);
			}
			catch (Exception e2)
			{
				// RaiseException
				RaiseNormalException(e2, ref resultCode);
			}
		}


		/// <summary>
		/// Sets the specified number property to the given number.
		/// </summary>
		/// <param name="propIndex"></param>
		/// <param name="setNumber"></param>
		/// <returns></returns>
		public int SetPropertyNumber(int propIndex, int setNumber)
		{
			// propertyNumber starts at -1 and becomes 0 only when a case succeeds. An index with
			// no case, or a failure caught by a general Exception catch, therefore returns -1,
			// while resultCode then holds 111.
			int propertyNumber = -1;
			int result = 0;
			// Cleared so that a successful set leaves 0 for the next ResultCode read.
			resultCode = 0;

			switch (propIndex)
			{
				case PIDX_DeviceEnabled:
					try
					{
						// Any nonzero setNumber enables the device; only 0 disables it.
						if (setNumber != 0)
						{
							objPosPrinter.DeviceEnabled = true;
							// Sensor and power readings are captured right after enabling, giving
							// ThreadFunction a baseline. If one of these reads throws, the device
							// stays enabled but the method reports failure.
							coverOpen = objPosPrinter.CoverOpen;
							recEmpty = objPosPrinter.RecEmpty;
							recNearEnd = objPosPrinter.RecNearEnd;
							jrnEmpty = objPosPrinter.JrnEmpty;
							jrnNearEnd = objPosPrinter.JrnNearEnd;
							powerstate = objPosPrinter.PowerState;
							propertyNumber = 0;
						}
						else
						{
							objPosPrinter.DeviceEnabled = false;
							propertyNumber = 0;
						}
					}
					catch (PosControlException poe)
					{
						// A PosControlException returns the mapped OPOS code itself, e.g. 105,
						// rather than -1, and also leaves it in resultCode.
						result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
						resultCode = result;
						return propertyNumber = result;
					}
					catch (Exception e)
					{
						// RaiseException
						result = RaiseNormalException(e, ref resultCode);
					}
					break;
				case PIDXPtr_AsyncMode:
					try
					{
						// AsyncMode changes only when the device is both enabled and claimed.
						// Otherwise nothing is set and -1 is returned with resultCode still 0.
						if (objPosPrinter.DeviceEnabled && objPosPrinter.Claimed)
						{
							if (setNumber != 0)
							{
								objPosPrinter.AsyncMode = true;
								propertyNumber = 0;
							}
							else
							{
								objPosPrinter.AsyncMode = false;
								propertyNumber = 0;
							}
							String strname = "OutputCompleteEvent";
							// Removing before adding keeps a single OutputCompleteEvent
							// subscription however often AsyncMode is set. Delegate removal
							// matches on target and method, so the new delegate removes the
							// earlier one.
							EventInfo ei =objPosPrinter.GetType().GetEvent(strname);
							if (ei != null)
							{ei.RemoveEventHandler(objPosPrinter, new OutputCompleteEventHandler(co_OnOutputCompleteEvent)); ei.AddEventHandler(objPosPrinter, new OutputCompleteEventHandler(co_OnOutputCompleteEvent));}
						}
					}
					catch (PosControlException poe)
					{
						result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
						resultCode = result;
						return propertyNumber = result;
					}
					catch (Exception e)
					{
						// RaiseException
						result = RaiseNormalException(e, ref resultCode);
					}
					break;
				case PIDX_FreezeEvents:
					try
					{
						// Any nonzero value freezes events; 0 unfreezes them.
						if (setNumber != 0)
						{
							objPosPrinter.FreezeEvents = true;
							propertyNumber = 0;
						}
						else
						{
							objPosPrinter.FreezeEvents = false;
							propertyNumber = 0;
						}
					}
					catch (PosControlException poe)
					{
						result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
						resultCode = result;
						return propertyNumber = result;
					}
					catch (Exception e)
					{
						// RaiseException
						result = RaiseNormalException(e, ref resultCode);
					}
					break;
				case PIDXPtr_FlagWhenIdle:
					try
					{
						// Nonzero turns FlagWhenIdle on; 0 turns it off.
						if (setNumber != 0)
						{
							objPosPrinter.FlagWhenIdle = true;
							propertyNumber = 0;
						}
						else
						{
							objPosPrinter.FlagWhenIdle = false;
							propertyNumber = 0;
						}
					}
					catch (PosControlException poe)
					{
						result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
						resultCode = result;
						return propertyNumber = result;
					}
					catch (Exception e)
					{
						// RaiseException
						result = RaiseNormalException(e, ref resultCode);
					}
					break;
				case PIDXPtr_RecLetterQuality:
					try
					{
						// Nonzero selects letter quality for the receipt station; 0 clears it.
						if (setNumber != 0)
						{
							objPosPrinter.RecLetterQuality = true;
							propertyNumber = 0;
						}
						else
						{
							objPosPrinter.RecLetterQuality = false;
							propertyNumber = 0;
						}
					}
					catch (PosControlException poe)
					{
						result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
						resultCode = result;
						return propertyNumber = result;
					}
					catch (Exception e)
					{
						// RaiseException
						result = RaiseNormalException(e, ref resultCode);
					}
					break;
				case PIDXPtr_SlpLetterQuality:
					try
					{
						// Nonzero selects letter quality for the slip station; 0 clears it.
						if (setNumber != 0)
						{
							objPosPrinter.SlpLetterQuality = true;
							propertyNumber = 0;
						}
						else
						{
							objPosPrinter.SlpLetterQuality = false;
							propertyNumber = 0;
						}
					}
					catch (PosControlException poe)
					{
						result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
						resultCode = result;
						return propertyNumber = result;
					}
					catch (Exception e)
					{
						// RaiseException
						result = RaiseNormalException(e, ref resultCode);
					}
					break;
				case PIDXPtr_CharacterSet:
					try
					{
						// The number is passed unchanged; the printer decides whether it is a
						// supported character set.
						objPosPrinter.CharacterSet = setNumber;
						propertyNumber = 0;
					}
					catch (PosControlException poe)
					{
						result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
						resultCode = result;
						return propertyNumber = result;
					}
					catch (Exception e)
					{
						// RaiseException
						result = RaiseNormalException(e, ref resultCode);
					}
					break;
				case PIDXPtr_JrnLineChars:
					try
					{
						// Line metrics are passed through unchanged; out-of-range values are
						// rejected by the printer as a PosControlException.
						objPosPrinter.JrnLineChars = setNumber;
						propertyNumber = 0;
					}
					catch (PosControlException poe)
					{
						result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
						resultCode = result;
						return propertyNumber = result;
					}
					catch (Exception e)
					{
						// RaiseException
						result = RaiseNormalException(e, ref resultCode);
					}
					break;
				case PIDXPtr_JrnLineHeight:
					try
					{
						objPosPrinter.JrnLineHeight = setNumber;
						propertyNumber = 0;
					}
					catch (PosControlException poe)
					{
						result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
						resultCode = result;
						return propertyNumber = result;
					}
					catch (Exception e)
					{
						// RaiseException
						result = RaiseNormalException(e, ref resultCode);
					}
					break;
				case PIDXPtr_JrnLineSpacing:
					try
					{
						objPosPrinter.JrnLineSpacing = setNumber;
						propertyNumber = 0;
					}
					catch (PosControlException poe)
					{
						result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
						resultCode = result;
						return propertyNumber = result;
					}
					catch (Exception e)
					{
						// RaiseException
						result = RaiseNormalException(e, ref resultCode);
					}
					break;
				case PIDXPtr_MapMode:
					try
					{
						// Unchecked cast: any integer reaches the printer as a MapMode value.
						objPosPrinter.MapMode = (MapMode) setNumber;
						propertyNumber = 0;
					}
					catch (PosControlException poe)
					{
						result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
						resultCode = result;
						return propertyNumber = result;
					}
					catch (Exception e)
					{
						// RaiseException
						result = RaiseNormalException(e, ref resultCode);
					}
					break;
				case PIDX_PowerNotify:
					try
					{
						// Unchecked cast to PowerNotification; the printer decides whether the
						// value is accepted.
						objPosPrinter.PowerNotify = (PowerNotification) setNumber;
						propertyNumber = 0;
					}
					catch (PosControlException poe)
					{
						result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
						resultCode = result;
						return propertyNumber = result;
					}
					catch (Exception e)
					{
						// RaiseException
						result = RaiseNormalException(e, ref resultCode);
					}
					break;

				case PIDXPtr_RecCurrentCartridge:
					try
					{
						// Unchecked cast to PrinterColors before assignment.
						objPosPrinter.RecCurrentCartridge = (PrinterColors) setNumber;
						propertyNumber = 0;
					}
					catch (PosControlException poe)
					{
						result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
						resultCode = result;
						return propertyNumber = result;
					}
					catch (Exception e)
					{
						// RaiseException
						result = RaiseNormalException(e, ref resultCode);
					}
					break;
				case PIDXPtr_RecLineChars:
					try
					{
						// Passed unchanged; an unsupported width comes back as a
						// PosControlException with its mapped code.
						objPosPrinter.RecLineChars = setNumber;
						propertyNumber = 0;
					}
					catch (PosControlException poe)
					{
						result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
						resultCode = result;
						return propertyNumber = result;
					}
					catch (Exception e)
					{
						// RaiseException
						result = RaiseNormalException(e, ref resultCode);
					}
					break;
				case PIDXPtr_RecLineHeight:
					try
					{
						objPosPrinter.RecLineHeight = setNumber;
						propertyNumber = 0;
					}
					catch (PosControlException poe)
					{
						result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
						resultCode = result;
						return propertyNumber = result;
					}
					catch (Exception e)
					{
						// RaiseException
						result = RaiseNormalException(e, ref resultCode);
					}
					break;
				case PIDXPtr_RecLineSpacing:
					try
					{
						objPosPrinter.RecLineSpacing = setNumber;
						propertyNumber = 0;
					}
					catch (PosControlException poe)
					{
						result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
						resultCode = result;
						return propertyNumber = result;
					}
					catch (Exception e)
					{
						// RaiseException
						result = RaiseNormalException(e, ref resultCode);
					}
					break;
				case PIDXPtr_RotateSpecial:
					// This case has no try block, so a failure escapes to the caller instead of
					// setting resultCode.
					objPosPrinter.RotateSpecial = (Rotation) setNumber;
					propertyNumber = 0;
					break;


				case PIDXPtr_SlpLineChars:
					try
					{
						// 0 is ignored for SlpLineChars and SlpLineHeight: nothing is set and -1
						// is returned.
						if (setNumber != 0)
						{
							objPosPrinter.SlpLineChars = setNumber;
							propertyNumber = 0;
						}
					}
					catch (PosControlException poe)
					{
						result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
						resultCode = result;
						return propertyNumber = result;
					}
					catch (Exception e)
					{
						// RaiseException
						result = RaiseNormalException(e, ref resultCode);
					}
					break;
				case PIDXPtr_SlpLineHeight:
					try
					{
						if (setNumber != 0)
						{
							objPosPrinter.SlpLineHeight = setNumber;
							propertyNumber = 0;
						}
					}
					catch (PosControlException poe)
					{
						result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
						resultCode = result;
						return propertyNumber = result;
					}
					catch (Exception e)
					{
						// RaiseException
						result = RaiseNormalException(e, ref resultCode);
					}
					break;
				case PIDXPtr_SlpLineSpacing:
					try
					{
						// Here 0 skips the assignment but still returns 0, unlike the two slip
						// cases above.
						if (setNumber != 0)
						{
							objPosPrinter.SlpLineSpacing = setNumber;
						}
						propertyNumber = 0;
					}
					catch (PosControlException poe)
					{
						result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
						resultCode = result;
						return propertyNumber = result;
					}
					catch (Exception e)
					{
						// RaiseException
						result = RaiseNormalException(e, ref resultCode);
					}
					break;
				case PIDXPtr_PageModePrintDirection:
					try
					{
						// Unchecked cast to PageModePrintDirection.
						objPosPrinter.PageModePrintDirection = (PageModePrintDirection) setNumber;
						propertyNumber = 0;
					}
					catch (PosControlException poe)
					{
						result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
						resultCode = result;
						return propertyNumber = result;
					}
					catch (Exception e)
					{
						// RaiseException
						result = RaiseNormalException(e, ref resultCode);
					}
					break;
				case PIDXPtr_PageModeStation:
					try
					{
						// Unchecked cast to PrinterStation, selecting which station page mode
						// applies to.
						objPosPrinter.PageModeStation = (PrinterStation) setNumber;
						propertyNumber = 0;
					}
					catch (PosControlException poe)
					{
						result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
						resultCode = result;
						return propertyNumber = result;
					}
					catch (Exception e)
					{
						// RaiseException
						result = RaiseNormalException(e, ref resultCode);
					}
					break;
				case PIDXPtr_SlpCurrentCartridge:
					// Like RotateSpecial, this case has no try block, so exceptions propagate.
					objPosPrinter.SlpCurrentCartridge = (PrinterColors) setNumber;
					propertyNumber = 0;
					break;
			}
			// 0 on success, -1 for an unhandled index or a general failure, or the mapped OPOS
			// code after a PosControlException.
			return propertyNumber;
		}


		/// <summary>
		/// Compares live printer readings with the stored snapshots and forwards at most one change
		/// per call, checked in order: power, cover, receipt empty, journal empty. Its object
		/// parameter matches the TimerCallback signature. If power and cover both change while the
		/// cover was closed, the power change goes now and the cover change on the next call.
		/// </summary>
		private void ThreadFunction(Object sender)
		{
			int value = 0;
			// Power, receipt and journal checks are skipped while the stored cover flag says open,
			// so only a cover change is reported then.
			if (this.powerstate != objPosPrinter.PowerState && coverOpen == false)
			{
				powerstate = objPosPrinter.PowerState;
				// A power change sends 2001 when the new state is Online and 2003 for any other
				// state.
				value = Convert.ToInt16("2003");
				if (this.powerstate == PowerState.Online)
				{
					value = Convert.ToInt16("2001");
				}
				objDisp.InvokeSOStatusUpdate(value);
				return; 
			}
			else if (coverOpen != objPosPrinter.CoverOpen)
			{
				coverOpen = objPosPrinter.CoverOpen;
				// Opening the cover sends 11 and closing it sends 12; the snapshot is updated
				// first so the same change is not sent twice.
				value = Convert.ToInt16("11");
				if (coverOpen == false)
				{
					value = Convert.ToInt16("12");
				}
				objDisp.InvokeSOStatusUpdate(value);
				return;
			}
			else
			if (this.recEmpty != objPosPrinter.RecEmpty && coverOpen == false)
			{
				this.recEmpty = objPosPrinter.RecEmpty;
				// Receipt becoming empty sends 24; becoming non-empty sends 26.
				value = Convert.ToInt16("24");
				if (this.recEmpty == false)
				{
					value = Convert.ToInt16("26");
				}
				objDisp.InvokeSOStatusUpdate(value);
			}
			else
			if (this.jrnEmpty != objPosPrinter.JrnEmpty && coverOpen == false)
			{
				this.jrnEmpty = objPosPrinter.JrnEmpty;
				// Journal becoming empty sends 21; becoming non-empty sends 23.
				value = Convert.ToInt16("21");
				if (this.jrnEmpty == false)
				{
					value = Convert.ToInt16("23");
				}
				objDisp.InvokeSOStatusUpdate(value);
			}
		}


		/// <summary>
		/// Attaches co_OnStatusUpdateEvent the same way OpenService does. Each call adds another
		/// subscription, and any failure is reported only through resultCode, since the method
		/// returns nothing.
		/// </summary>
		private void TriggerStatusUpdateEvent()
		{			
			try
			{
				// Trigger the Update Status Event for device-level service object.
				String strname = "StatusUpdateEvent";
				EventInfo ei =objPosPrinter.GetType().GetEvent(strname);
            	if (ei != null)
            	{ei.AddEventHandler(objPosPrinter, new StatusUpdateEventHandler(co_OnStatusUpdateEvent));}
			}
			catch (Exception e)
			{
				// RaiseException
				RaiseNormalException(e, ref resultCode);
			}
		}


		/// <summary>
		/// Sets the specified String property to the given string.
		/// </summary>
		/// <param name="propIndex"></param>
		/// <param name="propertyString"></param>
		/// <returns></returns>
		public int SetPropertyString(int propIndex, string propertyString)
		{
			// Only PageModePrintArea is handled; any other index returns -1 with resultCode 0.
			int propertyNumber = -1;
			int result = 0;
			resultCode = 0;

			switch (propIndex)
			{
				case PIDXPtr_PageModePrintArea:
					try
					{
						// Expects "X,Y,Width,Height"; for example, "0,0,576,800" gives
						// Rectangle(0, 0, 576, 800) and extra fields are ignored. Fewer than four
						// fields throw IndexOutOfRangeException and a non-number throws
						// FormatException; both are reported as 111 with -1 returned.
						String[] delimiter = propertyString.Split(",".ToCharArray());
						Rectangle rect = new Rectangle(Convert.ToInt32(delimiter[0]), Convert.ToInt32(delimiter[1]), Convert.ToInt32(delimiter[2]), Convert.ToInt32(delimiter[3]));
						objPosPrinter.PageModePrintArea = rect;
						propertyNumber = 0;
					}
					catch (PosControlException poe)
					{
						result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
						resultCode = result;
						return propertyNumber = result;
					}
					catch (Exception e)
					{
						// RaiseException
						result = RaiseNormalException(e, ref resultCode);
					}
					break;
			}
			return propertyNumber;
		}


		/// <summary>
		/// Closes the service.
		/// </summary>
		/// <returns></returns>
		public  long CloseService()
		{
			// There is no catch: an exception from Close reaches the caller, although the finally
			// block still clears objPosPrinter. Returns a long 0 when Close succeeds.
			try
			{
				objPosPrinter.Close();
			}
			finally 
			{
				// Release 
				objPosPrinter = null;
			}
 
			return 0;
		}


		/// <summary>
		/// Starts the page mode printing.
		/// </summary>
		/// <param name="Control"></param>
		/// <returns></returns>
		public int PageModePrint(int Control)
		{
			// result stays 0 unless the page mode request fails.
			int result = 0;
			try
			{
				// Control is an unchecked cast, so any integer reaches the printer as a
				// PageModePrintControl value.
				PageModePrintControl pagemodeprn = getPageModePrintControl(Control);
				objPosPrinter.PageModePrint(pagemodeprn);
			}
			catch(PosControlException poe)
			{
				result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
			}
			catch(Exception e)
			{
				// RaiseException
				result = RaiseNormalException(e, ref resultCode);
			}
			return result;
		}


		/// <summary>
		/// Sets the print area for the page mode.
		/// </summary>
		/// <param name="xPos"></param>
		/// <param name="yPos"></param>
		/// <param name="Width"></param>
		/// <param name="Height"></param>
		public void PageModePrintArea(int xPos, int yPos, int Width, int Height)
		{
			// This method returns nothing, so failures are visible only through resultCode.
			try
			{
				// Same field order as the "X,Y,Width,Height" string accepted by SetPropertyString.
				Rectangle s = new Rectangle(xPos,yPos,Width,Height);
				objPosPrinter.PageModePrintArea = s;
			}
			catch(PosControlException poe)
			{
				RaiseException(poe, ref resultCode, ref resultCodeExtended);
			}
			catch(Exception e)
			{
				// RaiseException
				RaiseNormalException(e, ref resultCode);
			}
		}


		/// <summary>
		/// Prints the specified bar code symbol.
		/// </summary>
		/// <param name="Station"></param>
		/// <param name="Data"></param>
		/// <param name="Symbology"></param>
		/// <param name="Height"></param>
		/// <param name="Width"></param>
		/// <param name="Alignment"></param>
		/// <param name="TextPosition"></param>
		/// <returns></returns>
		public int PrintBarCode(int Station, string Data, int Symbology, int Height, int Width, int Alignment, int TextPosition)
		{
			// result stays 0 unless the bar code print fails.
			int result = 0;
			try
			{
				// Station, symbology and text position are unchecked enum casts, so the caller's
				// integers reach the printer unchanged.
				PrinterStation stationType = getPrinterStation(Station);
				BarCodeSymbology symbologyType = getCurrentSymbology(Symbology);
				BarCodeTextPosition barcodetextposType = getBarTextPosition(TextPosition);
				// Height, Width and Alignment pass straight through as integers.
				objPosPrinter.PrintBarCode(stationType, Data, symbologyType, Height, Width, Alignment, barcodetextposType);
			}
			catch(PosControlException poe)
			{
				result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
			}
			catch(Exception e)
			{
				// RaiseException
				result = RaiseNormalException(e, ref resultCode);
			}
			return result;
		}


		/// <summary>
		/// Prints a bitmap located in the specified file.
		/// </summary>
		/// <param name="Station"></param>
		/// <param name="FileName"></param>
		/// <param name="Width"></param>
		/// <param name="Alignment"></param>
		/// <returns></returns>
		public int PrintBitmap(int Station, string FileName, int Width, int Alignment)
		{
			// result stays 0 unless the bitmap print fails.
			int result = 0;
			try
			{
				PrinterStation stationType = getPrinterStation(Station);
				// FileName goes to the printer unchanged; a missing or unreadable file is reported
				// by the printer as an exception and mapped below.
				objPosPrinter.PrintBitmap(stationType, FileName, Width, Alignment);

			}
			catch(PosControlException poe)
			{
				result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
			}
			catch(Exception e)
			{
				// RaiseException
				result = RaiseNormalException(e, ref resultCode);
			}
			return result;
		}


		/// <summary>
		/// Immediately sends characters of data directly to the specified printer.
		/// </summary>
		/// <param name="Station"></param>
		/// <param name="Data"></param>
		/// <returns></returns>
		public int PrintImmediate(int Station, string Data)
		{
			// result stays 0 unless the immediate print fails.
			int result = 0;
			try
			{
				PrinterStation stationType = getPrinterStation(Station);
				// Station is an unchecked cast to PrinterStation.
				objPosPrinter.PrintImmediate(stationType, Data);
			}
			catch(PosControlException poe)
			{
				result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
			}
			catch(Exception e)
			{
				// RaiseException
				result = RaiseNormalException(e, ref resultCode);
			}
			return result;
		}


		/// <summary>
		/// Opens the print manager device and sets its remote server settings.
		/// </summary>
		/// <param name="ServerName"></param>
		/// <param name="PortNo"></param>
		/// <param name="PrintManagerEnabled"></param>
		public void PrintManagerEnable(string ServerName, string PortNo, bool PrintManagerEnabled)
		{
			// Unlike Open, this always replaces objPosPrinter with a new instance for the logical
			// name PRINTMANAGER, and has no try block, so lookup or open failures reach the
			// caller.
			objPosExplorer = new PosExplorer();
			DeviceInfo devInfo = objPosExplorer.GetDevice(
				"PosPrinter",
				"PRINTMANAGER");
			objPosPrinter = (PosPrinter) objPosExplorer.CreateInstance(devInfo);
			objPosPrinter.Open();
			// The four settings are applied by reflection, so each is set only when the runtime
			// type has a public property with that name; a missing one is skipped without notice.
			PropertyInfo pi = objPosPrinter.GetType().GetProperty("AsyncMode");
            if (pi != null)
            { pi.SetValue(objPosPrinter, true, null); }
			// PortNo is set as a string; SetValue throws ArgumentException if the property has
			// another type.
			PropertyInfo pi2 = objPosPrinter.GetType().GetProperty("RemotePortNo");
            if (pi2 != null)
            { pi2.SetValue(objPosPrinter, PortNo, null); }
			PropertyInfo pi3 = objPosPrinter.GetType().GetProperty("RemoteServerName");
            if (pi3 != null)
            { pi3.SetValue(objPosPrinter, ServerName, null); }
			PropertyInfo pi4 = objPosPrinter.GetType().GetProperty("PMEnabled");
            if (pi4 != null)
            {
                // Both branches amount to passing PrintManagerEnabled straight to SetValue.
                if (PrintManagerEnabled) { pi4.SetValue(objPosPrinter, true, null); }
				else {pi4.SetValue(objPosPrinter, false, null); }
            } 
		}


		/// <summary>
		/// Prints normal output.
		/// </summary>
		/// <param name="Station"></param>
		/// <param name="Data"></param>
		/// <returns></returns>
		public int PrintNormal(int Station, string Data)
		{
			// result stays 0 unless the print call fails.
			int result = 0;
			try
			{
				// Station is an unchecked cast to PrinterStation before the data is printed.
				PrinterStation stationType = getPrinterStation(Station);
				objPosPrinter.PrintNormal(stationType, Data);
			}
			catch(PosControlException poe)
			{
				result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
			}
			catch(Exception e)
			{
				// RaiseException
				result = RaiseNormalException(e, ref resultCode);
			}
			return result;
		}


		/// <summary>
		/// Sends objDisp the stored resultCode, resultCodeExtended, errorLocus and errorResponse
		/// rather than values taken from e. It sets the response to Clear before and after the
		/// call, so nothing objDisp writes into errorResponse reaches the printer.
		/// </summary>
		private void co_OnErrorEvent(Object source, DeviceErrorEventArgs e)
		{
			PosPrinter co = (PosPrinter)source;
			e.ErrorResponse = ErrorResponse.Clear;
			objDisp.InvokeSOError(resultCode, resultCodeExtended, errorLocus, ref errorResponse);
			e.ErrorResponse = ErrorResponse.Clear;
		}


		/// <summary>
		/// Turns a DeviceErrorEventArgs into OPOS numbers written through the ref parameters. When
		/// called from objPosPrinter_ErrorEvent, those parameters are the resultCode,
		/// resultCodeExtended, errorLocus and errorResponse fields, so the direct field assignments
		/// below store the same values again.
		/// </summary>
		private void ErrorEventException(DeviceErrorEventArgs e, ref int ErrorCode, ref int ErrorCodeExtended, ref int ErrorLocus, ref int ErrorResponse)
		{
			// ErrorCode is an enum whose name is compared, so ErrorCode.Extended becomes
			// "EXTENDED".
			if (e.ErrorCode.ToString().Trim().ToUpper() == "EXTENDED")
			{
				// Extended errors give 114 and copy an extended code from 201 to 216. Any other
				// extended value leaves ErrorCodeExtended as it was, unlike RaiseException, which
				// stores 0.
				ErrorCode = 114;
                if (e.ErrorCodeExtended.ToString().Trim().ToUpper() == "201") 
				{ ErrorCodeExtended = 201; }
				else if (e.ErrorCodeExtended.ToString().Trim().ToUpper() == "202") 
				{ ErrorCodeExtended = 202; }
				else if (e.ErrorCodeExtended.ToString().Trim().ToUpper() == "203")  
				{ ErrorCodeExtended = 203; }
				else if (e.ErrorCodeExtended.ToString().Trim().ToUpper() == "204")  
				{ ErrorCodeExtended = 204; }
				else if (e.ErrorCodeExtended.ToString().Trim().ToUpper() == "205")  
				{ ErrorCodeExtended = 205; }
				else if (e.ErrorCodeExtended.ToString().Trim().ToUpper() == "206")  
				{ ErrorCodeExtended = 206; }
				else if (e.ErrorCodeExtended.ToString().Trim().ToUpper() == "207")
				{ ErrorCodeExtended = 207; }
				else if (e.ErrorCodeExtended.ToString().Trim().ToUpper() == "208")  
				{ ErrorCodeExtended = 208; }
				else if (e.ErrorCodeExtended.ToString().Trim().ToUpper() == "209")  
				{ ErrorCodeExtended = 209; }
				else if (e.ErrorCodeExtended.ToString().Trim().ToUpper() == "210")  
				{ ErrorCodeExtended = 210; }
				else if (e.ErrorCodeExtended.ToString().Trim().ToUpper() == "211")  
				{ ErrorCodeExtended = 211; }
				else if (e.ErrorCodeExtended.ToString().Trim().ToUpper() == "212")  
				{ ErrorCodeExtended = 212; }
				else if (e.ErrorCodeExtended.ToString().Trim().ToUpper() == "213")  
				{ ErrorCodeExtended = 213; }
				else if (e.ErrorCodeExtended.ToString().Trim().ToUpper() == "214")  
				{ ErrorCodeExtended = 214; }
				else if (e.ErrorCodeExtended.ToString().Trim().ToUpper() == "215")  
				{ ErrorCodeExtended = 215; }
				else if (e.ErrorCodeExtended.ToString().Trim().ToUpper() == "216")  
				{ ErrorCodeExtended = 216; }
				resultCodeExtended = ErrorCodeExtended;
			}
			else 
			{
				// Same name-to-number table as RaiseException; a name not listed leaves ErrorCode
				// unchanged.
				switch (e.ErrorCode.ToString().Trim().ToUpper())
				{
					case "CLOSED": 
						ErrorCode = 101;
						break;
					case "CLAIMED": 
						ErrorCode = 102;
						break;
					case "NOTCLAIMED": 
						ErrorCode = 103;
						break;
					case "NOSERVICE": 
						ErrorCode = 104;
						break;
					case "DISABLED": 
						ErrorCode = 105;
						break;
					case "ILLEGAL": 
						ErrorCode = 106;
						break;
					case "NOHARDWARE": 
						ErrorCode = 107;
						break;
					case "OFFLINE": 
						ErrorCode = 108;
						break;
					case "SUCCESS": 
						ErrorCode = 0;
						break;
					case "NOEXIST": 
						ErrorCode = 109;
						break;
					case "EXISTS": 
						ErrorCode = 110;
						break;
					case "FAILURE": 
						ErrorCode = 111;
						break;
					case "TIMEOUT": 
						ErrorCode = 112;
						break;
					case "BUSY": 
						ErrorCode = 113;
						break;
				}
				resultCode = ErrorCode;
			}

			// Locus becomes 1 for OUTPUT, 2 for INPUT and 3 for anything else.
			switch (e.ErrorLocus.ToString().ToUpper()) 
			{
				case "OUTPUT":
					ErrorLocus = 1;
					break;
				
				case "INPUT":
					ErrorLocus = 2;
					break;
				
				default:
					ErrorLocus = 3;
					break;
			}

			// Response becomes 11 for RETRY, 12 for CLEAR and 13 otherwise;
			// objPosPrinter_ErrorEvent later casts this number straight back to ErrorResponse.
			switch (e.ErrorResponse.ToString().ToUpper()) 
			{
				case "RETRY":
					ErrorResponse = 11;
					break;
				
				case "CLEAR":
					ErrorResponse = 12;
					break;
				
				default:
					ErrorResponse = 13;
					break;
			}
		}


		/// <summary>
		/// Prints normal output on two stations.
		/// </summary>
		/// <param name="Station"></param>
		/// <param name="Data1"></param>
		/// <param name="Data2"></param>
		/// <returns></returns>
		public int PrintTwoNormal(int Station, string Data1, string Data2)
		{
			// result stays 0 unless the two-station print fails.
			int result = 0;
			try
			{
				// Station is an unchecked cast to PrinterStation, covering both outputs in one
				// call.
				PrinterStation stationType = getPrinterStation(Station);
				objPosPrinter.PrintTwoNormal(stationType, Data1, Data2);
			}
			catch(PosControlException poe)
			{
				result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
			}
			catch(Exception e)
			{
				// RaiseException
				result = RaiseNormalException(e, ref resultCode);
			}
			return result;
		}


		/// <summary>
		/// Releases exclusive control of the device
		/// </summary>
		/// <returns></returns>
		public int ReleaseDevice()
		{
			// result stays 0 unless release fails.
			int result = 0;
			try
			{
				// Release runs before the timer is disposed; if Release throws, the timer is left
				// running.
				objPosPrinter.Release();
				if (objTimer != null)
				{
					objTimer.Dispose();
				}
			}
			catch (PosControlException poe)
			{
				result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
			}
			catch (Exception e)
			{
				// RaiseException
				result = RaiseNormalException(e, ref resultCode);
			}

			return result;
		}


		/// <summary>
		/// Releases exclusive control of the device
		/// </summary>
		/// <returns></returns>
		public int ReleaseDevice(int pRC)
		{
			// Same steps as the parameterless ReleaseDevice.
			int result = 0;
			try
			{
				objPosPrinter.Release();
				if (objTimer != null)
				{
					objTimer.Dispose();
				}
			}
			catch (PosControlException poe)
			{
				result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
			}
			catch (Exception e)
			{
				// RaiseException
				result = RaiseNormalException(e, ref resultCode);
			}

			return result;
		}


		/// <summary>
		/// Rotates the normal output.
		/// </summary>
		/// <param name="Station"></param>
		/// <param name="Rotation"></param>
		/// <returns></returns>
		public int RotatePrint(int Station, int Rotation)
		{
			// result stays 0 unless the rotation request fails.
			int result = 0;

			try
			{
				PrinterStation stationType = getPrinterStation(Station);
				// Rotation is an unchecked cast to PrintRotation, so the integer reaches the
				// printer unchanged.
				PrintRotation rotationType = getPrintRotation(Rotation);
				objPosPrinter.RotatePrint(stationType, rotationType);
			}
			catch(PosControlException poe)
			{
				result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
			}
			catch(Exception e)
			{
				// RaiseException
				result = RaiseNormalException(e, ref resultCode);
			}
			return result;
		}

 
		/// <summary>
		/// Sets the bitmap to specified bitmap number.
		/// </summary>
		/// <param name="BitmapNumber"></param>
		/// <param name="Station"></param>
		/// <param name="FileName"></param>
		/// <param name="Width"></param>
		/// <param name="Alignment"></param>
		/// <returns></returns>
		public int SetBitmap(int BitmapNumber, int Station,
			string FileName, int Width, int Alignment)
		{
			// result stays 0 unless storing the bitmap fails.
			int result = 0;
			try
			{
				PrinterStation stationType = getPrinterStation(Station);
				// BitmapNumber, Width and Alignment pass through unchanged; only Station is cast.
				objPosPrinter.SetBitmap(BitmapNumber, stationType, FileName, Width, Alignment);
			}
			catch(PosControlException poe)
			{
				result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
			}
			catch(Exception e)
			{
				// RaiseException
				result = RaiseNormalException(e, ref resultCode);
			}
			return result;
		}


		/// <summary>
		/// Sets the specified bitmap data to a logo receipt of the specified position.
		/// </summary>
		/// <param name="Location"></param>
		/// <param name="Data"></param>
		/// <returns></returns>
		public int SetLogo(int Location, string Data)
		{
			// result stays 0 unless setting the logo fails.
			int result = 0;
			try
			{
				PrinterLogoLocation locationType = getLocation(Location);
				objPosPrinter.SetLogo(locationType, Data);
			}
			catch(PosControlException poe)
			{
				result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
			}
			catch(Exception e)
			{
				// RaiseException
				result = RaiseNormalException(e, ref resultCode);
			}
			return result;
		}

		/// <summary>
		/// Unchecked cast: any integer becomes a PrinterLogoLocation value.
		/// </summary>
		private PrinterLogoLocation getLocation(int Location) 
		{
			PrinterLogoLocation logolocation = (PrinterLogoLocation) Location;
			return logolocation;
		}
 


		/// <summary>
		/// Enters or exits transaction mode.
		/// </summary>
		/// <param name="Station"></param>
		/// <param name="Control"></param>
		/// <returns></returns>
		public int TransactionPrint(int Station, int Control)
		{
			// result stays 0 unless the transaction call fails.
			int result = 0;
			try
			{
				PrinterStation stationType = getPrinterStation(Station);
				// Control is an unchecked cast to PrinterTransactionControl, selecting whether
				// transaction mode starts or ends.
				PrinterTransactionControl controlType = getTransactionControl(Control);
				objPosPrinter.TransactionPrint(stationType, controlType);
			}
			catch(PosControlException poe)
			{
				result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
			}
			catch(Exception e)
			{
				// RaiseException
				result = RaiseNormalException(e, ref resultCode);
			}

			return result;
		}


		/// <summary>
		/// Validates whether the specified print data includes an escape sequence code that the printer cannot process.
		/// </summary>
		/// <param name="Data"></param>
		/// <returns></returns>
		public int ValidateData(int Station, string Data)
		{
			// result stays 0 when the printer accepts Data.
			int result = 0;
			try
			{
				PrinterStation stationType = getPrinterStation(Station);
				// Any rejection by the printer arrives as an exception and becomes the returned
				// code.
				objPosPrinter.ValidateData(stationType, Data);
			}
			catch(PosControlException poe)
			{
				result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
			}
			catch(Exception e)
			{
				// RaiseException
				result = RaiseNormalException(e, ref resultCode);
			}

			return result;
		}

		#endregion


		#region Control Specific Methods


		/// <summary>
		/// Changes the printing side of the slip station.
		/// </summary>
		/// <param name="Side"></param>
		/// <returns></returns>
		public int ChangePrintSide(int Side)
		{
			// result stays 0 unless changing the side fails.
			int result = 0;
			try
			{
				// Unchecked cast to PrinterSide.
				PrinterSide side = getPrinterSide(Side);
				objPosPrinter.ChangePrintSide(side);
			}
			catch(PosControlException poe)
			{
				result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
			}
			catch(Exception e)
			{
				// RaiseException
				result = RaiseNormalException(e, ref resultCode);
			}
			return result;
		}


		/// <summary>
		/// Clears the specified statistic counters to zero.
		/// </summary>
		/// <param name="statisticsBuffer"></param>
		/// <returns></returns>
		public int ResetStatistics(string statisticsBuffer)
		{
			// result stays 0 unless the reset fails.
			int result = 0;
			try
			{
				// The parameterless call resets all of the printer's statistics.
				objPosPrinter.ResetStatistics();
			}
			catch(PosControlException poe)
			{
				result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
			}
			catch(Exception e)
			{
				// RaiseException
				result = RaiseNormalException(e, ref resultCode);
			}
			return result;
		}


		/// <summary>
		/// Clears the specified statistic counters to zero.
		/// </summary>
		/// <param name="statisticsBuffer"></param>
		/// <param name="pRC"></param>
		/// <returns></returns>
		public int ResetStatistics(string statisticsBuffer, int pRC)
		{
			// Same steps as the one-argument ResetStatistics.
			int result = 0;
			try
			{
				objPosPrinter.ResetStatistics();
			}
			catch(PosControlException poe)
			{
				result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
			}
			catch(Exception e)
			{
				// RaiseException
				result = RaiseNormalException(e, ref resultCode);
			}
			return result;
		}


		/// <summary>
		/// Requests the retrieval of statistics.
		/// </summary>
		/// <param name="statisticsBuffer"></param>
		/// <returns></returns>
		public int RetrieveStatistics(string statisticsBuffer)
		{	
			// result stays 0 unless retrieval fails.
			int result = 0;
			try
			{
				// The statistics text returned here is discarded, so the caller learns only
				// whether the call succeeded.
				objPosPrinter.RetrieveStatistics();
			}
			catch(PosControlException poe)
			{
				result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
			}
			catch(Exception e)
			{
				// RaiseException
				result = RaiseNormalException(e, ref resultCode);
			}
			return result;
		}


		/// <summary>
		/// Requests the retrieval of statistics.
		/// </summary>
		/// <param name="statisticsBuffer"></param>
		/// <param name="pRc"></param>
		/// <returns></returns>
		public int RetrieveStatistics(string statisticsBuffer, int pRc)
		{	
			// Same steps as the one-argument RetrieveStatistics; the returned text is not passed
			// back.
			int result = 0;
			try
			{
				objPosPrinter.RetrieveStatistics();
			}
			catch(PosControlException poe)
			{
				result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
			}
			catch(Exception e)
			{
				// RaiseException
				result = RaiseNormalException(e, ref resultCode);
			}
			return result;
		}


		/// <summary>
		/// Updates the specified statistics.
		/// </summary>
		/// <param name="StatisticsBuffer"></param>
		/// <returns></returns>
		public int UpdateStatistics(string StatisticsBuffer)
		{ 
			// result stays 0 unless the update fails.
			int result = 0;
			try
			{
				object strStatisticsBuffer = new object();
				// Every statistic category is updated, with a new plain object as the value.
				StatisticCategories statisticsCategory = StatisticCategories.All;
    			objPosPrinter.UpdateStatistics(statisticsCategory, strStatisticsBuffer);
			}
			catch(PosControlException poe)
			{
				result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
			}
			catch(Exception e)
			{
				// RaiseException
				result = RaiseNormalException(e, ref resultCode);
			}
			return result;
		}


		/// <summary>
		/// Updates the specified statistics.
		/// </summary>
		/// <param name="StatisticsBuffer"></param>
		/// <param name="pRC"></param>
		/// <returns></returns>
		public int UpdateStatistics(string StatisticsBuffer, int pRC)
		{
			// Same steps as the one-argument UpdateStatistics.
			int result = 0;
			try
			{
				object strStatisticsBuffer = new object();
				StatisticCategories statisticsCategory = StatisticCategories.All;
    			objPosPrinter.UpdateStatistics(statisticsCategory, strStatisticsBuffer);
			}
			catch(PosControlException poe)
			{
				result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
			}
			catch(Exception e)
			{
				// RaiseException
				result = RaiseNormalException(e, ref resultCode);
			}
			return result;
		}


		/// <summary>
		/// Updates the specified firmware.
		/// </summary>
		/// <param name="FirmwareFileName"></param>
		/// <returns></returns>
		public int UpdateFirmware(string FirmwareFileName)
		{
			// result stays 0 unless the firmware update call fails.
			int result = 0;
			try
			{
    			// FirmwareFileName is handed to the printer unchanged.
    			objPosPrinter.UpdateFirmware(FirmwareFileName);
			}
			catch(PosControlException poe)
			{
				result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
			}
			catch(Exception e)
			{
				// RaiseException
				result = RaiseNormalException(e, ref resultCode);
			}
			return result;
		}


		/// <summary>
		/// Updates the specified firmware.
		/// </summary>
		/// <param name="FirmwareFileName"></param>
		/// <param name="pRC"></param>
		/// <returns></returns>
		public int UpdateFirmware(string FirmwareFileName, int pRC)
		{
			// Same steps as the one-argument UpdateFirmware.
			int result = 0;
			try
			{
    			objPosPrinter.UpdateFirmware(FirmwareFileName);
			}
			catch(PosControlException poe)
			{
				result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
			}
			catch(Exception e)
			{
				// RaiseException
				result = RaiseNormalException(e, ref resultCode);
			}
			return result;
		}


		/// <summary>
		/// Compares the firmware version.
		/// </summary>
		/// <param name="FirmwareFileName"></param>
		/// <param name="pResult"></param>
		/// <returns></returns>
		public int CompareFirmwareVersion(string FirmwareFileName, int pResult)
		{
			// result stays 0 unless the comparison call fails.
			int result = 0;
			try
			{
    			// The comparison result is discarded; the return value shows only whether the call
    			// succeeded.
    			objPosPrinter.CompareFirmwareVersion(FirmwareFileName);
			}
			catch(PosControlException poe)
			{
				result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
			}
			catch(Exception e)
			{
				// RaiseException
				result = RaiseNormalException(e, ref resultCode);
			}
			return result;
		}


		/// <summary>
		/// Compares the firmware version.
		/// </summary>
		/// <param name="FirmwareFileName"></param>
		/// <param name="pResult"></param>
		/// <param name="pRC"></param>
		/// <returns></returns>
		public int CompareFirmwareVersion(string FirmwareFileName, int pResult, int pRC)
		{
			// Same steps as the two-argument CompareFirmwareVersion.
			int result = 0;
			try
			{
    			objPosPrinter.CompareFirmwareVersion(FirmwareFileName);
			}
			catch(PosControlException poe)
			{
				result = RaiseException(poe, ref resultCode, ref resultCodeExtended);
			}
			catch(Exception e)
			{
				// RaiseException
				result = RaiseNormalException(e, ref resultCode);
			}
			return result;
		}


		/// <summary>
		/// Not supported; always reports an illegal call.
		/// </summary>
		/// <param name="Station"></param>
		/// <param name="Data"></param>
		/// <param name="Type"></param>
		/// <param name="Width"></param>
		/// <param name="Alignment"></param>
		/// <returns></returns>
		public int PrintMemoryBitmap(int Station, string Data, int Type, int Width, int Alignment)
		{
			// Stores 106 in resultCode as well, so a following ResultCode read reports it too.
			resultCode=106;
			return resultCode;
		}


		#endregion


		#region Helper Functions

		/// <summary>
		/// Each get* helper below is an unchecked enum cast: the integer passes through unchanged,
		/// so 7 becomes (HealthCheckLevel)7 even if no member has that value.
		/// </summary>
		private HealthCheckLevel getHealthCheckLevel(int Level) 
		{
			HealthCheckLevel healthCheckLevelType = (HealthCheckLevel) Level;
			return healthCheckLevelType;
		}
		
		
		/// <summary>
		/// Unchecked cast to PageModePrintControl.
		/// </summary>
		private PageModePrintControl getPageModePrintControl(int Control) 
		{
			PageModePrintControl pageModePrintControlType = (PageModePrintControl) Control;
			return pageModePrintControlType;
		}
		
		
		/// <summary>
		/// Unchecked cast to PrinterStation, shared by every printing wrapper.
		/// </summary>
		private PrinterStation getPrinterStation(int Station) 
		{
			PrinterStation printerStationType = (PrinterStation) Station;
			return printerStationType;
		}
		
		
		/// <summary>
		/// Unchecked cast to PrintRotation.
		/// </summary>
		private PrintRotation getPrintRotation(int Rotation) 
		{
			PrintRotation printRotationType = (PrintRotation) Rotation;
			return printRotationType;
		}
		
		
		/// <summary>
		/// Unchecked cast to PrinterTransactionControl.
		/// </summary>
		private PrinterTransactionControl getTransactionControl(int Control) 
		{
			PrinterTransactionControl printerTransactionType = (PrinterTransactionControl) Control;
			return printerTransactionType;
		}
		
		
		/// <summary>
		/// Unchecked cast to BarCodeSymbology.
		/// </summary>
		private BarCodeSymbology getCurrentSymbology(int Symbology) 
		{
			BarCodeSymbology barCodeSymbologyType = (BarCodeSymbology) Symbology;
			return barCodeSymbologyType;
		}


		/// <summary>
		/// Unchecked cast to BarCodeTextPosition.
		/// </summary>
		private BarCodeTextPosition getBarTextPosition(int TextPosition) 
		{
			BarCodeTextPosition barCodeTextPositionType = (BarCodeTextPosition) TextPosition;
			return barCodeTextPositionType;
		}

	
		/// <summary>
		/// Unchecked cast to PageModePrintDirection.
		/// </summary>
		private PageModePrintDirection getPrintDirection(int printDirection) 
		{
			PageModePrintDirection pageModePrintDirectionType = (PageModePrintDirection) printDirection;
			return pageModePrintDirectionType;
		}


		/// <summary>
		/// Unchecked cast to PrinterSide.
		/// </summary>
		private PrinterSide getPrinterSide(int Side) 
		{
			PrinterSide printerSideType = (PrinterSide) Side;
			return printerSideType;
		}


		/// <summary>
		/// Writes 111, the same number RaiseException uses for FAILURE, into the ref code and
		/// returns it, whatever the exception was. Every caller in the class passes the resultCode
		/// field.
		/// </summary>
		private int RaiseNormalException(Exception objException, ref int resultCode) 
		{
			resultCode = 111;
			return 111;
		}


		/// <summary>
		/// Takes the name of the exception's ErrorCode, trims and upper-cases it, and maps it to an
		/// OPOS number. For example, ErrorCode.Offline gives "OFFLINE" and 108. The number is
		/// written through resultCode and returned.
		/// </summary>
		private int RaiseException(PosControlException objPOSException, ref int resultCode, ref int resultCodeExtended)
		{
			int ExtendedRC = 0;
			switch(objPOSException.ErrorCode.ToString().Trim().ToUpper()) 
			{
				case "CLOSED": 
					resultCode = 101;
					return 101;
				case "CLAIMED": 
					resultCode = 102;
					return 102;
				case "NOTCLAIMED": 
					resultCode = 103;
					return 103;
				case "NOSERVICE": 
					resultCode = 104;
					return 104;
				case "DISABLED": 
					resultCode = 105;
					return 105;
				case "ILLEGAL": 
					resultCode = 106;
					return 106;
				case "NOHARDWARE": 
					resultCode = 107;
					return 107;
				case "OFFLINE": 
					resultCode = 108;
					return 108;
				case "SUCCESS": 
					resultCode = 0;
					return 0;
				case "NOEXIST": 
					resultCode = 109;
					return 109;
				case "EXISTS": 
					resultCode = 110;
					return 110;
				case "FAILURE": 
					resultCode = 111;
					return 111;
				case "TIMEOUT": 
					resultCode = 112;
					return 112;
				case "BUSY": 
					resultCode = 113;
					return 113;
				// For an extended error the return value and resultCode are 114, and
				// resultCodeExtended holds the extended code (201 to 216); a code outside that range
				// is given as 0.
				case "EXTENDED": 
					resultCode = 114;
					if (objPOSException.ErrorCodeExtended.ToString().Trim().ToUpper() == "201") 
					{ ExtendedRC = 201; }
					else if (objPOSException.ErrorCodeExtended.ToString().Trim().ToUpper() == "202") 
					{ ExtendedRC = 202; }
					else if (objPOSException.ErrorCodeExtended.ToString().Trim().ToUpper() == "203")  
					{ ExtendedRC = 203; }
					else if (objPOSException.ErrorCodeExtended.ToString().Trim().ToUpper() == "204")  
					{ ExtendedRC = 204; }
					else if (objPOSException.ErrorCodeExtended.ToString().Trim().ToUpper() == "205")  
					{ ExtendedRC = 205; }
					else if (objPOSException.ErrorCodeExtended.ToString().Trim().ToUpper() == "206")  
					{ ExtendedRC = 206; }
					else if (objPOSException.ErrorCodeExtended.ToString().Trim().ToUpper() == "207")
					{ ExtendedRC = 207; }
					else if (objPOSException.ErrorCodeExtended.ToString().Trim().ToUpper() == "208")  
					{ ExtendedRC = 208; }
					else if (objPOSException.ErrorCodeExtended.ToString().Trim().ToUpper() == "209")  
					{ ExtendedRC = 209; }
					else if (objPOSException.ErrorCodeExtended.ToString().Trim().ToUpper() == "210")  
					{ ExtendedRC = 210; }
					else if (objPOSException.ErrorCodeExtended.ToString().Trim().ToUpper() == "211")  
					{ ExtendedRC = 211; }
					else if (objPOSException.ErrorCodeExtended.ToString().Trim().ToUpper() == "212")  
					{ ExtendedRC = 212; }
					else if (objPOSException.ErrorCodeExtended.ToString().Trim().ToUpper() == "213")  
					{ ExtendedRC = 213; }
					else if (objPOSException.ErrorCodeExtended.ToString().Trim().ToUpper() == "214")  
					{ ExtendedRC = 214; }
					else if (objPOSException.ErrorCodeExtended.ToString().Trim().ToUpper() == "215")  
					{ ExtendedRC = 215; }
					else if (objPOSException.ErrorCodeExtended.ToString().Trim().ToUpper() == "216")  
					{ ExtendedRC = 216; }
					resultCodeExtended = ExtendedRC;
					return 114;
			}

			// A name not in the list returns 106 but leaves resultCode unchanged.
			return 106;
		}

		#endregion


		#region OPOS Events


		/// <summary>
		/// Subscribed by OpenService. Converts the event into OPOS numbers in the shared fields,
		/// lets objDisp see them and possibly change errorResponse, then applies that number to the
		/// printer's response.
		/// </summary>
		private void objPosPrinter_ErrorEvent(Object sender, DeviceErrorEventArgs e)
		{
			ErrorEventException(e, ref resultCode, ref resultCodeExtended, ref errorLocus, ref errorResponse);
			objDisp.InvokeSOError(resultCode, resultCodeExtended, errorLocus, ref errorResponse);
			// The cast is unchecked: the 11, 12 or 13 from ErrorEventException, or whatever
			// objDisp left in errorResponse, becomes the ErrorResponse value as is.
			e.ErrorResponse = (ErrorResponse) errorResponse;
		}


		// Catch the DirectIOEvent
		private void objPosPrinter_DirectIOEvent(object sender, DirectIOEventArgs e)
		{
			// e.Data is copied into a local and an empty string is sent along. Anything objDisp
			// writes back through the ref arguments stays local, and e.Object is not forwarded.
			int Datavalue = e.Data; 
			string strDataValue = string.Empty;
			objDisp.InvokeSODirectIO(e.EventNumber, ref Datavalue, ref strDataValue);
		}


		#endregion
		
	}

}
