/*
 * Copies discovered addresses from a native buffer into managed strings and then frees that
 * buffer; doSearch sends a discovery packet, gathers responses, then closes the socket.
 */
using System;

namespace GallaTia {
public partial class EthernetSearch {
    public int ipCount;

    public unsafe IPAddress *collection;

    public unsafe int GetIPInfo (string[] IPArray, string[] ModelName) {
        int num = 0;
        if (0 < ipCount)
        {
            int num2 = 0;
            do
            {
                IPArray[num] = new string((sbyte*)((nint)collection + num2));
                num++;
                // Entries are 20 bytes apart, so entry 2 starts at byte 40.
                num2 += 20;
            }
            while (num < ipCount);
        }
        if (collection != null)
        {
            Module.free(collection);
        }
        return ipCount;
    }

    public unsafe int doSearch (uint *s, sbyte *networkAddr) {
        sendDiscoveryPacket(s, networkAddr);
        getResponses(s);
        cleanupSocket((uint)(*(int*)s));
        return 1;
    }
};
}
