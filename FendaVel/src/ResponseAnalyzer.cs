using System;
using System.Windows.Forms;
using Microsoft.PointOfService;

namespace FendaVel
{
    /// <summary>
    /// Groups the printer driver's text constants as nested classes, which callers reach as
    /// ResponseAnalyzer.ExceptionCode.Busy and so on. All of the shown content is compile-time
    /// constants, so nothing here depends on an instance's state.
    /// </summary>
    public class ResponseAnalyzer
    {
        /// <summary>
        /// The constructor does nothing. The nested constants can all be read without creating an
        /// instance.
        /// </summary>
        public ResponseAnalyzer()
        {

        }

        /// <summary>
        /// Application contants
        /// </summary>
        public abstract class Contants
        {
            /// <summary>
            /// Application title
            /// </summary>
            public const string AppTitle = "Contoso OPOS";
        }

        /// <summary>
        /// These are the longer, specification-style exception texts. InvalidProperty,
        /// InvalidParameter, Release and the three page-mode entries each have a shorter
        /// counterpart with the same name in CustomizedMessage, so keep the names aligned when
        /// adding or renaming entries. The class is abstract and holds only constants, so it cannot
        /// be instantiated and is used only through its members.
        /// </summary>
        public abstract class ExceptionMessage
        {
            /// <summary>
            /// Exception thrown when NotInPageMode was attempted
            /// </summary>
            public const string NotInPageMode = "The station specified by the PageModeStation property is not currently in page mode.";
			
            /// <summary>
            /// Exception thrown when PageModeStation was set to an invalid printer station
            /// </summary>
            public const string SetPageModeStation = "The PageModeStation property must be set to a valid printer station before this method can be called.";
                       
            /// <summary>
            /// Exception thrown when PageModePrintArea was set to an invalid 
            /// </summary>
            public const string SetPageModePrintArea = "PageModePrintArea must be set to a valid value before this action can be performed.";

            /// <summary>
            /// Exception thrown when a property was set to an invalid value
            /// </summary>
            public const string InvalidProperty = "An invalid property value was specified.";
                        
            /// <summary>
            /// Exception thrown when an invalid parameter was passed
            /// </summary>
            public const string InvalidParameter = "An invalid parameter value was specified.";

            /// <summary>
            /// Exception thrown when an illegal or unsupported operation was attempted
            /// </summary>
            public const string Release = "An attempt was made to perform an illegal or unsupported operation with the device, or an invalid parameter value was used.";
        }
        
        /// <summary>
        /// Codes are compared as exact, case-sensitive strings. Entries with the EXTENED prefix
        /// must keep that spelling character for character, or existing matches against them stop
        /// succeeding. Each code here has an entry with the same member name in CustomizedMessage.
        /// Renaming a member in one class without renaming its twin breaks any lookup that pairs
        /// them by name.
        /// </summary>
        public abstract class ExceptionCode
        {
            /// <summary>
            /// Error returned when excess claims and close are made
            /// </summary>
            public const string NotClaimed = "NOTCLAIMED";

            /// <summary>
            /// Error returned when the device is disabled
            /// </summary>
            public const string Disabled = "DISABLED";

            /// <summary>
            /// Error returned when illegal operations are made
            /// </summary>
            public const string Illegal = "ILLEGAL";

            /// <summary>
            /// Error returned when Claim is attempted by a process which already claimed the device
            /// </summary>
            public const string Claimed = "CLAIMED";

            /// <summary>
            /// Error returned when operations are attempted before OPEN
            /// </summary>
            public const string Closed = "CLOSED";

            /// <summary>
            /// Error returned when the service is not running/correct configuration was not installed
            /// </summary>
            public const string NoService = "NOSERVICE";

            /// <summary>
            /// Error returned when the device is not connected/opened
            /// </summary>
            public const string NoHardware = "NOHARDWARE";

            /// <summary>
            /// Error returned when the device is offline, but operation cannot be performed
            /// </summary>
            public const string Offline = "OFFLINE";

            /// <summary>
            /// Error returned when a file/path already exists
            /// </summary>
            public const string Exists = "EXISTS";

            /// <summary>
            /// Error returned when a file/path doesn't exist
            /// </summary>
            public const string NoExist = "NOEXIST";

            /// <summary>
            /// Error returned when a method is called which is not supported, as when PowerState is accessed 
            /// </summary>
            public const string Failure = "FAILURE";

            /// <summary>
            /// Error returned when asynchronous call times out
            /// </summary>
            public const string Timeout = "TIMEOUT";

            /// <summary>
            /// Error returned when driver is in denied access state
            /// </summary>
            public const string Busy = "BUSY";

            /// <summary>
            /// Result code for a successful operation
            /// </summary>
            public const string Success = "SUCCESS";

