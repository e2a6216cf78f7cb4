using System;
using System.Windows.Forms;

namespace RENLEZA.Win.UI.Modules.DeviceEvents.AC800PEC.Settings
{
    /// <summary>
    /// Plain layout pieces of the event settings dialogs: a read-only row-select grid and a button row.
    /// </summary>
    internal static class EditorLayout
    {
        public static DataGridView CreateGrid()
        {
            return new DataGridView
            {
                Dock = DockStyle.Fill, ReadOnly = true, MultiSelect = false, AllowUserToAddRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoGenerateColumns = true
            };
        }

        public static Button AddButton(Control row, string text, EventHandler click)
        {
            var button = new Button { Text = text };
            if (click != null) button.Click += click;
            row.Controls.Add(button);
            return button;
        }

        public static FlowLayoutPanel CreateButtonRow(Form form)
        {
            var row = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32, FlowDirection = FlowDirection.RightToLeft };
            form.Controls.Add(row);
            return row;
        }
    }
}
