/*
 * Holds the fixed text of the device manager: message box captions, prompts and validation errors,
 * plus the string values offered for printer settings such as parity, flow control, units, speeds,
 * operation and tracking modes. Every value is a const on an abstract nested class and is read as
 * Constants.Group.Name, so no instance is needed and nothing changes at run time. Several prompts
 * end in a space so a name or value can be appended, and CommonVariable.QuestionMark closes such a
 * question. C# copies const values into the code that reads them, so a changed value reaches other
 * assemblies only after they are recompiled.
 */
using System;

namespace DeviceManager
{
	/// <summary>
	/// Constants class contains message values,key values and other external strings
	/// </summary>
	public class Constants
	{        
		#region Messages
		
		/// <summary>
		/// Being abstract and holding only consts, the class acts as a named group for message
		/// text; the nested classes below follow the same pattern.
		/// </summary>
		public abstract class Message
		{
			#region declarations
			/// <summary>
			/// ReadRALREVEXPrinters.DisplayError uses this as the caption of its message boxes.
			/// </summary>
			public const string Title = "Contoso OPOS Printer 1.0";
			public const string AppTitle = "Contoso OPOS Device Manager";
			public const string SavePromptQuestion = @"Are you sure you want to save OPOS Printer ?";
			/// <summary>
			/// UpdatePrompt, DeletePrompt and SavePrompt end with a space so a printer name can
			/// follow; appending a name P1 and CommonVariable.QuestionMark gives "Are you sure you
			/// want to update P1 ?".
			/// </summary>
			public const string UpdatePrompt = @"Are you sure you want to update ";            
			public const string DeletePrompt = @"Are you sure you want to delete ";            
			public const string SavePrompt = @"Are you sure you want to add ";
			/// <summary>
			/// The font prompts follow the same pattern, with the font typeface named after the
			/// trailing space.
			/// </summary>
			public const string UpdateFontPrompt = @"Are you sure you want to update Font TypeFace ";            
			public const string DeleteFontPrompt = @"Are you sure you want to delete Font TypeFace ";            
			public const string SaveFontPrompt = @"Are you sure you want to add Font TypeFace ";
			/// <summary>
			/// PosPrinter ends with a space and the status words below start and end with one, so
			/// PosPrinter + "P1" + UpdateStatus reads "Contoso OPOS Printer P1 updated ".
			/// </summary>
			public const string PosPrinter = @"Contoso OPOS Printer ";
			public const string UpdateStatus = @" updated ";
			public const string DeleteStatus = @" deleted ";
			public const string DeleteVirtualPrinter = @"PRINTMANAGER cannot be deleted";
			public const string UpdateVirtualPrinter = @"PRINTMANAGER cannot be updated";
			public const string AddStatus = @" added  ";
			public const string DnsStatus ="Please provide valid DNS Name";
			public const string PortTypeEntry = "Select Port Type";
			public const string PrinterModelEntry = "Select Printer Model";
			public const string InvalidIP = "Invalid IP Address";
			public const string PortNumberEntry = "Enter Port Number";
			public const string UnitsEntry = "Select Units";
			/// <summary>
			/// Holds only "Enter " with a trailing space; the field label is appended to it, as it
			/// is to InvalidLabelLength further down.
			/// </summary>
			public const string LabelLengthEntry = "Enter ";
			public const string PageWidthEntry = "Enter Label Width";
			public const string DarknessEntry = "Enter Darkness";
			public const string PollingIntervalEntry = "Enter Polling Interval";
			public const string PrintSpeedEntry = "Select Print Speed.";
			public const string DotsPerMMEntry = "Select Dots Per MM";
			public const string OperationModeEntry = "Select Operation Mode";
			public const string LabelHomeLeftEntry = "Enter Label Home (Left)";
			public const string InvalidlabelHomeLeftEntry = "Label Home (Left) should be less than Label Width";
			public const string InvalidlabelHomeTopEntry = "Label Home (Top) should be less than Label Height/Max Print Area";
			public const string LabelHomeTopEntry = "Enter Label Home (Top)";
			public const string MediaTypeEntry = "Select Media Type";
			public const string TrackingModeEntry = "Select Tracking Mode";
			public const string PortNameEntry = "Select Port Name";
			public const string OutputBufferSizeEntry = "Enter Output Buffer Size";			
			/// <summary>
			/// The 4096 exists only inside this text; no numeric constant here holds the buffer
			/// size bound.
			/// </summary>
			public const string OutputBufferSizeLimit = "Output Buffer Size should not exceed '4096'";
			public const string PrinterSelect = "Select Printer";
			public const string Printeralreadyadded = "Printer is already added";
			public const string UsbPrinterStatus = "No USB OPOS Printers connected";
			public const string PidStatus = "USB Interface for OPOS Printers without PID Values are not supported ";
			public const string InvalidOutputBufferSize = "Invalid Output Buffer Size";			
			public const string LogicalnameEntry = "Enter Logical Device Name";
			public const string LogicalnameExists = "Logical device name already exists";
			public const string LogicalnameExcep = "Logical device name cannot be assigned the service object name";
			public const string PrinterSelectForUpdate = "Select the printer to be updated";
			public const string IpDnsEntry = "Enter IP Address or DNS Name";
			public const string Usbprintersearch = "Please search the USB Printer";
			/// <summary>
			/// Names the catalogue file that ReadRALREVEXPrinters loads.
			/// </summary>
			public const string RalrevexPrintersStatus = "RALREVEXPrinters.xml is missing";
			public const string InvalidLabelLength = "Invalid ";
			/// <summary>
			/// Each field's four limit messages state one bound in each unit of UnitValues: 32000
			/// dots, 160 inches, 400 cm and 4000 mm. The numbers live only in the text, so changing
			/// a bound means editing the matching message for every unit.
			/// </summary>
			public const string LabelLengthDotsLimit = "Label Height/Max Print Area should not exceed maximum limit of 32000 dots";
			public const string LabelLengthInchesLimit = "Label Height/Max Print Area should not exceed maximum limit of 160 inches";			
			public const string LabelLengthCmLimit = "Label Height/Max Print Area should not exceed maximum limit of 400 cm";			
			public const string LabelLengthMmLimit = "Label Height/Max Print Area should not exceed maximum limit of 4000 mm";
			public const string InvalidPageWidth = "Invalid Label Width";
			public const string PageWidthDotsLimit = "Label Width should not exceed maximum limit of 32000 dots";
			public const string PageWidthInchesLimit = "Label Width should not exceed maximum limit of 160 inches";			
			public const string PageWidthCmLimit = "Label Width should not exceed maximum limit of 400 cm";			
			public const string PageWidthMmLimit = "Label Width should not exceed maximum limit of 4000 mm";			
			public const string InvalidPortNumber = "Invalid Port Number";
			public const string InvalidPortName = "Invalid Port Name";
			public const string PrinterSelectForDelete = "Select the printer to be deleted";			
			public const string InvalidIPAddress = "Invalid IP Address";
			public const string InvalidLogicalName = "Invalid Logical Device Name";
			public const string InvalidDarkness = "Invalid Darkness";
			/// <summary>
			/// Ends with "between " so the minimum and maximum of the range can be appended.
			/// </summary>
			public const string InvalidPollingInterval = "Polling Interval range should be between " ;
			public const string InvalidDNSName = "Invalid DNS Name";
			public const string ExitConfirmation = "Are you sure you want to exit Contoso OPOS Device Manager";
			public const string InvalidLabelHomeLeft = "Invalid Label Home (Left)";
			public const string LabelHomeLeftDotsLimit = "Label Home (Left) should not exceed maximum limit of 32000 dots";
			public const string LabelHomeLeftInchesLimit = "Label Home (Left) should not exceed maximum limit of 160 inches";			
			public const string LabelHomeLeftCmLimit = "Label Home (Left) should not exceed maximum limit of 400 cm";			
			public const string LabelHomeLeftMmLimit = "Label Home (Left) should not exceed maximum limit of 4000 mm";			
			public const string InvalidLabelHomeTop = "Invalid Label Home (Top)";
			public const string LabelHomeTopDotsLimit = "Label Home (Top) should not exceed maximum limit of 32000 dots";
			public const string LabelHomeTopInchesLimit = "Label Home (Top) should not exceed maximum limit of 160 inches";			
			public const string LabelHomeTopCmLimit = "Label Home (Top) should not exceed maximum limit of 400 cm";			
			public const string LabelHomeTopMmLimit = "Label Home (Top) should not exceed maximum limit of 4000 mm";
			public const string BitsPerSecEntry = "Select Bits Per Second";
			public const string DataBitsEntry = "Select Data Bits";
			public const string StopBitsEntry = "Select Stop Bits";
			public const string ParityBitsEntry = "Select Parity Bits";
			public const string FlowCtrlEntry = "Select Flow Control";
			public const string PrinterSearch = "Search Printer";
			public const string ApplicationTerminate = "Error in loading Device Manager application.";
			public const string ConfigurationLoad = "Error in loading xml file";
			public const string WaitMsg = "Please Wait...";
			public const string PrinterNotFound = "Contoso OPOS Printer not found";
			public const string IndexExists = "Index already exists";
			public const string CharacterSetNumberExists = "Character Set Number already exists";
			public const string AtleastOnecharacterSet = "Select atleast one Character Set";
			public const string FontFace = "Font TypeFace Index already exists";
			public const string FontIndexEntry = "Enter Font TypeFace Index";
			public const string FontNameEntry = "Enter Font Name";
			public const string FontSizeEntry = "Enter Font Size";
			public const string FontHeightEntry = "Enter Font Height";
			public const string FontWidthEntry = "Enter Font Width";
			public const string LineHeightEntry = "Enter Line Height";
			public const string InterGapEntry = "Enter Inter Character Gap";
			public const string CharWidthEntry = "Enter Total Character Width";
			public const string InvalidCutMargin = "Invalid Cut Margin";
			public const string InvalidCutAmount = "Invalid Cut Amount";
			public const string InvalidPresenterLoop = "Invalid Presenter Loop Length";
			public const string InvalidAddPresenterLen = "Invalid Additional Presenter Length";
			public const string InvalidWallComp = "Invalid Kisok Wall Compensation";                                    
			public const string InvalidRetractTimeout = "Invalid Retract Timeout";
			public const string EnterCutMargin = "Enter Cut Margin";
			public const string EnterUncutAmount = "Enter Uncut Amount";
			public const string EnterRetractTimeout = "Enter Retract Timeout";
			public const string EnterPresenterLoop = "Enter Presenter Loop Length";
			public const string EnterPresentLength = "Enter  Present Length";
			public const string EnterWallCompensation = "Enter Kiosk Wall Compensation";
			/// <summary>
			/// The bracketed ranges are part of the text: [2-9] means 2 through 9, while in
			/// [0,10-60] the comma lists 0 as a single allowed value beside the range 10 to 60, so
			/// 0 and 10 fit but 5 does not.
			/// </summary>
			public const string EnterValidCutMargin = "Enter Valid Cut Margin[2-9]";
			/// <summary>
			/// EnterValidUnCutAmount and EnterValidUncutAmount differ in the case of one letter in
			/// their names; C# names are case-sensitive, so they are separate constants with
			/// different text, only the first carrying a range.
			/// </summary>
			public const string EnterValidUnCutAmount = "Enter Valid UnCut Amount[0,10-60]";
			public const string EnterValidUncutAmount = "Enter Valid Uncut Amount";
			public const string EnterValidRetractTimeout = "Enter Valid Retract Timeout[0-300]";
			/// <summary>
			/// In [0,3-1023], 0 stands alone and the range starts at 3, so 1 and 2 fall outside it.
			/// </summary>
			public const string EnterValidPresenterLoop = "Enter Valid Presenter Loop Length[0,3-1023]";
			public const string EnterValidPresentLength = "Enter Valid Present Length[0-255]";
			public const string EnterValidWallCompensation = "Enter Valid Kiosk Wall Compensation[0-255]";
			#endregion			
		}
		#endregion

