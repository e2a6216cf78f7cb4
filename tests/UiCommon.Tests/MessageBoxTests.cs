using System;
using System.Linq;
using System.Windows.Forms;
using RENLEZA.Win.UI.Common;
using Xunit;

namespace UiCommon.Tests
{
    // Message boxes of the program: they carry the program's title (and the caller's title after it) and give back the
    // button the user pressed.
    public class MessageBoxTests
    {
        private static string Answer(string button, Action show)
        {
            string title = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var box = Application.OpenForms.Cast<Form>().LastOrDefault();
                var pressed = box == null ? null : box.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == button);
                if (pressed != null && title == null)
                {
                    title = box.Text;
                    pressed.PerformClick();
                }
            };
            timer.Start();
            show();
            timer.Dispose();
            return title;
        }

        [Fact]
        public void BoxesCarryTheProgramsTitleAndGiveBackThePressedButton()
        {
            DialogResult result = DialogResult.None;
            string title = Answer("No", () => result = Dialogs.ShowYesNo("Delete the group?", MessageBoxIcon.Question));
            Assert.Equal(DialogResult.No, result);
            Assert.Equal("AC 800PEC Tool", title);

            Assert.Equal(title + ": Export", Answer("OK", () => Dialogs.ShowError(null, "Export", "The file is locked.")));
            Assert.Equal(title, Answer("Cancel", () => result = Dialogs.ShowYesNoCancel("Save changes?", MessageBoxIcon.Question)));
            Assert.Equal(DialogResult.Cancel, result);
        }
    }
}
