namespace PosPrinterSO
{
    /// <summary>
    /// Result codes for printer operations. Success is 0 and every failure is negative, so a caller
    /// can test for a result below zero.
    /// </summary>
    public class ErrorCodes
    {
        // Error Codes Intialize
        /// <summary>
        /// Printer open failed
        /// </summary>
        public const int PrinterOpenFailed = -1;
        /// <summary>
        /// Printer Already opened port
        /// </summary>
        public const int PrinterAlreadyOpened = -2;
        /// <summary>
        /// Send data to printer failed
        /// </summary>
        public const int SendPrinterDataFailed = -3;
        /// <summary>
        /// Receive data from printer failed
        /// </summary>
        public const int RecvPrintDataFailed = -4;
        /// <summary>
        /// Printer not closed successfully
        /// </summary>
        public const int PrinterNotClosed = -5;
        /// <summary>
        /// Success Code
        /// </summary>
        public const int Success = 0;
        /// <summary>
        /// Invalid parameters passed for any function
        /// </summary>
        public const int InvalidParameterHandle = -1;
        /// <summary>
        /// Negative failure code used when settings initialisation fails. Its value sits between
        /// PrinterNotClosed (-5) and PrinterNotOpened (-7).
        /// </summary>
        public const int InitSettingsFailed = -6;
        /// <summary>
        /// Printer not opened
        /// </summary>
        public const int PrinterNotOpened = -7;
        /// <summary>
        /// Paper out
        /// </summary>
        public const int PrinterPaperEmpty = -8;
        /// <summary>
        /// Cover open
        /// </summary>
        public const int PrinterCoverOpen = -9;
    }
}