		#region default property values for Printers
		
		/// <summary>
		/// Holds two forms of values, the digit strings "0" to "4" and the names None, Odd, Even,
		/// Mark and Space; all are strings, so a choice is matched by its exact text.
		/// </summary>
		public abstract class ParityValues
		{
			#region declarations
			public const string Zero = "0";
			public const string One = "1";
			public const string Two = "2";
			public const string Three = "3";
			public const string Four = "4";
			public const string None = "None";
			public const string Odd = "Odd";
			public const string Even = "Even";
			public const string Mark = "Mark";
			public const string Space = "Space";
			#endregion			
		}
		
		/// <summary>
		/// Three names and three digit strings "0" to "2"; Xon holds "Xon / Xoff", spaces and slash
		/// included.
		/// </summary>
		public abstract class FlowCtrlValues
		{
			#region declarations
			public const string None = "None";
			public const string Xon = "Xon / Xoff";
			public const string Hardware ="Hardware";
			public const string Zero = "0";
			public const string One = "1";
			public const string Two = "2";
			#endregion			
		}
		
		/// <summary>
		/// Insert is capitalised but Update holds lowercase "update"; C# string equality is
		/// case-sensitive, so "Update" does not equal Action.Update.
		/// </summary>
		public abstract class Action
		{
			#region declarations
			public const string Insert = "Insert";
			public const string Update ="update";		
			#endregion			
		}
		
