// Stand-in for the third-party Telnet library's virtual screen: the text the terminal received,
// kept to the last <height> lines, with the members LansaLin.DA.PecTelnet.TelnetWrapper calls.
using System;
using System.Text;

namespace Telnet
{
    public class VirtualScreen
    {
        private readonly object _lock = new object();
        private readonly int _height;
        private readonly StringBuilder _text = new StringBuilder();
        private int _readPosition;

        public VirtualScreen(int width, int height)
        {
            _height = height;
        }

        public void CleanScreen()
        {
            lock (_lock)
            {
                _text.Length = 0;
                _readPosition = 0;
            }
        }

        /// <summary>The position of the text, or null when it is not on the screen.</summary>
        public object FindOnScreen(string text, bool caseSensitive)
        {
            lock (_lock)
            {
                int index = _text.ToString().IndexOf(text, caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
                return index < 0 ? (object) null : index;
            }
        }

        public string Hardcopy()
        {
            lock (_lock)
            {
                return _text.ToString();
            }
        }

        internal void Write(string received)
        {
            lock (_lock)
            {
                _text.Append(received);
                string[] lines = _text.ToString().Split('\n');
                if (lines.Length > _height)
                {
                    int drop = _text.Length - string.Join("\n", lines, lines.Length - _height, _height).Length;
                    _text.Remove(0, drop);
                    _readPosition = Math.Max(0, _readPosition - drop);
                }
            }
        }

        internal int Unread(out string unread)
        {
            lock (_lock)
            {
                unread = _text.ToString(_readPosition, _text.Length - _readPosition);
                return _readPosition;
            }
        }

        internal void MarkRead(int position)
        {
            lock (_lock)
            {
                _readPosition = Math.Min(position, _text.Length);
            }
        }
    }
}
