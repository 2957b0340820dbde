using System;
using System.Net;

namespace GallaTia {
public partial class EthernetSearch {
    /// <summary>
    /// One entry of collection: the sender's address as a NUL-terminated ANSI string, 20 bytes.
    /// </summary>
    public unsafe struct IPAddress {
        public fixed sbyte address[20];
    }

    /// <summary>The multicast search (mode 1) and the broadcast search (mode 2).</summary>
    private const int MultiCastSearch = 1;
    private const int BroadCastSearch = 2;

    /// <summary>
    /// The search target and port come from the settings GALLATIA_SEARCH_ADDRESS and
    /// GALLATIA_SEARCH_PORT; without the first, mode 1 sends to the multicast group and mode 2 to
    /// the broadcast address of each adapter.
    /// </summary>
    private const string MulticastGroup = "224.0.1.55";
    private const int DefaultPort = 4201;

    private static int SearchPort() {
        string port = Environment.GetEnvironmentVariable("GALLATIA_SEARCH_PORT");
        return string.IsNullOrEmpty(port) ? DefaultPort : int.Parse(port);
    }

    /// <summary>
    /// Searches the network for printers and returns how many answered; GetIPInfo then copies
    /// their addresses.
    /// </summary>
    public unsafe int GetNoOfPrinter (int mode) {
        WSAData wsaData;
        ipCount = 0;
        collection = null;
        if (Module.WSAStartup(0x0202, &wsaData) != 0) {
            return ipCount;
        }
        string target = Environment.GetEnvironmentVariable("GALLATIA_SEARCH_ADDRESS");
        if (!string.IsNullOrEmpty(target)) {
            Search(target);
        }
        else if (mode == MultiCastSearch) {
            Search(MulticastGroup);
        }
        else if (mode == BroadCastSearch) {
            uint size = 0;
            Module.GetAdaptersInfo(null, &size);
            _IP_ADAPTER_INFO* adapters = (_IP_ADAPTER_INFO*)Module.malloc(size);
            if (adapters != null && Module.GetAdaptersInfo(adapters, &size) == 0) {
                for (_IP_ADAPTER_INFO* adapter = adapters; adapter != null; adapter = adapter->Next) {
                    uint address = Module.inet_addr(adapter->IpAddressList.IpAddress);
                    uint mask = Module.inet_addr(adapter->IpAddressList.IpMask);
                    in_addr broadcast;
                    broadcast.S_addr = address | ~mask;
                    Search(new string(Module.inet_ntoa(broadcast)));
                }
            }
            Module.free(adapters);
        }
        return ipCount;
    }

    private unsafe void Search (string address) {
        uint s = Module.socket(2, 2, 17);
        int on = 1;
        int timeout = 2000;
        Module.setsockopt(s, 0xffff, 0x0020, (sbyte*)&on, 4);
        Module.setsockopt(s, 0xffff, 0x1006, (sbyte*)&timeout, 4);
        fixed (sbyte* networkAddr = System.Text.Encoding.ASCII.GetBytes(address + "\0").ToSbytes()) {
            doSearch(&s, networkAddr);
        }
    }

    /// <summary>Sends the discovery datagram (2E 2C 3A 01 00 00) to the address.</summary>
    public unsafe int sendDiscoveryPacket (uint *s, sbyte *networkAddr) {
        sbyte* message = stackalloc sbyte[6];
        message[0] = 0x2E; message[1] = 0x2C; message[2] = 0x3A; message[3] = 0x01; message[4] = 0; message[5] = 0;
        sockaddr to;
        to.sin_family = 2;
        to.sin_port = Module.htons((ushort)SearchPort());
        to.sin_addr.S_addr = Module.inet_addr(networkAddr);
        return Module.sendto(*s, message, 6, 0, &to, 16);
    }

    /// <summary>
    /// Collects the answers until the receive times out; each sender's address is one entry of
    /// collection, which grows with realloc.
    /// </summary>
    public unsafe int getResponses (uint *s) {
        sbyte* buffer = stackalloc sbyte[512];
        while (true) {
            sockaddr from;
            int length = 16;
            if (Module.recvfrom(*s, buffer, 512, 0, &from, &length) <= 0) {
                break;
            }
            sbyte* sender = Module.inet_ntoa(from.sin_addr);
            collection = (IPAddress*)Module.realloc(collection, (uint)((ipCount + 1) * 20));
            sbyte* entry = (sbyte*)collection + ipCount * 20;
            int i = 0;
            for (; i < 19 && sender[i] != 0; i++) {
                entry[i] = sender[i];
            }
            entry[i] = 0;
            ipCount++;
        }
        return ipCount;
    }

    public int cleanupSocket (uint s) {
        return Module.closesocket(s);
    }
};

internal static class AsciiBytes {
    public static sbyte[] ToSbytes (this byte[] bytes) {
        return (sbyte[])(Array)bytes;
    }
}
}
