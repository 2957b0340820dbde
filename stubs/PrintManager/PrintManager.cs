// Stand-in for the print manager (a server that commands printers): a SOAP endpoint at
// http://127.0.0.1:<port>/RemotingServer.soap that answers the service object's web reference.
// TestConnection answers; TransactionPrintImpl and PageModePrintImpl write the job they receive
// (job id, logical name, XML, host) to the output; GetAvaliblePrinters answers the logical names
// of the POS configuration file's devices of that printer language (CPCL: service object CPCLSO,
// ZPL: ZPLSO), each followed by '~'.
//   mono PrintManager.exe <port>
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using Microsoft.Win32;

static class PrintManager
{
    static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
    static readonly XNamespace Service = "http://tempuri.org/";

    static void Main(string[] args)
    {
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
        listener.Start();
        Console.WriteLine("Print manager listening on port " + args[0]);
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            try
            {
                XElement call = XDocument.Load(context.Request.InputStream).Root.Element(Soap + "Body").Elements().First();
                Func<string, string> arg = name => (string)call.Element(Service + name) ?? string.Empty;
                string result = Answer(call.Name.LocalName, arg);
                var response = new XDocument(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap),
                    new XElement(Soap + "Body", new XElement(Service + (call.Name.LocalName + "Response"),
                        new XElement(Service + (call.Name.LocalName + "Result"), result)))));
                Reply(context, 200, response.ToString());
            }
            catch (Exception e)
            {
                Reply(context, 500, new XDocument(new XElement(Soap + "Envelope", new XElement(Soap + "Body",
                    new XElement(Soap + "Fault", new XElement("faultcode", "soap:Server"), new XElement("faultstring", e.Message))))).ToString());
            }
        }
    }

    static string Answer(string method, Func<string, string> arg)
    {
        switch (method)
        {
            case "TestConnection":
                return "Print manager stand-in";
            case "TransactionPrintImpl":
            case "PageModePrintImpl":
                Console.WriteLine(method + " job " + arg("jobId") + " for " + arg("logicalName") + " from " + arg("hostName"));
                Console.WriteLine(arg("xmlData"));
                Console.Out.Flush();
                return arg("jobId");
            case "GetAvaliblePrinters":
                return string.Concat(Devices(arg("printerLanguage") + "SO").Select(name => name + "~"));
            default:
                throw new InvalidOperationException("Unknown call " + method);
        }
    }

    // The logical names of the devices of that service object in the POS configuration file.
    static string[] Devices(string serviceObject)
    {
        using (RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\POSfor.NET"))
        {
            var config = XDocument.Load((string)key.GetValue("Configuration"));
            return config.Root.Elements("ServiceObject").Where(so => (string)so.Attribute("Name") == serviceObject)
                .Elements("Device").Elements("LogicalName").Select(l => (string)l.Attribute("Name")).ToArray();
        }
    }

    static void Reply(HttpListenerContext context, int status, string body)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(body);
        context.Response.StatusCode = status;
        context.Response.ContentType = "text/xml; charset=utf-8";
        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        context.Response.Close();
    }
}