		/// <summary>
		/// One value for each unit that the label size and label home limit messages are written
		/// in.
		/// </summary>
		public abstract class UnitValues
		{
			#region declarations
			public const string Cm ="Cm";
			public const string Dots = "Dots";
			public const string Inches = "Inches";
			public const string Mm = "Mm";
			#endregion			
		}
		public abstract class CpclDefaultValues
		{
			#region declarations
			/// <summary>
			/// For CPCL the speed names and values line up: SpeedZero is "0" through SpeedFive "5".
			/// </summary>
			public const string SpeedZero = "0";
			public const string SpeedOne = "1";
			public const string SpeedTwo = "2";
			public const string SpeedThree = "3";
			public const string SpeedFour = "4";
			public const string SpeedFive ="5";			
			/// <summary>
			/// Media type exists as the short text "Direct" and the longer "Direct Thermal", which
			/// are two different strings.
			/// </summary>
			public const string MediaTypeCPCL ="Direct";			
			public const string MediaTypeCPCLAppended="Direct Thermal";
			public const string NotifyTearOffYes = "Yes";
			public const string NotifyTearOffNo ="No";
			public const string IsCutterEquippedYes ="Yes";
			public const string IsCutterEquippedNo = "No";
			public const string EnableAuditLogOn ="On";
			public const string EnableAuditLogOff ="Off";
			/// <summary>
			/// Unlike the string values around them, the darkness bounds are decimals, setting a
			/// range of 0 to 3.
			/// </summary>
			public const decimal DarknessMin = 0;
			public const decimal DarknessMax = 3;
			#endregion
		}

