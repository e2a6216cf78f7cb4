// Stand-in for notepad.exe, the Windows text editor (a host program) the main program opens its log file in: it shows
// the text of the file it is given, in a window titled with the file's name. Like Notepad it takes the rest of its command
// line as the file name, so an unquoted path with spaces is one file.
using System;
using System.IO;
using System.Windows.Forms;

namespace Notepad
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            string file = string.Join(" ", args), text;
            try
            {
                // the program's logger keeps its log open for writing
                using (var reader = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete)))
                    text = reader.ReadToEnd();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Notepad", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            var box = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill, Text = text };
            var form = new Form { Text = Path.GetFileName(file) + " - Notepad", Width = 800, Height = 600 };
            form.Controls.Add(box);
            form.Shown += (s, e) => box.Select(0, 0); // the caret at the start, nothing selected
            Application.Run(form);
        }
    }
}
