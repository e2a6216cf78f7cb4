// Stand-in for the licence gateway (Wibu License Central, the *.php calls of 014's WibuLcGatewayApi): a plain
// HTTP listener on 127.0.0.1 that answers every call with a refusal (no ticket is known, no licence is given).
using System;
using System.Net;
using System.Text;
using System.Threading;

namespace CodeMeter
{
    public sealed class LicenseCentralGateway : IDisposable
    {
        private const string Refusal = "{\"ReturnMessage\":{\"Application\":\"LicenseCentral\",\"ErrorText\":\"Ticket unknown, request refused.\",\"Function\":\"\",\"ReturnCode\":1,\"Version\":\"1\"}}";

        private readonly HttpListener _listener = new HttpListener();

        public LicenseCentralGateway(int port)
        {
            Address = string.Format("http://127.0.0.1:{0}/", port);
            _listener.Prefixes.Add(Address);
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>The gateway address as the licensing settings take it (the calls append e.g. getLicenses.php).</summary>
        public string Address { get; private set; }

        public int Calls { get; private set; }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); }
                catch (Exception) { return; }
                Calls++;
                var body = Encoding.UTF8.GetBytes(Refusal);
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