		public abstract class ZplDefaultValues
		{
			#region declarations
			public const string OrientationOn = "On";
			public const string OrientationOff ="Off";
			public const string MirorImageOn = "On";
			public const string MirorImageOff = "Off";
			public const string IsCutterEquippedYes ="Yes";
			public const string IsCutterEquippedNo = "No";
			public const string EnableAuditLogOn ="On";
			public const string EnableAuditLogOff ="Off";
			/// <summary>
			/// Here the speed names are positions, not values: the list runs "2", "3", "4", "5",
			/// "6" and then "8", skipping 7, so SpeedFive is "8".
			/// </summary>
			public const string SpeedZero ="2";
			public const string SpeedOne = "3";
			public const string SpeedTwo = "4";
			public const string SpeedThree = "5";
			public const string SpeedFour = "6";
			public const string SpeedFive ="8";			
			/// <summary>
			/// Dots per mm is offered as the strings "6" and "12".
			/// </summary>
			public const string DotspermmEntryForSixDots = "6";
			public const string DotspermmEntryForTwelveDots = "12";
			public const string NotifyTearOffNo = "No";			
			#endregion
		}
        
		#endregion
		
		/// <summary>
		/// Five modes; "Tear Off" and "Peel Off" contain spaces, so they are matched as whole
		/// texts.
		/// </summary>
		public abstract class OperationMode
		{
			#region declarations
			public const string Cutter = @"Cutter";
			public const string TearOff = @"Tear Off";
			public const string Rewind = @"Rewind";
			public const string PeelOff = @"Peel Off";
			public const string Applicator = @"Applicator";
			#endregion
		}
        
