// Stand-in for the ZPL service object ("ZPLSO"), under which the device manager and VelveLor
// configure ZPL devices and the virtual device PRINTMANAGER; it is not in this repo and no package
// serves it. It derives from the suite's own service object and adds nothing, so ZPLSO devices are
// served by PosPrinterSO's code: what it sends a printer is therefore CPCL, not ZPL.
using Microsoft.PointOfService;

namespace ZPLSO
{
    [ServiceObject(DeviceType.PosPrinter, "ZPLSO", "ZPL Service Object", 1, 11)]
    public class ZplPrinter : PosPrinterSO.FenviRio
    {
    }
}
