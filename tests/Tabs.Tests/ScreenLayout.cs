using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Tabs.Tests
{
    /// <summary>
    /// What a user sees of a screen laid out from its .resx: every visible control has a size and lies inside its parent,
    /// visible siblings do not pile on each other, and no control, tool strip item or grid column shows its member name
    /// as its text. Call it on a screen that is shown and has run its own set-up.
    /// </summary>
    internal static class ScreenLayout
    {
        public static List<string> Faults(Control screen, params string[] placedByCode)
        {
            var faults = new List<string>();
            Walk(screen, faults, placedByCode);
            return faults;
        }

        /// <summary>A text that is its member's name: an identifier of several words ("tabPageControllerInfo") or with a number ("label1").</summary>
        private static bool IsMemberName(string name, string text)
        {
            return !string.IsNullOrEmpty(name) && text == name
                && (name.Any(char.IsDigit) || name.Contains("_") || Enumerable.Range(1, name.Length - 1).Any(i => char.IsUpper(name[i]) && char.IsLower(name[i - 1])));
        }

        private static void Walk(Control parent, List<string> faults, string[] placedByCode)
        {
            var shown = parent.Controls.Cast<Control>().Where(c => c.Visible && !placedByCode.Contains(c.Name)).ToList();
            foreach (Control c in parent.Controls)
            {
                if (IsMemberName(c.Name, c.Text))
                    faults.Add(c.Name + " shows its member name");
                var strip = c as ToolStrip;
                if (strip != null)
                    faults.AddRange(strip.Items.Cast<ToolStripItem>().Where(i => IsMemberName(i.Name, i.Text)).Select(i => i.Name + " shows its member name"));
                var grid = c as DataGridView;
                if (grid != null)
                    faults.AddRange(grid.Columns.Cast<DataGridViewColumn>().Where(k => k.Visible && IsMemberName(k.Name, k.HeaderText) && !placedByCode.Contains(k.Name))
                        .Select(k => k.Name + " header shows its member name"));
            }
            foreach (var c in shown)
            {
                if (c.Width <= 0 || c.Height <= 0)
                    faults.Add(c.Name + " has no size");
                else if (c.Left < 0 || c.Top < 0 || c.Right > parent.ClientSize.Width + 1 || c.Bottom > parent.ClientSize.Height + 1)
                {
                    if (!(parent is ScrollableControl) || !((ScrollableControl)parent).AutoScroll)
                        faults.Add(c.Name + " lies outside " + parent.Name + ": " + c.Bounds + " in " + parent.ClientSize);
                }
                foreach (var other in shown.Where(o => o != c && string.CompareOrdinal(o.Name, c.Name) > 0))
                {
                    if (Rectangle.Intersect(c.Bounds, other.Bounds).Width > 2 && Rectangle.Intersect(c.Bounds, other.Bounds).Height > 2)
                        faults.Add(c.Name + " overlaps " + other.Name);
                }
            }
            foreach (var c in shown)
                Walk(c, faults, placedByCode);
        }
    }
}