		public abstract class Trackingmode
		{
			#region declarations
			public const string Continuous = @"Continuous";
			/// <summary>
			/// The name Variable holds the longer text "Variable Continuous".
			/// </summary>
			public const string Variable = @"Variable Continuous";
			public const string NonContinuous = @"Non Continuous";
			public const string NonContinuousMarkSensing = @"Non Continuous Mark Sensing";
			#endregion
		}
		
		public abstract class CommonVariable
		{
			#region declarations
			public const string Apply = "Apply";
			public const string AddInfo = "Add Contoso OPOS Printer Information";
			public const string AddConfigInfo = "Add Configuration Settings Information";
			public const string Savechanges = "Save changes";
			public const string ModifyInfo = "Modify Contoso OPOS Printer Information";
			public const string ModifyConfigInfo = "Modify Configuration Settings Information";
			public const string Add = "Add";
			public const string Modify = "Modify";
			public const string Help = "Help";
			public const string About = "About";
			public const string Delete = "Delete";
			public const string Update = "Update";
			/// <summary>
			/// Cpclso and Zplso match what ReadRALREVEXPrinters.GetServiceObjectName builds by
			/// appending "SO" to a printer's Lang attribute: Lang "CPCL" yields "CPCLSO".
			/// </summary>
			public const string Cpclso = "CPCLSO";
			public const string Cpcl = "CPCL";
			/// <summary>
			/// CpclName and ZplName are lowercase forms of Cpcl and Zpl; GetDeviceNamesForPrinters
			/// upper-cases both sides before comparing, so either spelling selects the same
			/// printers.
			/// </summary>
			public const string CpclName = "cpcl";
			public const string Zpl = "ZPL";
			public const string Zplso = "ZPLSO";
			public const string ZplName = "zpl";
			/// <summary>
			/// Lpt1 and Com1 are full port names, while Lpt and Com are prefixes; Com followed by
			/// "1" gives the text of Com1.
			/// </summary>
			public const string Lpt1 = "LPT1";
			public const string Lpt = "LPT";
			public const string Com1 = "COM1";
			public const string Com = "COM";
			/// <summary>
			/// The same PRINTMANAGER text appears in Message.DeleteVirtualPrinter and
			/// Message.UpdateVirtualPrinter.
			/// </summary>
			public const string Printmanager = "PRINTMANAGER";
			public const string Fendavelprinter = "Contoso OPOS Printer";
			/// <summary>
			/// Starts with a space so the question mark stays apart from the name it follows.
			/// </summary>
			public const string QuestionMark =@" ?";
			public const string SaveFont = @"Save";
			public const string UpdateFont = @"Update";	
			#endregion
		}
		/// <summary>
		/// The outer class is not abstract and has a public empty constructor, so it can be
		/// instantiated, although all of its values are consts reached through the type name.
		/// </summary>
		public Constants()
		{
		}
	}
}