            /// <summary>
            /// Error returned when device cover is open and still print/clear/trans is attempted
            /// </summary>
            public const string CoverOpen = "EXTENEDERRORCOVEROPEN";

            /// <summary>
            /// Error returned when device receipt paper is out and clear/print/trans is attempted on receipt station
            /// </summary>
            public const string RecEmpty = "EXTENEDERRORRECEMPTY";

            /// <summary>
            /// Error returned when device receipt paper cartidge is replaced with empty for printing
            /// </summary>
            public const string RecCartridgeEmpty = "EXTENEDERRORRECCARTRIDGEEMPTY";

            /// <summary>
            /// Error returned when device receipt paper cartridge is removed when printing
            /// </summary>
            public const string RecCartridgeRemoved = "EXTENEDERRORRECCARTRIDGEREMOVED";

            /// <summary>
            /// Error returned when device receipt head cleaning is in progress
            /// </summary>
            public const string RecHeadCleaning = "EXTENEDERRORRECHEADCLEANING";

            /// <summary>
            /// Error returned when device journal(slip) paper is out and clear/print/trans is attempted on journal station
            /// </summary>
            public const string JrnEmpty = "EXTENEDERRORJRNEMPTY";

            /// <summary>
            /// Error returned when device journal(slip) paper cartridge is replaced with empty for printing
            /// </summary>
            public const string JrnCartridgeEmpty = "EXTENEDERRORJRNCARTRIDGEEMPTY";

            /// <summary>
            /// Error returned when device journal(slip) paper cartridge is removed when printing
            /// </summary>
            public const string JrnCartridgeRemoved = "EXTENEDERRORJRNCARTRIDGEREMOVED";

            /// <summary>
            /// Error returned when device journal(slip) head cleaning is in progress
            /// </summary>
            public const string JrnHeadCleaning = "EXTENEDERRORJRNHEADCLEANING";

            /// <summary>
            /// Error returned when the data has a bad format
            /// </summary>
            public const string BadFormat = "EXTENEDERRORBADFORMAT";

            /// <summary>
            /// Error returned when the data is too large
            /// </summary>
            public const string TooBig = "EXTENEDERRORTOOBIG";
        }


        /// <summary>
        /// Several messages share the same text across stations. For example, RecEmpty and JrnEmpty
        /// both read "Out of Paper", and both cartridge pairs and both head-cleaning pairs also
        /// match. So the displayed text alone cannot show which station raised the condition, and a
        /// caller that needs the station must keep the code alongside the message. Because the
        /// values are const, edits reach other assemblies only after they are recompiled.
        /// </summary>
        public abstract class CustomizedMessage
        {
            /// <summary>
            /// Error message returned when printer has not created & opened
            /// </summary>
            public const string PrnNotOpened = "OPOS Printer not opened";

            /// <summary>
            /// Error returned when the XML config file specifies invalid printer name
            /// </summary>
            public const string InvalidXMLConfig = "Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)";

            /// <summary>
            /// Error message returned when excess claims and close are made
            /// </summary>
            public const string NotClaimed = "Printer not claimed";

            /// <summary>
            /// Error message returned when the device is disabled
            /// </summary>
            public const string Disabled = "Printer not enabled";

            /// <summary>
            /// Error message returned when illegal operations are made
            /// </summary>
            public const string Illegal = "Invalid pararmeter";

            /// <summary>
            /// Error message returned when Claim is attempted by a process which already claimed the device
            /// </summary>
            public const string Claimed = "Printer already claimed";

            /// <summary>
            /// Error message returned when operations are attempted before OPEN
            /// </summary>
            public const string Closed = "Printer closed";

            /// <summary>
            /// Error message returned when the service is not running/correct configuration was not installed
            /// </summary>
            public const string NoService = "Check Configuration";

            /// <summary>
            /// Error message returned when the device is not connected/opened
            /// </summary>
            public const string NoHardware = "Printer not connected";

            /// <summary>
            /// Error message returned when the device is offline, but operation cannot be performed
            /// </summary>
            public const string Offline = "Printer offline";

            /// <summary>
            /// Printer online
            /// </summary>
            public const string Online = "Printer online";


            /// <summary>
            /// Error message returned when a file/path already exists
            /// </summary>
            public const string Exists = "Specified value already exists";

            /// <summary>
            /// Error message returned when a file/path doesn't exist
            /// </summary>
            public const string NoExist = "Specified value/file doesn't exist";

            /// <summary>
            /// Error message returned when a method is called which is not supported, as when PowerState is accessed 
            /// </summary>
            public const string Failure = "Printer can't perform requested operation";

            /// <summary>
            /// Error message returned when asynchronous call times out
            /// </summary>
            public const string Timeout = "Service object timed out";

            /// <summary>
            /// Error message returned when driver is in denied access state
            /// </summary>
            public const string Busy = "Printer Busy";

            /// <summary>
            /// Message for a successful operation
            /// </summary>
            public const string Success = "Success";

