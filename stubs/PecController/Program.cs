// Stand-in for the controller (PEC) device: starts its SOAP, FTP, Telnet and scanner (UDP) answers
// over a folder that stands for the controller's flash. Identity (type, release, IP, MAC) comes from
// the command line or a plain "key=value" settings file (--config).
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace PecController
{
    internal class Settings
    {
        public string Flash = Path.Combine(Path.GetTempPath(), "pecflash");
        public int SoapPort = 8081, FtpPort = 21, TelnetPort = 23, UdpPort = 5002;
        public string ControllerType = "PEC800", Release = "5.1.1.4", SoapVersion = "1.1";
        public string Ip = "127.0.0.1", Netmask = "255.0.0.0", Gateway = "0.0.0.0", Mac = "00:11:22:33:44:55";
        public string User = "user", Password = "";
        // Licensing: the mechanism it supports ("none" or "wibu"); with Wibu, the file of the licences it holds and its CM cards.
        public string Licensing = "none", Licenses = "", Dongles = "";
        public bool Wibu => Licensing == "wibu";
        // The fast-trend and transient recorders it has from the start (this many of each).
        public int Recorders = 2;

        public void Set(string key, string value)
        {
            switch (key.TrimStart('-').ToLowerInvariant())
            {
                case "flash": Flash = value; break;
                case "soap-port": SoapPort = int.Parse(value); break;
                case "ftp-port": FtpPort = int.Parse(value); break;
                case "telnet-port": TelnetPort = int.Parse(value); break;
                case "udp-port": UdpPort = int.Parse(value); break;
                case "type": ControllerType = value; break;
                case "release": Release = value; break;
                case "soap-version": SoapVersion = value; break;
                case "ip": Ip = value; break;
                case "netmask": Netmask = value; break;
                case "gateway": Gateway = value; break;
                case "mac": Mac = value; break;
                case "user": User = value; break;
                case "password": Password = value; break;
                case "licensing":
                    Licensing = value.ToLowerInvariant();
                    if (Licensing != "none" && Licensing != "wibu") throw new ArgumentException("--licensing none|wibu, not " + value);
                    break;
                case "licenses": Licenses = value; break;
                case "dongles": Dongles = value; break;
                case "recorders": Recorders = int.Parse(value); break;
                case "config":
                    foreach (var line in File.ReadAllLines(value))
                        if (line.Contains("=") && !line.TrimStart().StartsWith("#"))
                            Set(line.Substring(0, line.IndexOf('=')).Trim(), line.Substring(line.IndexOf('=') + 1).Trim());
                    break;
                default: throw new ArgumentException("unknown option " + key);
            }
        }
    }

    internal static class Program
    {
        private static int Main(string[] args)
        {
            var s = new Settings();
            for (int i = 0; i + 1 < args.Length; i += 2) s.Set(args[i], args[i + 1]);
            Directory.CreateDirectory(s.Flash);
            // Its system's release file, from --release when the flash holds none; when it holds one, its release is the
            // file's ("release/revision").
            var release = MapPath(s, "sys/release.txt");
            if (!File.Exists(release)) { Directory.CreateDirectory(Path.GetDirectoryName(release)); File.WriteAllText(release, s.Release); }
            else s.Release = File.ReadAllText(release).Split('/')[0].Trim();
            var state = new DeviceState(s);
            new SoapServer(state, s.SoapPort).Start();
            new SoapServer(state, s.SoapPort - 1).Start();
            new FtpServer(s, state).Start();
            new TelnetServer(s, state).Start();
            new ScannerResponder(s, state).Start();
            Console.WriteLine("PEC stand-in: {0} {1}, flash {2}, SOAP {3}/{4}, FTP {5}, Telnet {6}, UDP {7}",
                s.ControllerType, s.Release, s.Flash, s.SoapPort, s.SoapPort - 1, s.FtpPort, s.TelnetPort, s.UdpPort);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        /// <summary>Maps a controller path ("/flash/sys", "flash\x", "%2fflash") into the flash folder.</summary>
        public static string MapPath(Settings s, string path)
        {
            path = Uri.UnescapeDataString(path ?? "").Replace('\\', '/').Trim('/');
            if (path == "flash" || path.StartsWith("flash/")) path = path.Substring(5).TrimStart('/');
            var full = Path.GetFullPath(Path.Combine(s.Flash, path));
            if (!full.StartsWith(Path.GetFullPath(s.Flash))) throw new UnauthorizedAccessException(path);
            return full;
        }
    }
}
