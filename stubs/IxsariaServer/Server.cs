// A small working replacement of the Ixsaria SOAP service (ntws.php) that the app's proxy calls, in
// its RPC/encoded form: EcoSS echoes its codigo, ValidaUser checks a user's code and password hash and
// keeps the device token, DameNoti returns a user's notifications. Its data comes from data.xml.
// Usage: IxsariaServer.exe PORT
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Xml.Linq;

namespace IxsariaServer
{
    public class Server
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Tns = "https://localhost/";
        private readonly HttpListener _listener = new HttpListener();

        /// <summary>
        /// The service key, the users and their notifications; ValidaUser writes a user's device into it.
        /// </summary>
        public XElement Data { get; } = XElement.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.xml"));

        public Server(int port)
        {
            _listener.Prefixes.Add($"http://+:{port}/");
            _listener.Start();
            _listener.BeginGetContext(OnRequest, null);
        }

        public static void Main(string[] args)
        {
            new Server(int.Parse(args[0]));
            Console.WriteLine($"The Ixsaria SOAP service listens on port {args[0]}");
            Thread.Sleep(Timeout.Infinite);
        }

        public void Stop() => _listener.Close();

        private void OnRequest(IAsyncResult result)
        {
            HttpListenerContext context;
            try
            {
                context = _listener.EndGetContext(result);
                _listener.BeginGetContext(OnRequest, null);
            }
            catch (ObjectDisposedException)
            {
                return;
            }
            var call = XElement.Load(context.Request.InputStream).Element(Soap + "Body").Elements().First();
            string cadxml;
            lock (Data)
            {
                cadxml = Answer(call.Name.LocalName, name => (string)call.Element(name) ?? string.Empty);
            }
            Console.WriteLine($"{call.Name.LocalName}: {cadxml}");
            var response = new XElement(Soap + "Envelope", new XElement(Soap + "Body",
                new XElement(Tns + (call.Name.LocalName + "Response"), new XAttribute(XNamespace.Xmlns + "q1", Tns), new XElement("cadxml", cadxml))));
            context.Response.ContentType = "text/xml; charset=utf-8";
            using (var writer = new StreamWriter(context.Response.OutputStream))
            {
                writer.Write(response.ToString(SaveOptions.DisableFormatting));
            }
        }

        private string Answer(string operation, Func<string, string> argument)
        {
            if (operation == "EcoSS")
            {
                return argument("codigo");
            }
            var users = argument("clv") == (string)Data.Attribute("key") ? Data.Elements("user") : Enumerable.Empty<XElement>();
            if (operation == "DameNoti")
            {
                return new XElement("main", users.Where(u => (string)u.Attribute("id") == argument("uid")).Elements("noti")).ToString(SaveOptions.DisableFormatting);
            }
            var cadin = XElement.Parse(argument("cadin"));
            var user = users.FirstOrDefault(u => (string)u.Attribute("co") == (string)cadin.Element("co") && (string)u.Attribute("cl") == (string)cadin.Element("cl"));
            if (user == null)
            {
                return "<main><re>0</re></main>";
            }
            user.SetAttributeValue("di", (string)cadin.Element("di"));
            return $"<main><re>1</re><id>{user.Attribute("id").Value}</id>{new XElement("no", user.Attribute("no").Value)}</main>";
        }
    }
}
