// Stand-in for the controller's FTP server, Telnet shell and scanner (UDP) responder: FTP serves the
// flash folder with the VxWorks 5.5-style listing the program's parser reads; the shell logs in,
// prompts "->" and answers the commands the program sends; the scanner responder answers CALLFORINFO.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace PecController
{
    internal abstract class TcpService
    {
        protected readonly Settings S;
        private readonly int _port;
        protected TcpService(Settings s, int port) { S = s; _port = port; }

        public void Start()
        {
            var listener = new TcpListener(IPAddress.Loopback, _port);
            listener.Start();
            new Thread(() => { while (true) { var c = listener.AcceptTcpClient(); new Thread(() => { try { using (c) Serve(c); } catch (Exception) { } }) { IsBackground = true }.Start(); } }) { IsBackground = true }.Start();
        }

        protected abstract void Serve(TcpClient client);
    }

    internal class FtpServer : TcpService
    {
        private readonly DeviceState _state;
        private readonly int _task;
        public FtpServer(Settings s, DeviceState state) : base(s, s.FtpPort) { _state = state; _task = state.Task("FTP " + s.FtpPort); }

        protected override void Serve(TcpClient client)
        {
            var stream = client.GetStream();
            var reader = new StreamReader(stream, Encoding.ASCII);
            var writer = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
            string cwd = "/", renameFrom = null;
            TcpListener pasv = null;
            writer.WriteLine("220 PEC FTP server ready");
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                int sp = line.IndexOf(' ');
                string cmd = (sp < 0 ? line : line.Substring(0, sp)).ToUpperInvariant(), arg = sp < 0 ? "" : line.Substring(sp + 1);
                string path = Uri.UnescapeDataString(arg).StartsWith("/") ? Uri.UnescapeDataString(arg) : cwd.TrimEnd('/') + "/" + Uri.UnescapeDataString(arg);
                double start = _state.Clock();
                try
                {
                    switch (cmd)
                    {
                        case "USER": writer.WriteLine("331 Password required"); break;
                        case "PASS": writer.WriteLine("230 User logged in"); break;
                        case "SYST": writer.WriteLine("215 UNIX Type: L8"); break;
                        case "TYPE": case "MODE": case "STRU": case "NOOP": case "OPTS": writer.WriteLine("200 Command okay"); break;
                        case "PWD": case "XPWD": writer.WriteLine("257 \"" + cwd + "\" is current directory"); break;
                        case "CWD":
                            if (arg == "" || Directory.Exists(Program.MapPath(S, path)) || path.Trim('/') == "") { cwd = "/" + path.Trim('/'); writer.WriteLine("250 Changed directory"); }
                            else writer.WriteLine("550 No such directory");
                            break;
                        case "CDUP": cwd = "/" + Path.GetDirectoryName(cwd.TrimEnd('/'))?.Replace('\\', '/').Trim('/'); writer.WriteLine("250 Changed directory"); break;
                        case "PASV":
                            pasv?.Stop();
                            pasv = new TcpListener(IPAddress.Loopback, 0);
                            pasv.Start();
                            int p = ((IPEndPoint)pasv.LocalEndpoint).Port;
                            writer.WriteLine("227 Entering Passive Mode (127,0,0,1,{0},{1})", p >> 8, p & 255);
                            break;
                        case "SIZE":
                            var sf = Program.MapPath(S, path);
                            writer.WriteLine(File.Exists(sf) ? "213 " + new FileInfo(sf).Length : "550 No such file");
                            break;
                        case "LIST": case "NLST":
                            if (arg.StartsWith("-")) { path = cwd; }
                            var dir = Program.MapPath(S, path);
                            var text = new StringBuilder();
                            if (path.Trim('/') == "") text.Append(Entry("flash", true, 0, Directory.GetLastWriteTime(S.Flash), cmd));
                            else if (File.Exists(dir)) text.Append(Entry(Path.GetFileName(dir), false, new FileInfo(dir).Length, File.GetLastWriteTime(dir), cmd));
                            else if (Directory.Exists(dir))
                            {
                                foreach (var d in Directory.GetDirectories(dir)) text.Append(Entry(Path.GetFileName(d), true, 0, Directory.GetLastWriteTime(d), cmd));
                                foreach (var f in Directory.GetFiles(dir)) text.Append(Entry(Path.GetFileName(f), false, new FileInfo(f).Length, File.GetLastWriteTime(f), cmd));
                            }
                            else { writer.WriteLine("550 No such directory"); break; }
                            Transfer(writer, pasv, s => { var b = Encoding.ASCII.GetBytes(text.ToString()); s.Write(b, 0, b.Length); });
                            break;
                        case "RETR":
                            var rf = Program.MapPath(S, path);
                            if (!File.Exists(rf)) { writer.WriteLine("550 No such file"); break; }
                            Transfer(writer, pasv, s => { using (var f = File.OpenRead(rf)) f.CopyTo(s); });
                            break;
                        case "STOR":
                            var wf = Program.MapPath(S, path);
                            if (!Directory.Exists(Path.GetDirectoryName(wf))) { writer.WriteLine("550 No such directory"); break; }
                            if (File.Exists(wf) && File.GetAttributes(wf).HasFlag(FileAttributes.ReadOnly)) { writer.WriteLine("550 File is read-only"); break; }
                            Transfer(writer, pasv, s => { using (var f = File.Create(wf)) s.CopyTo(f); });
                            break;
                        case "DELE":
                            var df = Program.MapPath(S, path);
                            if (File.Exists(df)) { File.Delete(df); writer.WriteLine("250 File deleted"); } else writer.WriteLine("550 No such file");
                            break;
                        case "MKD": case "XMKD": Directory.CreateDirectory(Program.MapPath(S, path)); writer.WriteLine("257 \"" + path + "\" created"); break;
                        case "RMD": case "XRMD": Directory.Delete(Program.MapPath(S, path)); writer.WriteLine("250 Directory removed"); break;
                        case "RNFR": renameFrom = Program.MapPath(S, path); writer.WriteLine("350 Ready for RNTO"); break;
                        case "RNTO": File.Move(renameFrom, Program.MapPath(S, path)); writer.WriteLine("250 Renamed"); break;
                        case "QUIT": writer.WriteLine("221 Goodbye"); return;
                        default: writer.WriteLine("502 Command not implemented"); break;
                    }
                }
                catch (Exception ex) { writer.WriteLine("550 " + ex.Message.Replace("\r", " ").Replace("\n", " ")); }
                _state.Handled(_task, start);
            }
        }

        private static string Entry(string name, bool dir, long size, DateTime time, string cmd)
        {
            if (cmd == "NLST") return name + "\r\n";
            string when = time.ToString(time.Year == DateTime.Now.Year ? "MMM d HH:mm" : "MMM d  yyyy", CultureInfo.GetCultureInfo("en-US"));
            return string.Format("{0} 1 ftp  ftp {1,12} {2} {3}\r\n", dir ? "drwxrwxrwx" : "-rwxrwxrwx", size, when, name);
        }

        private static void Transfer(StreamWriter writer, TcpListener pasv, Action<Stream> work)
        {
            if (pasv == null) { writer.WriteLine("425 Use PASV first"); return; }
            writer.WriteLine("150 Opening data connection");
            using (var data = pasv.AcceptTcpClient()) work(data.GetStream());
            pasv.Stop();
            writer.WriteLine("226 Transfer complete");
        }
    }

    internal class TelnetServer : TcpService
    {
        private readonly DeviceState _state;
        private readonly int _task;
        public TelnetServer(Settings s, DeviceState state) : base(s, s.TelnetPort) { _state = state; _task = state.Task("Telnet " + s.TelnetPort); }

        protected override void Serve(TcpClient client)
        {
            var stream = client.GetStream();
            var writer = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
            var lastCr = new bool[1];
            writer.Write("\r\nlogin: ");
            string user = ReadLine(stream, lastCr);
            writer.Write("Password: ");
            string password = ReadLine(stream, lastCr);
            if (user != S.User || password != S.Password) { writer.WriteLine("\r\nLogin incorrect"); return; }
            string cwd = "/flash";
            writer.Write("\r\n-> ");
            string line;
            while ((line = ReadLine(stream, lastCr)) != null)
            {
                line = line.Trim();
                if (line == "logout" || line == "exit") return;
                double start = _state.Clock();
                if (line.Length > 0) { writer.Write(Execute(line, ref cwd)); _state.Handled(_task, start); }
                if (line.StartsWith("reboot")) { Console.WriteLine("Telnet reboot"); return; }
                writer.Write("-> ");
            }
        }

        private static string Value(int v) => string.Format("value = {0} = 0x{0:x}\r\n", v);

        private string Execute(string line, ref string cwd)
        {
            var m = Regex.Match(line, @"^(\w+)\s*\(?\s*(.*?)\s*\)?\s*;?$");
            string fn = m.Groups[1].Value;
            var args = Regex.Matches(m.Groups[2].Value, "\"((?:[^\"\\\\]|\\\\.)*)\"|([^,\\s]+)").Cast<Match>().Select(a => a.Groups[1].Success ? a.Groups[1].Value : a.Groups[2].Value).ToArray();
            string here = cwd;
            Func<int, string> path = i => Program.MapPath(S, args[i].StartsWith("/") ? args[i] : here + "/" + args[i]);
            try
            {
                switch (fn)
                {
                    case "printf":
                        if (line.Contains("getControllerType()")) return S.ControllerType + "\r\n" + Value(S.ControllerType.Length + 1);
                        string text = args.Length > 0 ? args[0].Replace("\\n", "\r\n") : "";
                        return text + Value(text.Length);
                    case "cd":
                        if (!Directory.Exists(path(0))) return Value(-1);
                        cwd = args[0].StartsWith("/") ? args[0] : cwd + "/" + args[0];
                        return Value(0);
                    case "pwd": return cwd + "\r\n" + Value(0);
                    case "mkdir": Directory.CreateDirectory(path(0)); return Value(0);
                    case "rmdir": Directory.Delete(path(0)); return Value(0);
                    case "xdelete": case "rm": case "remove":
                        if (File.Exists(path(0))) File.Delete(path(0)); else if (Directory.Exists(path(0))) Directory.Delete(path(0), true); else return Value(-1);
                        return Value(0);
                    case "attrib":
                        var attributes = File.GetAttributes(path(0));
                        if (args[1].Contains("+R")) attributes |= FileAttributes.ReadOnly;
                        if (args[1].Contains("-R")) attributes &= ~FileAttributes.ReadOnly;
                        File.SetAttributes(path(0), attributes);
                        return Value(0);
                    case "ls":
                        var dir = args.Length > 0 ? path(0) : Program.MapPath(S, here);
                        return string.Concat(Directory.GetFileSystemEntries(dir).Select(e => Path.GetFileName(e) + "\r\n")) + Value(0);
                    case "replaceVxImage":
                        return File.Exists(Program.MapPath(S, "sys/bin/vxWorks.img")) ? Value(0) : Value(-1);
                    case "getControllerType": return Value(0x1000);
                    case "ts": case "tr": case "sysSetLed": case "CA_Stop": case "AC_Stop": case "semGive": case "reboot":
                        return Value(0);
                    default:
                        // Licensing calls (VIP_*): it names its licensing mechanism (0 = none, 1 = Wibu). With Wibu it
                        // writes the remote context of a container it holds (0 = the controller's own, or a CM card)
                        // and answers 1 (refused) for any other; no licence server stands behind this device, so every
                        // licence update is refused (1) and nothing is installed. Without licensing every call fails (-1).
                        if (fn == "VIP_GetSupportedLicensingMechanism") return Value(S.Wibu ? 1 : 0);
                        if (S.Wibu && fn == "VIP_GetLicenseRemoteContextFC" && args.Length == 3)
                        {
                            string context;
                            lock (_state.Lock) context = _state.LicenceContext(args[1], args[2]);
                            if (context == null) return Value(1);
                            Directory.CreateDirectory(Path.GetDirectoryName(path(0)));
                            File.WriteAllText(path(0), context);
                            return Value(0);
                        }
                        if (S.Wibu && fn == "VIP_ExecuteLicenseUpdate") return Value(1);
                        if (fn.StartsWith("VIP_")) return Value(-1);
                        return "undefined symbol: " + fn + "\r\n";
                }
            }
            catch (Exception) { return Value(-1); }
        }

        private static string ReadLine(NetworkStream stream, bool[] lastCr)
        {
            var sb = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) >= 0)
            {
                if (b == 255) { int verb = stream.ReadByte(); if (verb >= 251) stream.ReadByte(); continue; }
                if (b == '\n' && sb.Length == 0 && lastCr[0]) { lastCr[0] = false; continue; }
                lastCr[0] = b == '\r';
                if (b == '\n' || b == '\r') return sb.ToString();
                if (b != 0) sb.Append((char)b);
            }
            return sb.Length > 0 ? sb.ToString() : null;
        }
    }

    internal class ScannerResponder
    {
        private readonly Settings _s;
        private readonly DeviceState _state;
        private readonly int _task;
        public ScannerResponder(Settings s, DeviceState state) { _s = s; _state = state; _task = state.Task("UDP " + s.UdpPort); }

        public void Start()
        {
            var udp = new UdpClient();
            udp.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            udp.Client.Bind(new IPEndPoint(IPAddress.Any, _s.UdpPort));
            new Thread(() =>
            {
                while (true)
                {
                    var from = new IPEndPoint(IPAddress.Any, 0);
                    var text = Encoding.ASCII.GetString(udp.Receive(ref from));
                    double start = _state.Clock();
                    if (text.Contains("DEST=" + _s.Mac + " CMD="))
                    {
                        string Field(string key) => text.Split(' ').FirstOrDefault(f => f.StartsWith(key + "="))?.Substring(key.Length + 1);
                        if (text.Contains("CMD=NEWCFG")) { _s.Ip = Field("IP"); _s.Netmask = Field("NM"); _s.Gateway = Field("GW"); }
                        Console.WriteLine("UDP {0}", text.Substring(text.IndexOf("CMD=")));
                        _state.Handled(_task, start);
                        continue;
                    }
                    if (!text.Contains("CMD=CALLFORINFO")) continue;
                    string version = text.Contains("V=2.0") ? "2.0" : "1.0";
                    var answer = string.Format("DRAVEVIO V={0} CMD=INFO HW={1} ID={2} MAC1={2} IP1={3} NM1={4} GW={5}",
                        version, _s.ControllerType.Replace(' ', '_'), _s.Mac, _s.Ip, _s.Netmask, _s.Gateway);
                    var bytes = Encoding.ASCII.GetBytes(answer);
                    udp.Send(bytes, bytes.Length, from);
                    _state.Handled(_task, start);
                }
            }) { IsBackground = true }.Start();
        }
    }
}
