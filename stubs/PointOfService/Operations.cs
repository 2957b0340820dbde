// Stand-in for POS for .NET (Microsoft.PointOfService): the printer state that a print call is
// made in, and the print operations that transaction, page mode and rotated printing collect.
using System.Collections.ObjectModel;
using System.Drawing;

namespace Microsoft.PointOfService
{
    public class PrinterState
    {
        public RotationMode RecRotationMode { get; set; }
        public RotationMode JrnRotationMode { get; set; }
        public RotationMode SlpRotationMode { get; set; }
        public Rectangle PageModePrintArea { get; set; }
        public PageModePrintDirection PageModePrintDirection { get; set; }
        public int PageModeHorizontalPosition { get; set; }
        public int PageModeVerticalPosition { get; set; }
        public PrinterState Clone() { return (PrinterState)MemberwiseClone(); }
    }

    public class PrintResults
    {
        public int ReceiptLinePrintedCount { get; set; }
        public int ReceiptCharacterPrintedCount { get; set; }
        public int JournalLinePrintedCount { get; set; }
        public int JournalCharacterPrintedCount { get; set; }
        public int SlipLinePrintedCount { get; set; }
        public int SlipCharacterPrintedCount { get; set; }
    }

    // ToString gives the full type name: service objects dispatch on the text after its last '.'.
    public abstract class PrintOperation
    {
        protected PrintOperation(PrinterStation station, PrinterState state)
        {
            Station = station;
            State = state;
        }
        public PrinterStation Station { get; private set; }
        public PrinterState State { get; private set; }
    }

    public class PrintOperationCollection : Collection<PrintOperation> { }

    public class PageModePrintCollection : PrintOperationCollection { }

    public class RotatePrintCollection : PrintOperationCollection
    {
        public RotatePrintCollection(PrintRotation rotation) { Rotation = rotation; }
        public PrintRotation Rotation { get; private set; }
    }

    public class PrintNormalOperation : PrintOperation
    {
        public PrintNormalOperation(PrinterStation station, PrinterState state, string data, Rotation rotation) : base(station, state)
        {
            Data = data;
            Rotation = rotation;
        }
        public string Data { get; private set; }
        public Rotation Rotation { get; private set; }
    }

    public class PrintBarCodeOperation : PrintOperation
    {
        public PrintBarCodeOperation(PrinterStation station, PrinterState state, string data, BarCodeSymbology symbology,
            int height, int width, int alignment, BarCodeTextPosition textPosition) : base(station, state)
        {
            Data = data;
            Symbology = symbology;
            Height = height;
            Width = width;
            Alignment = alignment;
            TextPosition = textPosition;
        }
        public string Data { get; private set; }
        public BarCodeSymbology Symbology { get; private set; }
        public int Height { get; private set; }
        public int Width { get; private set; }
        public int Alignment { get; private set; }
        public BarCodeTextPosition TextPosition { get; private set; }
    }

    public class PrintBitmapOperation : PrintOperation
    {
        public PrintBitmapOperation(PrinterStation station, PrinterState state, string fileName, int width, int alignment) : base(station, state)
        {
            FileName = fileName;
            Width = width;
            Alignment = alignment;
        }
        public string FileName { get; private set; }
        public int Width { get; private set; }
        public int Alignment { get; private set; }
    }

    public class CutPaperOperation : PrintOperation
    {
        public CutPaperOperation(PrinterState state, int percentage) : base(PrinterStation.Receipt, state) { Percentage = percentage; }
        public int Percentage { get; private set; }
    }

    public class MarkFeedOperation : PrintOperation
    {
        public MarkFeedOperation(PrinterState state, PrinterMarkFeeds type) : base(PrinterStation.Receipt, state) { Type = type; }
        public PrinterMarkFeeds Type { get; private set; }
    }

    public class PageModePrintOperation : PrintOperation
    {
        public PageModePrintOperation(PrinterStation station, PrinterState state, PageModePrintCollection collection) : base(station, state)
        {
            Collection = collection;
        }
        public PageModePrintCollection Collection { get; private set; }
    }

    public class RotatePrintOperation : PrintOperation
    {
        public RotatePrintOperation(PrinterStation station, PrinterState state, RotatePrintCollection collection) : base(station, state)
        {
            Collection = collection;
        }
        public RotatePrintCollection Collection { get; private set; }
    }
}
