// Stand-in for POS for .NET (Microsoft.PointOfService): the enumerations that the suite uses,
// with the UPOS numbers where the code casts integers to them or compares with them.
using System;

namespace Microsoft.PointOfService
{
    public enum ErrorCode
    {
        Success = 0, Closed = 101, Claimed = 102, NotClaimed = 103, NoService = 104, Disabled = 105,
        Illegal = 106, NoHardware = 107, Offline = 108, NoExist = 109, Exists = 110, Failure = 111,
        Timeout = 112, Busy = 113, Extended = 114, Deprecated = 115
    }

    public enum ControlState { Closed = 1, Idle = 2, Busy = 3, Error = 4 }
    public enum HealthCheckLevel { Internal = 1, External = 2, Interactive = 3 }
    public enum PowerState { Unknown = 2000, Online = 2001, Off = 2002, Offline = 2003, OffOffline = 2004 }
    public enum PowerReporting { None = 0, Standard = 1, Advanced = 2 }
    public enum PowerNotification { Disabled = 0, Enabled = 1 }
    public enum BinaryConversion { None = 0, Nibble = 1, Decimal = 2 }
    public enum StatisticCategories { All = 0, Manufacturer = 1, Upos = 2 }
    public enum CompareFirmwareResult { Older = 1, Same = 2, Newer = 3, Different = 4, Unknown = 5 }
    public enum DeviceCompatibilities { Opos = 1, CompatibilityLevel1 = 2, OposAndCompatibilityLevel1 = 3 }
    public enum ErrorLocus { Output = 1, Input = 2, InputData = 3 }
    public enum ErrorResponse { Retry = 11, Clear = 12, ContinueInput = 13 }

    [Flags]
    public enum PrinterStation
    {
        None = 0, Journal = 1, Receipt = 2, Slip = 4, JournalReceipt = 3, JournalSlip = 5, ReceiptSlip = 6,
        TwoReceiptJournal = 0x8003, TwoSlipJournal = 0x8005, TwoSlipReceipt = 0x8006
    }

    public enum Rotation { Normal = 0x0001, Right90 = 0x0101, Left90 = 0x0102, Rotate180 = 0x0103 }

    // The rotation in effect for a station; its values are Rotation's, so the code masks one with
    // the other.
    [Flags]
    public enum RotationMode { None = 0, Normal = 0x0001, Right90 = 0x0101, Left90 = 0x0102, Rotate180 = 0x0103 }

    [Flags]
    public enum PrintRotation
    {
        Normal = 0x0001, Right90 = 0x0101, Left90 = 0x0102, Rotate180 = 0x0103, Barcode = 0x1000, Bitmap = 0x2000
    }

    public enum MapMode { Dots = 1, Twips = 2, English = 3, Metric = 4 }
    public enum BarCodeTextPosition { None = -11, Above = -12, Below = -13 }
    public enum BarCodeAlignment { Left = -1, Center = -2, Right = -3 }
    public enum PrintTextAttribute { Left = 1, Center = 2, Right = 3 }
    public enum PrinterLogoLocation { Top = 1, Bottom = 2 }
    public enum PrinterTransactionControl { Transaction = 11, Normal = 12 }
    public enum PageModePrintControl { PageMode = 1, PrintSave = 2, Normal = 3, Cancel = 4 }
    public enum PageModePrintDirection { None = 0, LeftToRight = 1, BottomToTop = 2, RightToLeft = 3, TopToBottom = 4 }

    [Flags]
    public enum PageModeDescriptors { None = 0, Bitmap = 1, BarCode = 2, BitmapRotate = 4, BarCodeRotate = 8 }

    public enum PrinterSide { Unknown = 0, Side1 = 1, Side2 = 2, Opposite = 3 }
    public enum PrinterErrorLevel { None = 1, Recoverable = 2, Fatal = 3 }

    [Flags]
    public enum PrinterMarkFeeds { None = 0, ToTakeUp = 1, ToCutter = 2, ToCurrentTopOfForm = 4, ToNextTopOfForm = 8 }

    [Flags]
    public enum PrinterColors
    {
        None = 0, Primary = 1, Custom1 = 2, Custom2 = 4, Custom3 = 8, Custom4 = 0x10, Custom5 = 0x20, Custom6 = 0x40,
        Cyan = 0x100, Magenta = 0x200, Yellow = 0x400, Full = unchecked((int)0x80000000)
    }

    [Flags]
    public enum PrinterCartridgeSensors { None = 0, Removed = 1, Empty = 2, HeadCleaning = 4, NearEnd = 8 }

    public enum PrinterCartridgeStates
    {
        Ok = 0, Removed = 0x08000000, Unknown = 0x10000000, Empty = 0x20000000, NearEnd = 0x40000000,
        Cleaning = unchecked((int)0x80000000)
    }

    public enum PrinterCartridgeNotify { Disabled = 0, Enabled = 1 }
    public enum CharacterSetCapability { Numeric = 1, Alpha = 2, Ascii = 998, Kana = 10, Kanji = 11, Unicode = 997 }
}
