// Stand-in for the third-party Telnet library's Terminal: a small telnet client with the members
// LansaLin.DA.PecTelnet.TelnetWrapper calls. Received text goes to a VirtualScreen; the Wait* calls
// look at the text received since the previous match (or since the screen was cleaned).
using System;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace Telnet
{
    public class Terminal : IDisposable
    {
        private const byte Iac = 255, Will = 251, Wont = 252, Do = 253, Dont = 254, Sb = 250, Se = 240;

        private readonly string _host;
        private readonly int _port;
        private readonly int _timeoutSeconds;
        private TcpClient _client;
        private NetworkStream _stream;
        private Thread _reader;

        public VirtualScreen VirtualScreen { get; private set; }

        public Terminal(string host, int port, int timeoutSeconds, int width, int height)
        {
            _host = host;
            _port = port;
            _timeoutSeconds = timeoutSeconds;
            VirtualScreen = new VirtualScreen(width, height);
        }

        public bool Connect()
        {
            _client = new TcpClient();
            if (!_client.ConnectAsync(_host, _port).Wait(_timeoutSeconds * 1000))
            {
                _client.Close();
                throw new TimeoutException("No telnet connection to " + _host + ":" + _port);
            }
            _stream = _client.GetStream();
            _reader = new Thread(ReadLoop) { IsBackground = true };
            _reader.Start();
            return true;
        }

        public bool IsOpenConnection()
        {
            return _client != null && _client.Connected;
        }

        public bool SendResponse(string text, bool appendNewLine)
        {
            if (!IsOpenConnection())
            {
                return false;
            }
            try
            {
                byte[] bytes = Encoding.ASCII.GetBytes(appendNewLine ? text + "\r\n" : text);
                _stream.Write(bytes, 0, bytes.Length);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Returns the awaited text once it arrived, null after the timeout.</summary>
        public string WaitForString(string text)
        {
            if (text == null) throw new ArgumentNullException("text");
            return WaitFor(screen =>
            {
                int index = screen.IndexOf(text, StringComparison.Ordinal);
                return index < 0 ? null : new Tuple<int, string>(index + text.Length, text);
            });
        }

        /// <summary>Returns the first match of the pattern, null after the timeout.</summary>
        public string WaitForRegEx(string pattern)
        {
            var regex = new Regex(pattern);
            return WaitFor(screen =>
            {
                Match match = regex.Match(screen);
                return match.Success ? new Tuple<int, string>(match.Index + match.Length, match.Value) : null;
            });
        }

        private string WaitFor(Func<string, Tuple<int, string>> find)
        {
            DateTime end = DateTime.UtcNow.AddSeconds(_timeoutSeconds);
            do
            {
                string unread;
                int start = VirtualScreen.Unread(out unread);
                Tuple<int, string> found = find(unread);
                if (found != null)
                {
                    VirtualScreen.MarkRead(start + found.Item1);
                    return found.Item2;
                }
                Thread.Sleep(20);
            } while (DateTime.UtcNow < end);
            return null;
        }

        private void ReadLoop()
        {
            var buffer = new byte[1024];
            var text = new StringBuilder();
            try
            {
                int count;
                while ((count = _stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    text.Length = 0;
                    for (int i = 0; i < count; i++)
                    {
                        if (buffer[i] != Iac || i + 1 >= count)
                        {
                            text.Append((char) buffer[i]);
                            continue;
                        }
                        byte command = buffer[++i];
                        if ((command == Do || command == Will) && i + 1 < count)
                        {
                            // Refuse every option: the controller shell is a plain line terminal.
                            _stream.Write(new[] { Iac, command == Do ? Wont : Dont, buffer[++i] }, 0, 3);
                        }
                        else if ((command == Dont || command == Wont) && i + 1 < count)
                        {
                            i++;
                        }
                        else if (command == Sb)
                        {
                            while (i + 1 < count && !(buffer[i] == Iac && buffer[i + 1] == Se)) i++;
                            i++;
                        }
                        else if (command == Iac)
                        {
                            text.Append((char) Iac);
                        }
                    }
                    VirtualScreen.Write(text.ToString());
                }
            }
            catch (Exception)
            {
                // connection closed
            }
        }

        public void Close()
        {
            if (_client != null)
            {
                _client.Close();
            }
        }

        public void Dispose()
        {
            Close();
        }
    }
}
