/*
 * Checks that EthernetSearch finds exactly the printer rig answering on its UDP port and reports
 * its address. It must find nothing when asked on a port where no one listens.
 */
using System;
using GallaTia;
using Xunit;

// The network printer search, pointed at this machine by its settings, against the printer
// stand-in's discovery answer.
public class NetworkSearchTests
{
    [Fact]
    public void SearchReturnsTheAnsweringAddresses()
    {
        using (var rig = new PrinterRig())
        {
            // These process-wide environment variables are set before each EthernetSearch is
            // constructed, so the second search below uses the changed port.
            Environment.SetEnvironmentVariable("GALLATIA_SEARCH_ADDRESS", "127.0.0.1");
            Environment.SetEnvironmentVariable("GALLATIA_SEARCH_PORT", rig.UdpPort.ToString());
            var search = new EthernetSearch();
            int printers = search.GetNoOfPrinter(2);
            Assert.Equal(1, printers);
            var addresses = new string[printers];
            // GetIPInfo fills arrays that the caller sizes from GetNoOfPrinter's count, here one
            // slot each.
            search.GetIPInfo(addresses, new string[printers]);
            Assert.Equal(new[] { "127.0.0.1" }, addresses);
            Environment.SetEnvironmentVariable("GALLATIA_SEARCH_PORT", PrinterRig.FreePort().ToString());
            Assert.Equal(0, new EthernetSearch().GetNoOfPrinter(1));
        }
    }
}
