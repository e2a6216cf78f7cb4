using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DRAVEVIO.CT.Win.UI.Editors.PecTool;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Util;
using RENLEZA.Win.UI.Editors.TouchPanel;
using Xunit;

namespace UiCommon.Tests
{
    // Value editors: a number or a text edited through EditNumber / EditText opens the PEC tool's editor dialog with the
    // control's text; a number out of range keeps the dialog open, an accepted value is written back into the control.
    public class ValueEditorTests
    {
        [Fact]
        public void EditNumberRefusesAnOutOfRangeNumberAndWritesTheAcceptedOneIntoTheControl()
        {
            var box = new TextBox { Text = "5" };
            var seen = new List<string>();
            var steps = new Queue<Action<NumericEditorDialog>>(new Action<NumericEditorDialog>[]
            {
                dialog =>
                {
                    seen.Add(dialog.Editor.Value.ToString());
                    ((NumericEditor)dialog.Editor).Text = "120";
                    dialog.AcceptButton.PerformClick();
                },
                dialog =>
                {
                    seen.Add(((NumericEditor)dialog.Editor).Error);
                    ((NumericEditor)dialog.Editor).Text = "99";
                    dialog.AcceptButton.PerformClick();
                }
            });
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.OfType<NumericEditorDialog>().FirstOrDefault();
                if (dialog != null && steps.Count > 0)
                {
                    steps.Dequeue()(dialog);
                }
            };
            timer.Start();

            DialogResult result = box.EditNumber(new PecToolEditorProvider(), CTDataType.UInt16, TargetLocale.Invariant, 0, 100);
            timer.Dispose();

            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("99", box.Text);
            Assert.Equal("5", seen[0]);
            Assert.Contains("100", seen[1]);
        }

        [Fact]
        public void EditTextOpensTheTextEditorWithTheControlsTextAndWritesTheEditedText()
        {
            var box = new TextBox { Text = "Pump 1" };
            string shown = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.OfType<TextEditorDialog>().FirstOrDefault();
                if (dialog != null && shown == null)
                {
                    shown = dialog.EditedText;
                    dialog.EditedText = "Pump 2";
                    dialog.AcceptButton.PerformClick();
                }
            };
            timer.Start();

            box.EditText(new PecToolEditorProvider());
            timer.Dispose();

            Assert.Equal("Pump 1", shown);
            Assert.Equal("Pump 2", box.Text);
        }
    }
}
