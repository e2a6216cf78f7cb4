using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Configurator.Tests
{
    /// <summary>
    /// The controller stand-in (stubs/PecController) over a temp flash folder, on FTP 19021, Telnet 19023 and SOAP 19080,
    /// the ports it sets in the program's settings (the test host reads no settings file), or on the given ones. Lines it prints after
    /// starting (one per SOAP call or scanner command) are kept in <see cref="Calls"/>.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        private readonly string _ports;
        private Process _process;
        public readonly string Flash = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        public readonly ConcurrentQueue<string> Calls = new ConcurrentQueue<string>();

        public StandIn() : this("--soap-port 19080 --ftp-port 19021 --telnet-port 19023 --udp-port 19002")
        {
            Setting("LansaLin.Common.Properties.Settings, LansaLin.Util.Common.CommonSettings", "FtpPort", 19021);
            Setting("LansaLin.Common.Properties.Settings, LansaLin.Util.Common.CommonSettings", "SoapPort", 19080);
            Setting("LansaLin.DA.PecTelnet.Properties.Settings, LansaLin.DA.PecTelnet", "Port", 19023);
        }

        private static void Setting(string settingsClass, string name, object value)
        {
            var settings = (System.Configuration.ApplicationSettingsBase)Type.GetType(settingsClass, true).GetProperty("Default").GetValue(null);
            settings[name] = value;
        }

        internal StandIn(string ports)
        {
            _ports = ports;
            Directory.CreateDirectory(Flash);
            Restart("");
        }

        /// <summary>Starts the stand-in (again) on the same ports and flash, with these options added (e.g. --type).</summary>
        public void Restart(string options)
        {
            if (_process != null && !_process.HasExited) { _process.Kill(); _process.WaitForExit(); }
            string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/PecController/bin/Debug/PecController.exe"));
            string args = "--flash \"" + Flash + "\" --password PASSWORD_PLACEHOLDER " + _ports + " " + options;
            bool mono = Type.GetType("Mono.Runtime") != null;
            _process = Process.Start(new ProcessStartInfo(mono ? "mono" : exe, (mono ? "\"" + exe + "\" " : "") + args) { UseShellExecute = false, RedirectStandardOutput = true });
            Assert.StartsWith("PEC stand-in", _process.StandardOutput.ReadLine()); // printed once it listens
            var output = _process.StandardOutput;
            new System.Threading.Thread(() => { string line; while ((line = output.ReadLine()) != null) Calls.Enqueue(line); }) { IsBackground = true }.Start();
        }

        /// <summary>Makes the flash hold exactly these files (paths below "flash/").</summary>
        public void Holds(IDictionary<string, string> files)
        {
            Directory.Delete(Flash, true);
            foreach (var file in files)
            {
                string path = Path.Combine(Flash, file.Key.Substring("flash/".Length));
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, file.Value);
            }
        }

        public string Read(string file)
        {
            string path = Path.Combine(Flash, file.Substring("flash/".Length));
            return File.Exists(path) ? File.ReadAllText(path) : null;
        }

        public void Dispose()
        {
            if (!_process.HasExited) _process.Kill();
            _process.Dispose();
            Directory.Delete(Flash, true);
        }
    }

    [CollectionDefinition("StandIn")]
    public class StandInCollection : ICollectionFixture<StandIn>
    {
    }
}