            /// <summary>
            /// Error message returned when page mode methods are called witout setting print mode
            /// </summary>
            public const string NotInPageMode = "Set page mode";

            /// <summary>
            /// Error message returned when pagemode station is not set properly
            /// </summary>
            public const string SetPageModeStation = "Set page mode Station";

            /// <summary>
            /// Error message returned when pagemode printarea is not set properly
            /// </summary>
            public const string SetPageModePrintArea = "Set page mode print area";

             /// <summary>
            /// Error message returned when an illegal or unsupported operation is attempted
            /// </summary>
            public const string Release = "Illegal Operation";

            /// <summary>
            /// Message printed when printer cover is open
            /// </summary>
            public const string CoverOpen = "Printer Cover open";
            /// <summary>
            /// Message printed when printer cover is closed
            /// </summary>
            public const string CoverClosed = "Printer Cover Closed";

            /// <summary>
            /// Message printed when receipt paper is out
            /// </summary>
            public const string RecEmpty = "Out of Paper";

            /// <summary>
            /// Message printed when receipt paper is nearly out
            /// </summary>
            public const string RecPaperNearEnd = "Paper Near End Warning";

            /// <summary>
            /// Message printed when receipt paper cartidge is replaced with empty for printing
            /// </summary>
            public const string RecCartridgeEmpty = "Cartridge empty";

            /// <summary>
            /// Message printed when receipt paper cartridge is removed when printing
            /// </summary>
            public const string RecCartridgeRemoved = "No Cartridge";

            /// <summary>
            /// Message printed when receipt head cleaning is in progress
            /// </summary>
            public const string RecHeadCleaning = "Head cleaning in progress";

            /// <summary>
            /// Message printed when journal paper is out
            /// </summary>
            public const string JrnEmpty = "Out of Paper";

            /// <summary>
            /// Message printed when journal paper cartidge is replaced with empty for printing
            /// </summary>
            public const string JrnCartridgeEmpty = "Cartridge empty";

            /// <summary>
            /// Message printed when journal paper cartridge is removed when printing
            /// </summary>
            public const string JrnCartridgeRemoved = "No Cartridge";

            /// <summary>
            /// Message printed when journal head cleaning is in progress
            /// </summary>
            public const string JrnHeadCleaning = "Head cleaning in progress";

            /// <summary>
            /// Error message returned when the data has a bad format
            /// </summary>
            public const string BadFormat = "Bad Format";

            /// <summary>
            /// Error message returned when the data is too large
            /// </summary>
            public const string TooBig = "Data too large";

            /// <summary>
            /// PaperReady and PaperLow have no matching entry in ExceptionCode. They sit next to
            /// StatusPaperOk and StatusPaperLow in StatusCode, so they describe a reported paper
            /// state rather than an exception.
            /// </summary>
            public const string PaperReady = "Paper Ready";
            /// <summary>
            /// This text differs from RecPaperNearEnd, although StatusCode defines both a paper-low
            /// code and a paper-near-end code. Each status therefore gets its own wording, and
            /// merging the two would make the states indistinguishable to the operator.
            /// </summary>
            public const string PaperLow = "Low Paper Supply";

            /// <summary>
            /// Message returned when an invalid property value is specified
            /// </summary>
            public const string InvalidProperty = "Invalid property value";

            /// <summary>
            /// Message returned when an invalid parameter value is specified
            /// </summary>
            public const string InvalidParameter = "Invalid parameter value";
        }


        /// <summary>
        /// Status codes are kept as strings rather than integers, so callers compare them by string
        /// equality. A numeric status must be converted to its decimal text with no padding or sign
        /// before matching; for example, 2003 becomes "2003". These values are const, so C# copies
        /// them into every assembly that reads them. Changing one here has no effect on a caller in
        /// another assembly until that caller is rebuilt.
        /// </summary>
        public abstract class StatusCode
        {
            /// <summary>
            /// Message for status 11
            /// </summary>
            public const string StatusCoverOpen = "11";
            /// <summary>
            /// Message for status 12
            /// </summary>
            public const string StatusCoverClosed = "12";
            /// <summary>
            /// Message for status 24
            /// </summary>
            public const string StatusOutofPaper = "24";
            /// <summary>
            /// Message for status 25
            /// </summary>
            public const string StatusPaperNearEnd = "25";
            /// <summary>
            /// Message for status 23
            /// </summary>
            public const string StatusPaperOk = "23";

            /// <summary>
            /// Message for status 20
            /// </summary>
            public const string StatusPaperLow = "20";

            /// <summary>
            /// Message for status 2003
            /// </summary>
            public const string StatusPrnOffline = "2003";
            /// <summary>
            /// Message for status 2001
            /// </summary>
            public const string StatusPrnOnline = "2001"; 
        }
                 
    }
}
