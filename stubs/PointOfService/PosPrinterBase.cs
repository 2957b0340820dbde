// Stand-in for POS for .NET (Microsoft.PointOfService.BaseServiceObjects): PosPrinterBase, the
// base of a printer service object. Each public call makes the state checks that a service
// object's code expects (open, claimed, enabled), collects the operations of transaction, page
// mode and rotated printing, and passes the work on to the service object's *Impl overrides. The
// Properties record holds what the Cap*/Rec*/Jrn* getters return; a change of the printer's
// status in it queues a StatusUpdateEvent, and queued events reach the client's handlers on its
// ISynchronizeInvoke where it gave one.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;

namespace Microsoft.PointOfService.BaseServiceObjects
{
    /// <summary>
    /// Code built on this base reaches the device only after Open, Claim and setting DeviceEnabled,
    /// in that order, and Release or Close undoes them in reverse. Every event, whether raised by a
    /// status change in Properties or by asynchronous output, goes into one queue. A thread-pool
    /// worker empties that queue in order, one event at a time, and stops while FreezeEvents is
    /// true. Setting FreezeEvents back to false starts the worker again.
    /// </summary>
    public class PosPrinterProperties
    {
        internal Action<int> StatusChanged = delegate { };
        bool coverOpen, recEmpty, recNearEnd, jrnEmpty, jrnNearEnd;
        PowerState powerState = PowerState.Unknown;

        public string DeviceName { get; set; }
        public string DeviceDescription { get; set; }
        public string ServiceObjectDescription { get; set; }
        public bool CapCompareFirmwareVersion { get; set; }
        public bool CapUpdateFirmware { get; set; }
        public bool CapStatisticsReporting { get; set; }
        public bool CapUpdateStatistics { get; set; }
        public PowerReporting CapPowerReporting { get; set; }
        public PowerNotification PowerNotify { get; set; }
        public string TopLogo { get; set; }
        public string BottomLogo { get; set; }

        public bool CoverOpen
        {
            get { return coverOpen; }
            set { if (Change(ref coverOpen, value)) StatusChanged(value ? PosPrinter.StatusCoverOpen : PosPrinter.StatusCoverOK); }
        }
        public bool RecEmpty
        {
            get { return recEmpty; }
            set { if (Change(ref recEmpty, value)) StatusChanged(value ? PosPrinter.StatusReceiptEmpty : PosPrinter.StatusReceiptPaperOK); }
        }
        public bool RecNearEnd
        {
            get { return recNearEnd; }
            set { if (Change(ref recNearEnd, value)) StatusChanged(value ? PosPrinter.StatusReceiptNearEmpty : PosPrinter.StatusReceiptPaperOK); }
        }
        public bool JrnEmpty
        {
            get { return jrnEmpty; }
            set { if (Change(ref jrnEmpty, value)) StatusChanged(value ? 21 : 23); }
        }
        public bool JrnNearEnd
        {
            get { return jrnNearEnd; }
            set { if (Change(ref jrnNearEnd, value)) StatusChanged(value ? 22 : 23); }
        }
        public PowerState PowerState
        {
            get { return powerState; }
            set { if (Change(ref powerState, value) && PowerNotify == PowerNotification.Enabled) StatusChanged((int)value); }
        }

        static bool Change<T>(ref T field, T value)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            return true;
        }

