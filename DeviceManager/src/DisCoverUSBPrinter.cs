using System;
using System.Text;
using System.Runtime.InteropServices;

namespace DeviceManager
{
    class DisCoverUSBPrinter
    {
        #region " Private classes"
        private string ZEBRACLASSGUID = "{0xa5dcbf10, 0x6530, 0x11d2,{0x90, 0x1f, 0x00, 0xc0, 0x4f, 0xb9, 0x51, 0xed}}";
        private const uint DIGCF_PRESENT = 0x00000002;
        private const uint DIGCF_DEVICEINTERFACE = 0x00000010;

        #endregion

        #region " Public Constants "
        public const int SUCCESS = 0;
        public const int FAILURE = -1;
        #endregion

        #region " Public variables "
        public string[] hardwarePathList; // Stores the USB hardward path list
        public string[] hardwareIDList; // Stores the USB hardware id list
        #endregion

        #region " Public Methods definition"

        /// <summary>
        /// Gets the total number of USB devices available on the system
        /// </summary>
        public int GetNoOfUSBDevices()
        {
            int noOfDevices = 0;

            // The interface class GUID is parsed from the string form that has nested hex fields.
            Guid guid = new Guid(ZEBRACLASSGUID);

            // Get the deviceinterface details
            IntPtr deviceInfo = USBNativeMethods.SetupDiGetClassDevs(ref guid, IntPtr.Zero, IntPtr.Zero, DIGCF_PRESENT | DIGCF_DEVICEINTERFACE);
            USBNativeMethods.SP_DEVICE_INTERFACE_DATA did = new USBNativeMethods.SP_DEVICE_INTERFACE_DATA();
            did.cbSize = Marshal.SizeOf(did);

            //Enumerate usb printers

            UInt32 tempIndex = 0;

            while (USBNativeMethods.SetupDiEnumDeviceInterfaces(deviceInfo, IntPtr.Zero, ref guid, tempIndex, ref did))
            {
                noOfDevices++;
                tempIndex++;
            }

            return noOfDevices;

        }
        /// <summary>
        /// Gets the hardware list id and pid of the USB present in the printer's xml file
        /// </summary>
        /// <param name="printerModelName">model of the printer detected on either USB or network</param>
        /// <returns>value true if the hardware id and hardware path of the USB1.1 printer is discovered</returns>
        public bool GetHardwarePathList(string printerModelName, string prnDetailXmlPath)
        {
            string path = string.Empty;
            string result = string.Empty;
            string vid = string.Empty;
            bool returnValue = false;

            Guid guid = new Guid(ZEBRACLASSGUID);

            // Get the deviceinterface details
            IntPtr deviceInfo = USBNativeMethods.SetupDiGetClassDevs(ref guid, IntPtr.Zero, IntPtr.Zero, DIGCF_PRESENT | DIGCF_DEVICEINTERFACE);
            USBNativeMethods.SP_DEVICE_INTERFACE_DATA did = new USBNativeMethods.SP_DEVICE_INTERFACE_DATA();
            did.cbSize = Marshal.SizeOf(did);

            //Enumerate usb printers

            UInt32 tempIndex = 0;

            // The first pass only counts interfaces so that both result arrays can be sized before
            // any details are read.
            while (USBNativeMethods.SetupDiEnumDeviceInterfaces(deviceInfo, IntPtr.Zero, ref guid, tempIndex, ref did))
            {
                tempIndex++;
            }
            
            // Both arrays share the enumeration index, so slots for devices that do not match stay
            // null.
            hardwarePathList = new string[tempIndex];
            hardwareIDList = new string[tempIndex];

            for (int index = 0; index < tempIndex; index ++)
            {
                if (!USBNativeMethods.SetupDiEnumDeviceInterfaces(deviceInfo, IntPtr.Zero, ref guid, (uint)index, ref did))
                {
                    break;
                }

                USBNativeMethods.SP_DEVINFO_DATA d = new USBNativeMethods.SP_DEVINFO_DATA();
                d.cbSize = Convert.ToUInt32(Marshal.SizeOf(d));

                int requiredSize = 0;
                // The first call passes no buffer and only fills requiredSize; the second call
                // reads the detail into a buffer of that size.
                USBNativeMethods.SetupDiGetDeviceInterfaceDetail(deviceInfo, ref did, IntPtr.Zero, 0, ref requiredSize, ref d);
                IntPtr intPtr = Marshal.AllocHGlobal(requiredSize);
                // The cbSize field of the detail structure is the size of its fixed part: 8 in a
                // 64-bit process; in a 32-bit one, 4 bytes plus one character: 6 with Unicode, 5
                // with ANSI. It is not the buffer length.
                Marshal.WriteInt32(intPtr, IntPtr.Size == 8 ? 8 : 4 + Marshal.SystemDefaultCharSize);
                USBNativeMethods.SetupDiGetDeviceInterfaceDetail(deviceInfo, ref did, intPtr, requiredSize, ref requiredSize, ref d);
                // The device path starts right after the 4-byte cbSize field.
                IntPtr intPtr2 = IntPtr.Add(intPtr, 4);
                path = Marshal.PtrToStringAuto(intPtr2);
                Marshal.FreeHGlobal(intPtr);

                uint outputSize, regType;
                byte[] prop = new byte[1000];
                if (USBNativeMethods.SetupDiGetDeviceRegistryProperty(deviceInfo, ref d, USBNativeMethods.SPDRP_HARDWAREID, out regType, prop, 1000, out outputSize))
                {
                    Console.Write("\n SetupDiGetDeviceRegistryProperty success");
                }
                // The hardware id property is decoded as UTF-16 across the whole 1000-byte buffer,
                // so the string keeps the trailing nulls.
                string hardwareid = ASCIIEncoding.Unicode.GetString(prop);
                hardwareid.TrimEnd();

                for (int i = 0; i < path.Length - 3; i++)
                {
                    // The loop stops where fewer than four characters are left, so a path
                    // without pid_ ends the loop instead of throwing.
                    String checkat = path.Substring(i, 4);
                    if (checkat == "vid_")
                    {
                        // This takes the four hex digits after vid_. The path is matched in lower
                        // case, so an upper-case VID_ or PID_ is not found.
                        vid = path.Substring(i + 4, 4);
                    }
                    if (checkat == "pid_")
                    {
                        result = path.Substring(i + 4, 4);

                        // Only devices whose vendor id is 0a5f are checked against the printer
                        // list, and vid has to appear before pid in the path.
                        if (vid == "0a5f")
                        {
                            RALREVEXPrinters ralrevexPrinters = new RALREVEXPrinters();
                            ralrevexPrinters.LoadXml(prnDetailXmlPath);
                            int printerId = ralrevexPrinters.VerifyPIdValue(printerModelName, result);

                            // A model listed without a PID sets the manager flag and counts as
                            // found, but records no path.
                            if (printerId == FAILURE)
                            {
                                DeviceManager.dmFlag = true;
                                returnValue = true;
                            }
                            if (printerId == 1)
                            {
                                hardwarePathList[index] = path;
                                hardwareIDList[index] = hardwareid;

                                returnValue = true;
                            }
                        }

                        // Only the first pid_ in a path is used.
                        break;
                    }
                }
                        
            }
            return returnValue;
        }

        #endregion

    }

}
