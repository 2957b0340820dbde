// Stand-in for the printer (a device): listens on 127.0.0.1 at the port its command line names,
// writes every byte it receives to its output, and answers each status request (ESC 'h', bytes
// 1B 68) with one status byte, as the service object reads it: 0x80 ready, 0x90 paper out, 0xA0
// cover open.
//   mono Printer.exe <port> [--paper-out | --cover-open] [--udp <port>]
// With --udp it also answers the network search's discovery datagram (2E 2C 3A 01 00 00) on that
// loopback UDP port.
// A line on its input ("ready", "paper-out" or "cover-open") changes the status it answers.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

static class Printer
{
    static volatile byte status = 0x80;
    static readonly Stream output = Console.OpenStandardOutput();

    static byte StatusOf(string word)
    {
        switch (word)
        {
            case "--paper-out": case "paper-out": return 0x90;
            case "--cover-open": case "cover-open": return 0xA0;
            default: return 0x80;
        }
    }

    static void Main(string[] args)
    {
        var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
        listener.Start();
        for (int i = 1; i < args.Length; i++)
        {
            if (args[i] == "--udp")
                AnswerSearch(int.Parse(args[++i]));
            else
                status = StatusOf(args[i]);
        }
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
                status = StatusOf(line.Trim());
        }) { IsBackground = true }.Start();
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() => Serve(client)) { IsBackground = true }.Start();
        }
    }

    static void AnswerSearch(int port)
    {
        var udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, port));
        new Thread(() =>
        {
            while (true)
            {
                var from = new IPEndPoint(IPAddress.Any, 0);
                byte[] packet = udp.Receive(ref from);
                if (packet.Length >= 4 && packet[0] == 0x2E && packet[1] == 0x2C && packet[2] == 0x3A && packet[3] == 0x01)
                    udp.Send(new byte[] { 0x2E, 0x2C, 0x3A, 0x02 }, 4, from);
            }
        }) { IsBackground = true }.Start();
    }

    static void Serve(TcpClient client)
    {
        using (client)
        {
            NetworkStream stream = client.GetStream();
            var buffer = new byte[4096];
            bool escape = false;
            int n;
            try
            {
                while ((n = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    lock (output)
                    {
                        output.Write(buffer, 0, n);
                        output.Flush();
                    }
                    for (int i = 0; i < n; i++)
                    {
                        if (escape && buffer[i] == 0x68)
                            stream.Write(new[] { status }, 0, 1);
                        escape = buffer[i] == 0x1B;
                    }
                }
            }
            catch (IOException)
            {
                // The service object closed the connection.
            }
        }
    }
}