        public bool CapConcurrentJrnRec { get; set; }
        public bool CapConcurrentJrnSlp { get; set; }
        public bool CapConcurrentPageMode { get; set; }
        public bool CapConcurrentRecSlp { get; set; }
        public bool CapCoverSensor { get; set; }
        public bool CapJrn2Color { get; set; }
        public bool CapJrnBold { get; set; }
        public bool CapJrnDHigh { get; set; }
        public bool CapJrnDWide { get; set; }
        public bool CapJrnDWideDHigh { get; set; }
        public bool CapJrnEmptySensor { get; set; }
        public bool CapJrnItalic { get; set; }
        public bool CapJrnNearEndSensor { get; set; }
        public bool CapJrnPresent { get; set; }
        public bool CapJrnUnderline { get; set; }
        public bool CapMapCharacterSet { get; set; }
        public bool CapRec2Color { get; set; }
        public bool CapRecBarCode { get; set; }
        public bool CapRecBitmap { get; set; }
        public bool CapRecBold { get; set; }
        public bool CapRecDHigh { get; set; }
        public bool CapRecDWide { get; set; }
        public bool CapRecDWideDHigh { get; set; }
        public bool CapRecEmptySensor { get; set; }
        public bool CapRecItalic { get; set; }
        public bool CapRecLeft90 { get; set; }
        public bool CapRecNearEndSensor { get; set; }
        public bool CapRecPageMode { get; set; }
        public bool CapRecPaperCut { get; set; }
        public bool CapRecPresent { get; set; }
        public bool CapRecRight90 { get; set; }
        public bool CapRecRotate180 { get; set; }
        public bool CapRecStamp { get; set; }
        public bool CapRecUnderline { get; set; }
        public bool CapSlp2Color { get; set; }
        public bool CapSlpBarCode { get; set; }
        public bool CapSlpBitmap { get; set; }
        public bool CapSlpBold { get; set; }
        public bool CapSlpBothSidesPrint { get; set; }
        public bool CapSlpDHigh { get; set; }
        public bool CapSlpDWide { get; set; }
        public bool CapSlpDWideDHigh { get; set; }
        public bool CapSlpEmptySensor { get; set; }
        public bool CapSlpFullSlip { get; set; }
        public bool CapSlpItalic { get; set; }
        public bool CapSlpLeft90 { get; set; }
        public bool CapSlpNearEndSensor { get; set; }
        public bool CapSlpPageMode { get; set; }
        public bool CapSlpPresent { get; set; }
        public bool CapSlpRight90 { get; set; }
        public bool CapSlpRotate180 { get; set; }
        public bool CapSlpUnderline { get; set; }
        public bool CapTransaction { get; set; }
        public bool SlpEmpty { get; set; }
        public bool SlpNearEnd { get; set; }
        public bool AsyncMode { get; set; }
        public bool FlagWhenIdle { get; set; }
        public bool JrnLetterQuality { get; set; }
        public bool MapCharacterSet { get; set; }
        public bool RecLetterQuality { get; set; }
        public bool SlpLetterQuality { get; set; }
        public CharacterSetCapability CapCharacterSet { get; set; }
        public PrinterColors CapJrnColor { get; set; }
        public PrinterColors CapRecColor { get; set; }
        public PrinterColors CapSlpColor { get; set; }
        public PrinterColors JrnCurrentCartridge { get; set; }
        public PrinterColors RecCurrentCartridge { get; set; }
        public PrinterColors SlpCurrentCartridge { get; set; }
        public PrinterCartridgeSensors CapJrnCartridgeSensor { get; set; }
        public PrinterCartridgeSensors CapRecCartridgeSensor { get; set; }
        public PrinterCartridgeSensors CapSlpCartridgeSensor { get; set; }
        public PrinterMarkFeeds CapRecMarkFeed { get; set; }
        public PrinterCartridgeNotify CartridgeNotify { get; set; }
        public int CharacterSet { get; set; }
        public int JrnLineChars { get; set; }
        public int JrnLineHeight { get; set; }
        public int JrnLineSpacing { get; set; }
        public int PageModeHorizontalPosition { get; set; }
        public int PageModeVerticalPosition { get; set; }
        public int RecLineChars { get; set; }
        public int RecLineHeight { get; set; }
        public int RecLineSpacing { get; set; }
        public int SlpLineChars { get; set; }
        public int SlpLineHeight { get; set; }
        public int SlpLineSpacing { get; set; }
        public int JrnLineWidth { get; set; }
        public int RecLineWidth { get; set; }
        public int RecLinesToPaperCut { get; set; }
        public int RecSidewaysMaxChars { get; set; }
        public int RecSidewaysMaxLines { get; set; }
        public int SlpLineWidth { get; set; }
        public int SlpLinesNearEndToEnd { get; set; }
        public int SlpMaxLines { get; set; }
        public int SlpSidewaysMaxChars { get; set; }
        public int SlpSidewaysMaxLines { get; set; }
        public int[] CharacterSetList { get; set; } = new int[0];
        public int[] JrnLineCharsList { get; set; } = new int[0];
        public int[] RecLineCharsList { get; set; } = new int[0];
        public int[] SlpLineCharsList { get; set; } = new int[0];
        public Rotation[] RecBarCodeRotationList { get; set; } = new Rotation[0];
        public Rotation[] RecBitmapRotationList { get; set; } = new Rotation[0];
        public Rotation[] SlpBarCodeRotationList { get; set; } = new Rotation[0];
        public Rotation[] SlpBitmapRotationList { get; set; } = new Rotation[0];
        public string[] FontTypefaceList { get; set; } = new string[0];
        public PrinterCartridgeStates JrnCartridgeState { get; set; }
        public PrinterCartridgeStates RecCartridgeState { get; set; }
        public PrinterCartridgeStates SlpCartridgeState { get; set; }
        public PrinterErrorLevel ErrorLevel { get; set; }
        public PrinterStation ErrorStation { get; set; }
        public string ErrorString { get; set; }
        public MapMode MapMode { get; set; }
        public Point PageModeArea { get; set; }
        public PageModeDescriptors PageModeDescriptor { get; set; }
        public Rectangle PageModePrintArea { get; set; }
        public PageModePrintDirection PageModePrintDirection { get; set; }
        public PrinterStation PageModeStation { get; set; }
        public Rotation RotateSpecial { get; set; }
        public PrinterSide SlpPrintSide { get; set; }
    }

    public abstract class PosPrinterBase : PosPrinter
    {
        // The device that PosExplorer is creating this service object for, on this thread.
        [ThreadStatic] internal static string PendingPath;
        [ThreadStatic] internal static IDictionary<string, string> PendingConfiguration;

        readonly IDictionary<string, string> configuration;
        readonly Dictionary<string, object> statistics = new Dictionary<string, object>();
        readonly Queue<Action> events = new Queue<Action>();
        readonly object deliver = new object();
        readonly PrinterState printerState = new PrinterState();
        bool open, claimed, enabled, freezeEvents;
        int outputId;
        PrintOperationCollection transaction;
        PageModePrintCollection pageMode;
        RotatePrintCollection rotate;

        // The client's object that events are delivered on, where it gave one.
        internal ISynchronizeInvoke SynchronizingObject;

        protected PosPrinterBase()
        {
            configuration = PendingConfiguration ?? new Dictionary<string, string>();
            DevicePath = PendingPath;
            Properties = new PosPrinterProperties();
            var so = (ServiceObjectAttribute)Attribute.GetCustomAttribute(GetType(), typeof(ServiceObjectAttribute));
            if (so != null)
            {
                Properties.DeviceName = so.Name;
                Properties.ServiceObjectDescription = so.Description;
            }
            Properties.StatusChanged = status => { if (enabled) QueueEvent(() => StatusUpdateEvent?.Invoke(this, new StatusUpdateEventArgs(status))); };
        }

        public PosPrinterProperties Properties { get; private set; }
        public string DevicePath { get; private set; }

        // The device's Property value of that name in the POS configuration, or null.
        public string GetConfigurationProperty(string propertyName)
        {
            string value;
            return configuration.TryGetValue(propertyName, out value) ? value : null;
        }

        public void SetStatisticValue(string name, object value) { statistics[name] = value; }

        public void VerifyState(bool mustBeClaimed, bool mustBeEnabled)
        {
            if (!open) throw new PosControlException("Device not open", ErrorCode.Closed);
            if (mustBeClaimed && !claimed) throw new PosControlException("Device not claimed", ErrorCode.NotClaimed);
            if (mustBeEnabled && !enabled) throw new PosControlException("Device not enabled", ErrorCode.Disabled);
        }

        // Delivers queued events in order, on the client's object where it gave one.
        void QueueEvent(Action raise)
        {
            lock (events) events.Enqueue(raise);
            ThreadPool.QueueUserWorkItem(_ => DeliverEvents());
        }

        void DeliverEvents()
        {
            lock (deliver)
            {
                while (true)
                {
                    Action raise;
                    lock (events)
                    {
                        if (freezeEvents || events.Count == 0) return;
                        raise = events.Dequeue();
                    }
                    try
                    {
                        if (SynchronizingObject != null && SynchronizingObject.InvokeRequired)
                            SynchronizingObject.Invoke(raise, null);
                        else
                            raise();
                    }
                    catch (InvalidOperationException)
                    {
                        // The client's window is gone: the event has no one to reach.
                    }
                }
            }
        }

        public override event DirectIOEventHandler DirectIOEvent;
        public override event StatusUpdateEventHandler StatusUpdateEvent;
        public override event OutputCompleteEventHandler OutputCompleteEvent;
        public override event DeviceErrorEventHandler ErrorEvent;

        /// <summary>
        /// This State is only ever Closed or Idle, never Busy or Error. In POS for .NET, State
        /// reports Busy while asynchronous output is still pending.
        /// </summary>
        public override ControlState State { get { return open ? ControlState.Idle : ControlState.Closed; } }
        public override bool Claimed { get { return claimed; } }
        public override bool DeviceEnabled
        {
            get { return enabled; }
            set { VerifyState(true, false); enabled = value; }
        }
        public override bool FreezeEvents
        {
            get { return freezeEvents; }
            set { freezeEvents = value; if (!value) ThreadPool.QueueUserWorkItem(_ => DeliverEvents()); }
        }
        public override string DeviceDescription { get { return Properties.DeviceDescription; } }
        public override string DeviceName { get { return Properties.DeviceName; } }
        public override string ServiceObjectDescription { get { return Properties.ServiceObjectDescription; } }
        public override Version ServiceObjectVersion { get { return GetType().Assembly.GetName().Version; } }
        public override DeviceCompatibilities Compatibility { get { return DeviceCompatibilities.CompatibilityLevel1; } }
        public override bool CapStatisticsReporting { get { return Properties.CapStatisticsReporting; } }
        public override bool CapUpdateStatistics { get { return Properties.CapUpdateStatistics; } }
        public override bool CapCompareFirmwareVersion { get { return Properties.CapCompareFirmwareVersion; } }
        public override bool CapUpdateFirmware { get { return Properties.CapUpdateFirmware; } }
        public override PowerReporting CapPowerReporting { get { return Properties.CapPowerReporting; } }
        public override PowerState PowerState { get { return Properties.PowerState; } }
        public override PowerNotification PowerNotify { get { return Properties.PowerNotify; } set { Properties.PowerNotify = value; } }
        public override int OutputId { get { return outputId; } }
        public override bool CapConcurrentJrnRec { get { return Properties.CapConcurrentJrnRec; } }
        public override bool CapConcurrentJrnSlp { get { return Properties.CapConcurrentJrnSlp; } }
        public override bool CapConcurrentPageMode { get { return Properties.CapConcurrentPageMode; } }
        public override bool CapConcurrentRecSlp { get { return Properties.CapConcurrentRecSlp; } }
        public override bool CapCoverSensor { get { return Properties.CapCoverSensor; } }
        public override bool CapJrn2Color { get { return Properties.CapJrn2Color; } }
        public override bool CapJrnBold { get { return Properties.CapJrnBold; } }
        public override bool CapJrnDHigh { get { return Properties.CapJrnDHigh; } }
        public override bool CapJrnDWide { get { return Properties.CapJrnDWide; } }
        public override bool CapJrnDWideDHigh { get { return Properties.CapJrnDWideDHigh; } }
        public override bool CapJrnEmptySensor { get { return Properties.CapJrnEmptySensor; } }
        public override bool CapJrnItalic { get { return Properties.CapJrnItalic; } }
        public override bool CapJrnNearEndSensor { get { return Properties.CapJrnNearEndSensor; } }
        public override bool CapJrnPresent { get { return Properties.CapJrnPresent; } }
        public override bool CapJrnUnderline { get { return Properties.CapJrnUnderline; } }
        public override bool CapMapCharacterSet { get { return Properties.CapMapCharacterSet; } }
        public override bool CapRec2Color { get { return Properties.CapRec2Color; } }
        public override bool CapRecBarCode { get { return Properties.CapRecBarCode; } }
        public override bool CapRecBitmap { get { return Properties.CapRecBitmap; } }
        public override bool CapRecBold { get { return Properties.CapRecBold; } }
        public override bool CapRecDHigh { get { return Properties.CapRecDHigh; } }
        public override bool CapRecDWide { get { return Properties.CapRecDWide; } }
        public override bool CapRecDWideDHigh { get { return Properties.CapRecDWideDHigh; } }
        public override bool CapRecEmptySensor { get { return Properties.CapRecEmptySensor; } }
        public override bool CapRecItalic { get { return Properties.CapRecItalic; } }
        public override bool CapRecLeft90 { get { return Properties.CapRecLeft90; } }
        public override bool CapRecNearEndSensor { get { return Properties.CapRecNearEndSensor; } }
        public override bool CapRecPageMode { get { return Properties.CapRecPageMode; } }
        public override bool CapRecPaperCut { get { return Properties.CapRecPaperCut; } }
        public override bool CapRecPresent { get { return Properties.CapRecPresent; } }
        public override bool CapRecRight90 { get { return Properties.CapRecRight90; } }
        public override bool CapRecRotate180 { get { return Properties.CapRecRotate180; } }
        public override bool CapRecStamp { get { return Properties.CapRecStamp; } }
        public override bool CapRecUnderline { get { return Properties.CapRecUnderline; } }
        public override bool CapSlp2Color { get { return Properties.CapSlp2Color; } }
        public override bool CapSlpBarCode { get { return Properties.CapSlpBarCode; } }
        public override bool CapSlpBitmap { get { return Properties.CapSlpBitmap; } }
        public override bool CapSlpBold { get { return Properties.CapSlpBold; } }
        public override bool CapSlpBothSidesPrint { get { return Properties.CapSlpBothSidesPrint; } }
        public override bool CapSlpDHigh { get { return Properties.CapSlpDHigh; } }
        public override bool CapSlpDWide { get { return Properties.CapSlpDWide; } }
        public override bool CapSlpDWideDHigh { get { return Properties.CapSlpDWideDHigh; } }
        public override bool CapSlpEmptySensor { get { return Properties.CapSlpEmptySensor; } }
        public override bool CapSlpFullSlip { get { return Properties.CapSlpFullSlip; } }
        public override bool CapSlpItalic { get { return Properties.CapSlpItalic; } }
        public override bool CapSlpLeft90 { get { return Properties.CapSlpLeft90; } }
        public override bool CapSlpNearEndSensor { get { return Properties.CapSlpNearEndSensor; } }
        public override bool CapSlpPageMode { get { return Properties.CapSlpPageMode; } }
        public override bool CapSlpPresent { get { return Properties.CapSlpPresent; } }
        public override bool CapSlpRight90 { get { return Properties.CapSlpRight90; } }
        public override bool CapSlpRotate180 { get { return Properties.CapSlpRotate180; } }
        public override bool CapSlpUnderline { get { return Properties.CapSlpUnderline; } }
        public override bool CapTransaction { get { return Properties.CapTransaction; } }
        public override bool CoverOpen { get { return Properties.CoverOpen; } }
        public override bool JrnEmpty { get { return Properties.JrnEmpty; } }
        public override bool JrnNearEnd { get { return Properties.JrnNearEnd; } }
        public override bool RecEmpty { get { return Properties.RecEmpty; } }
        public override bool RecNearEnd { get { return Properties.RecNearEnd; } }
        public override bool SlpEmpty { get { return Properties.SlpEmpty; } }
        public override bool SlpNearEnd { get { return Properties.SlpNearEnd; } }
        public override bool AsyncMode { get { return Properties.AsyncMode; } set { Properties.AsyncMode = value; } }
        public override bool FlagWhenIdle { get { return Properties.FlagWhenIdle; } set { Properties.FlagWhenIdle = value; } }
        public override bool JrnLetterQuality { get { return Properties.JrnLetterQuality; } set { Properties.JrnLetterQuality = value; } }
        public override bool MapCharacterSet { get { return Properties.MapCharacterSet; } set { Properties.MapCharacterSet = value; } }
        public override bool RecLetterQuality { get { return Properties.RecLetterQuality; } set { Properties.RecLetterQuality = value; } }
        public override bool SlpLetterQuality { get { return Properties.SlpLetterQuality; } set { Properties.SlpLetterQuality = value; } }
        public override CharacterSetCapability CapCharacterSet { get { return Properties.CapCharacterSet; } }
        public override PrinterColors CapJrnColor { get { return Properties.CapJrnColor; } }
        public override PrinterColors CapRecColor { get { return Properties.CapRecColor; } }
        public override PrinterColors CapSlpColor { get { return Properties.CapSlpColor; } }
        public override PrinterColors JrnCurrentCartridge { get { return Properties.JrnCurrentCartridge; } set { Properties.JrnCurrentCartridge = value; } }
        public override PrinterColors RecCurrentCartridge { get { return Properties.RecCurrentCartridge; } set { Properties.RecCurrentCartridge = value; } }
        public override PrinterColors SlpCurrentCartridge { get { return Properties.SlpCurrentCartridge; } set { Properties.SlpCurrentCartridge = value; } }
        public override PrinterCartridgeSensors CapJrnCartridgeSensor { get { return Properties.CapJrnCartridgeSensor; } }
        public override PrinterCartridgeSensors CapRecCartridgeSensor { get { return Properties.CapRecCartridgeSensor; } }
        public override PrinterCartridgeSensors CapSlpCartridgeSensor { get { return Properties.CapSlpCartridgeSensor; } }
        public override PrinterMarkFeeds CapRecMarkFeed { get { return Properties.CapRecMarkFeed; } }
        public override PrinterCartridgeNotify CartridgeNotify { get { return Properties.CartridgeNotify; } set { Properties.CartridgeNotify = value; } }
        public override int CharacterSet { get { return Properties.CharacterSet; } set { Properties.CharacterSet = value; } }
        public override int JrnLineChars { get { return Properties.JrnLineChars; } set { Properties.JrnLineChars = value; } }
        public override int JrnLineHeight { get { return Properties.JrnLineHeight; } set { Properties.JrnLineHeight = value; } }
        public override int JrnLineSpacing { get { return Properties.JrnLineSpacing; } set { Properties.JrnLineSpacing = value; } }
        public override int PageModeHorizontalPosition { get { return Properties.PageModeHorizontalPosition; } set { Properties.PageModeHorizontalPosition = value; } }
        public override int PageModeVerticalPosition { get { return Properties.PageModeVerticalPosition; } set { Properties.PageModeVerticalPosition = value; } }
        public override int RecLineChars { get { return Properties.RecLineChars; } set { Properties.RecLineChars = value; } }
        public override int RecLineHeight { get { return Properties.RecLineHeight; } set { Properties.RecLineHeight = value; } }
        public override int RecLineSpacing { get { return Properties.RecLineSpacing; } set { Properties.RecLineSpacing = value; } }
        public override int SlpLineChars { get { return Properties.SlpLineChars; } set { Properties.SlpLineChars = value; } }
        public override int SlpLineHeight { get { return Properties.SlpLineHeight; } set { Properties.SlpLineHeight = value; } }
        public override int SlpLineSpacing { get { return Properties.SlpLineSpacing; } set { Properties.SlpLineSpacing = value; } }
        public override int JrnLineWidth { get { return Properties.JrnLineWidth; } }
        public override int RecLineWidth { get { return Properties.RecLineWidth; } }
        public override int RecLinesToPaperCut { get { return Properties.RecLinesToPaperCut; } }
        public override int RecSidewaysMaxChars { get { return Properties.RecSidewaysMaxChars; } }
        public override int RecSidewaysMaxLines { get { return Properties.RecSidewaysMaxLines; } }
        public override int SlpLineWidth { get { return Properties.SlpLineWidth; } }
        public override int SlpLinesNearEndToEnd { get { return Properties.SlpLinesNearEndToEnd; } }
        public override int SlpMaxLines { get { return Properties.SlpMaxLines; } }
        public override int SlpSidewaysMaxChars { get { return Properties.SlpSidewaysMaxChars; } }
        public override int SlpSidewaysMaxLines { get { return Properties.SlpSidewaysMaxLines; } }
        public override int[] CharacterSetList { get { return Properties.CharacterSetList; } }
        public override int[] JrnLineCharsList { get { return Properties.JrnLineCharsList; } }
        public override int[] RecLineCharsList { get { return Properties.RecLineCharsList; } }
        public override int[] SlpLineCharsList { get { return Properties.SlpLineCharsList; } }
        public override Rotation[] RecBarCodeRotationList { get { return Properties.RecBarCodeRotationList; } }
        public override Rotation[] RecBitmapRotationList { get { return Properties.RecBitmapRotationList; } }
        public override Rotation[] SlpBarCodeRotationList { get { return Properties.SlpBarCodeRotationList; } }
        public override Rotation[] SlpBitmapRotationList { get { return Properties.SlpBitmapRotationList; } }
        public override string[] FontTypefaceList { get { return Properties.FontTypefaceList; } }
        public override PrinterCartridgeStates JrnCartridgeState { get { return Properties.JrnCartridgeState; } }
        public override PrinterCartridgeStates RecCartridgeState { get { return Properties.RecCartridgeState; } }
        public override PrinterCartridgeStates SlpCartridgeState { get { return Properties.SlpCartridgeState; } }
        public override PrinterErrorLevel ErrorLevel { get { return Properties.ErrorLevel; } }
        public override PrinterStation ErrorStation { get { return Properties.ErrorStation; } }
        public override string ErrorString { get { return Properties.ErrorString; } }
        public override MapMode MapMode { get { return Properties.MapMode; } set { Properties.MapMode = value; } }
        public override Point PageModeArea { get { return Properties.PageModeArea; } }
        public override PageModeDescriptors PageModeDescriptor { get { return Properties.PageModeDescriptor; } }
        public override Rectangle PageModePrintArea { get { return Properties.PageModePrintArea; } set { Properties.PageModePrintArea = value; } }
        public override PageModePrintDirection PageModePrintDirection { get { return Properties.PageModePrintDirection; } set { Properties.PageModePrintDirection = value; } }
        public override PrinterStation PageModeStation { get { return Properties.PageModeStation; } set { Properties.PageModeStation = value; } }
        public override Rotation RotateSpecial { get { return Properties.RotateSpecial; } set { Properties.RotateSpecial = value; } }
        public override PrinterSide SlpPrintSide { get { return Properties.SlpPrintSide; } }

        public override void Open()
        {
            if (open) throw new PosControlException("Device already open", ErrorCode.Illegal);
            open = true;
        }

        public override void Close()
        {
            VerifyState(false, false);
            if (claimed) Release();
            open = false;
        }

        /// <summary>
        /// This stub ignores the timeout, and the claim always succeeds once the device is open. In
        /// POS for .NET, if another instance holds the device, the claim waits up to the timeout
        /// and then fails.
        /// </summary>
        public override void Claim(int timeout)
        {
            VerifyState(false, false);
            claimed = true;
        }

        public override void Release()
        {
            VerifyState(true, false);
            if (enabled) DeviceEnabled = false;
            claimed = false;
        }

        protected abstract PrintResults PrintNormalImpl(PrinterStation station, PrinterState printerState, string data);
        protected abstract PrintResults PrintTwoNormalImpl(PrinterStation stations, PrinterState printerState, string data1, string data2);
        protected abstract PrintResults PrintImmediateImpl(PrinterStation station, string data, PrinterState state);
        protected abstract PrintResults PrintBarCodeImpl(PrinterStation station, string data, BarCodeSymbology symbology, int height, int width, int alignment, BarCodeTextPosition textPosition, PrinterState state);
        protected abstract PrintResults PrintBitmapImpl(PrinterStation station, string fileName, int width, int alignment);
        protected abstract PrintResults CutPaperImpl(int percentage);
        protected abstract PrintResults MarkFeedImpl(PrinterMarkFeeds type);
        protected abstract PrintResults RotatePrintImpl(RotatePrintCollection collection);
        protected abstract PrintResults PageModePrintImpl(PageModePrintCollection collection);
        protected abstract PrintResults TransactionPrintImpl(PrintOperationCollection collection);
        protected abstract void SetBitmapImpl(int bitmapNumber, PrinterStation station, string fileName, int width, int alignment);
        protected abstract void ValidateDataImpl(PrinterStation station, string data);
        protected abstract void BeginInsertionImpl(int timeout);
        protected abstract bool EndInsertionImpl();
        protected abstract void BeginRemovalImpl(int timeout);
        protected abstract bool EndRemovalImpl();

        PrinterState CurrentState()
        {
            PrinterState state = printerState.Clone();
            state.PageModePrintArea = PageModePrintArea;
            state.PageModePrintDirection = PageModePrintDirection;
            state.PageModeHorizontalPosition = PageModeHorizontalPosition;
            state.PageModeVerticalPosition = PageModeVerticalPosition;
            return state;
        }

        // Adds the operation to the collection being built, or prints it now. In async mode the
        // result is reported by OutputCompleteEvent or ErrorEvent instead.
        void Output(Func<PrinterState, PrintOperation> operation, Func<PrinterState, PrintResults> print)
        {
            VerifyState(true, true);
            PrintOperationCollection collecting = (PrintOperationCollection)rotate ?? (PrintOperationCollection)pageMode ?? transaction;
            if (collecting != null)
            {
                collecting.Add(operation(CurrentState()));
                return;
            }
            if (!AsyncMode)
            {
                print(CurrentState());
                return;
            }
            // Even in async mode, this stub runs the Impl call on the caller's thread, so the call
            // returns only after printing. POS for .NET instead queues async output and returns at
            // once. Also, the stub never reads the ErrorResponse that an ErrorEvent handler sets,
            // so output is never retried, unlike POS for .NET, which retries when the response is
            // Retry.
            int id = Interlocked.Increment(ref outputId);
            try
            {
                print(CurrentState());
                QueueEvent(() => OutputCompleteEvent?.Invoke(this, new OutputCompleteEventArgs(id)));
            }
            catch (PosControlException e)
            {
                QueueEvent(() => ErrorEvent?.Invoke(this, new DeviceErrorEventArgs(e.ErrorCode, e.ErrorCodeExtended, ErrorLocus.Output, ErrorResponse.Retry)));
            }
        }

        public override void PrintNormal(PrinterStation station, string data)
        {
            Output(s => new PrintNormalOperation(station, s, data, s.RecRotationMode == RotationMode.None ? Rotation.Normal : (Rotation)s.RecRotationMode),
                s => PrintNormalImpl(station, s, data));
        }

        public override void PrintTwoNormal(PrinterStation stations, string data1, string data2)
        {
            VerifyState(true, true);
            PrintTwoNormalImpl(stations, CurrentState(), data1, data2);
        }

        public override void PrintImmediate(PrinterStation station, string data)
        {
            VerifyState(true, true);
            PrintImmediateImpl(station, data, CurrentState());
        }

        public override void PrintBarCode(PrinterStation station, string data, BarCodeSymbology symbology, int height, int width, int alignment, BarCodeTextPosition textPosition)
        {
            Output(s => new PrintBarCodeOperation(station, s, data, symbology, height, width, alignment, textPosition),
                s => PrintBarCodeImpl(station, data, symbology, height, width, alignment, textPosition, s));
        }

        public override void PrintBitmap(PrinterStation station, string fileName, int width, int alignment)
        {
            Output(s => new PrintBitmapOperation(station, s, fileName, width, alignment), s => PrintBitmapImpl(station, fileName, width, alignment));
        }

        public override void CutPaper(int percentage)
        {
            Output(s => new CutPaperOperation(s, percentage), s => CutPaperImpl(percentage));
        }

        public override void MarkFeed(PrinterMarkFeeds type)
        {
            Output(s => new MarkFeedOperation(s, type), s => MarkFeedImpl(type));
        }

        public override void RotatePrint(PrinterStation station, PrintRotation rotation)
        {
            VerifyState(true, true);
            if (rotation != PrintRotation.Normal)
            {
                // Rotate180 is not collected: each print call goes to the service object with it.
                printerState.RecRotationMode = (RotationMode)(rotation & ~(PrintRotation.Barcode | PrintRotation.Bitmap));
                if (printerState.RecRotationMode != RotationMode.Rotate180)
                    rotate = new RotatePrintCollection(rotation);
                return;
            }
            RotatePrintCollection done = rotate;
            rotate = null;
            printerState.RecRotationMode = RotationMode.None;
            if (done != null)
                Output(s => new RotatePrintOperation(station, s, done), s => RotatePrintImpl(done));
        }

        public override void PageModePrint(PageModePrintControl control)
        {
            VerifyState(true, true);
            PageModePrintCollection done = pageMode;
            switch (control)
            {
                case PageModePrintControl.PageMode:
                    pageMode = new PageModePrintCollection();
                    return;
                case PageModePrintControl.Cancel:
                    pageMode = null;
                    return;
            }
            if (done == null)
                throw new PosControlException("Not in page mode", ErrorCode.Illegal);
            pageMode = null;
            Output(s => new PageModePrintOperation(PageModeStation, s, done), s => PageModePrintImpl(done));
            if (control == PageModePrintControl.PrintSave)
                pageMode = done;
        }

        public override void TransactionPrint(PrinterStation station, PrinterTransactionControl control)
        {
            VerifyState(true, true);
            if (control == PrinterTransactionControl.Transaction)
            {
                transaction = new PrintOperationCollection();
                return;
            }
            PrintOperationCollection done = transaction;
            transaction = null;
            if (done != null)
                Output(s => null, s => TransactionPrintImpl(done));
        }

        /// <summary>
        /// This stub only drops the collections being built. It leaves events already queued, such
        /// as error events held back by FreezeEvents, to be delivered later. In POS for .NET,
        /// ClearOutput also clears buffered asynchronous output and its queued error events.
        /// </summary>
        public override void ClearOutput()
        {
            VerifyState(true, false);
            transaction = null;
            pageMode = pageMode == null ? null : new PageModePrintCollection();
            rotate = null;
        }

        public override void ClearPrintArea()
        {
            VerifyState(true, true);
            if (pageMode != null) pageMode = new PageModePrintCollection();
        }

        public override void SetBitmap(int bitmapNumber, PrinterStation station, string fileName, int width, int alignment)
        {
            VerifyState(true, true);
            SetBitmapImpl(bitmapNumber, station, fileName, width, alignment);
        }

        public override void SetLogo(PrinterLogoLocation location, string data)
        {
            VerifyState(true, true);
            if (location == PrinterLogoLocation.Top) Properties.TopLogo = data;
            else Properties.BottomLogo = data;
        }

        public override void ValidateData(PrinterStation station, string data)
        {
            VerifyState(false, false);
            ValidateDataImpl(station, data);
        }

        public override void BeginInsertion(int timeout) { VerifyState(true, true); BeginInsertionImpl(timeout); }
        public override void EndInsertion() { VerifyState(true, true); EndInsertionImpl(); }
        public override void BeginRemoval(int timeout) { VerifyState(true, true); BeginRemovalImpl(timeout); }
        public override void EndRemoval() { VerifyState(true, true); EndRemovalImpl(); }
    }
}
