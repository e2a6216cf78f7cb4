using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Tabs.Tests
{
    /// <summary>
    /// Answers the open/save file dialogs a tab shows while a job runs: types the given file into the dialog's name box and
    /// presses its OK button (Mono's file dialog is a form of the application), one file per dialog, in order.
    /// </summary>
    internal sealed class FileDialogs : IDisposable
    {
        private readonly Timer _timer = new Timer { Interval = 100 };
        private readonly Queue<string> _files;

        private FileDialogs(IEnumerable<string> files)
        {
            _files = new Queue<string>(files);
            _timer.Tick += (s, e) =>
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "DialogForm" && f.AcceptButton != null && _files.Count > 0).ToList())
                {
                    All(dialog).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = _files.Dequeue();
                    dialog.AcceptButton.PerformClick();
                }
            };
            _timer.Start();
        }

        public static FileDialogs Answer(params string[] files)
        {
            return new FileDialogs(files);
        }

        private static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        public void Dispose()
        {
            _timer.Dispose();
        }
    }
}
