using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace Trending.Tests
{
    // The controller stand-in (stubs/PecController) on free ports, with signal 7 settable as the controller's application would set it.
    internal sealed class ControllerStandIn : IDisposable
    {
        private readonly Process _process;
        public readonly int SoapPort = FreePort();

        public ControllerStandIn(string flash)
        {
            Tabs.Tests.UiThreadPosts.PostsToThisThread();
            Directory.CreateDirectory(flash);
            string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/PecController/bin/Debug/PecController.exe"));
            _process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" --flash \"" + flash + "\" --soap-port " + SoapPort + " --ftp-port " + FreePort()
                                                                  + " --telnet-port " + FreePort() + " --udp-port " + FreePort())
                                     { UseShellExecute = false, RedirectStandardOutput = true });
            Assert.StartsWith("PEC stand-in", _process.StandardOutput.ReadLine());
        }

        public void SetSignal(double value)
        {
            Call("<SetSignalValues xmlns=\"urn:pecv1-webservices\">"
                 + "<SigBaseInfo><uiGlobalId>7</uiGlobalId><dValue>" + value.ToString(System.Globalization.CultureInfo.InvariantCulture) + "</dValue><eType>SoapDtDouble</eType></SigBaseInfo></SetSignalValues>");
        }

        // Configures the transient recorder as another program would: samples of one sample time, 100 before the trigger.
        public void SetTransientRecorderSamples(int recorderId, int samples)
        {
            Call("<ConfigureTransRecCfg xmlns=\"urn:pecv1-webservices\">"
                 + "<uiRecorderId>" + recorderId + "</uiRecorderId><ConfigCfg><SampleConfig><uiNumSamples>" + samples + "</uiNumSamples><uiNumDec>1</uiNumDec><uiNumPretrig>100</uiNumPretrig></SampleConfig></ConfigCfg>"
                 + "</ConfigureTransRecCfg>");
        }

        // Sends one SOAP request with the given body to the stand-in.
        private void Call(string body)
        {
            using (var client = new WebClient())
            {
                client.Headers[HttpRequestHeader.ContentType] = "text/xml; charset=utf-8";
                client.UploadData("http://127.0.0.1:" + SoapPort + "/", Encoding.UTF8.GetBytes(
                    "<?xml version=\"1.0\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" + body + "</soap:Body></soap:Envelope>"));
            }
        }

        public void Dispose()
        {
            if (!_process.HasExited) _process.Kill();
            _process.Dispose();
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
