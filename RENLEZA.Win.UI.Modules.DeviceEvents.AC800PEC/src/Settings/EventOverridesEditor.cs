using System.Drawing;
using System.Windows.Forms;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Modules.DeviceEvents.SettingsControllers;
using RENLEZA.Win.UI.Plugins.Editors;

namespace RENLEZA.Win.UI.Modules.DeviceEvents.AC800PEC.Settings
{
    /// <summary>
    /// Lists the event overrides (own name, type and description for a controller event) and adds, edits and removes them.
    /// </summary>
    public class EventOverridesEditor : CTDialog, IEventOverridesEditor
    {
        private readonly DataGridView _grid = EditorLayout.CreateGrid();
        private readonly ToolStripMenuItem _edit = new ToolStripMenuItem("Edit");
        private readonly ToolStripMenuItem _delete = new ToolStripMenuItem("Delete");
        private readonly EventOverridesEditorController _controller;

        public EventOverridesEditor(QualifiedItemCollection<IDeviceEventDescriptorEx> events)
        {
            Text = "Event overrides";
            ClientSize = new Size(560, 360);
            _controller = new EventOverridesEditorController(this, events);
            var menu = new ContextMenuStrip();
            menu.Items.AddRange(new ToolStripItem[] { _edit, _delete });
            menu.Opening += (s, e) => _controller.ContextMenuStripOpening();
            _edit.Click += (s, e) => _controller.EditClick();
            _delete.Click += (s, e) => _controller.RemoveClick();
            _grid.ContextMenuStrip = menu;
            _grid.CellDoubleClick += (s, e) => _controller.EditClick();
            Controls.Add(_grid);
            FlowLayoutPanel buttons = EditorLayout.CreateButtonRow(this);
            CancelButton = EditorLayout.AddButton(buttons, "Close", null);
            ((Button)CancelButton).DialogResult = DialogResult.Cancel;
            EditorLayout.AddButton(buttons, "Remove", (s, e) => _controller.RemoveClick());
            EditorLayout.AddButton(buttons, "Edit", (s, e) => _controller.EditClick());
            EditorLayout.AddButton(buttons, "Add", (s, e) => _controller.AddClick());
            EditorLayout.AddButton(buttons, "Down", (s, e) => _controller.MoveSelectionDown());
            EditorLayout.AddButton(buttons, "Up", (s, e) => _controller.MoveSelectionUp());
        }

        public bool DeleteToolStripMenuItemEnabled
        {
            get { return _delete.Enabled; }
            set { _delete.Enabled = value; }
        }

        public bool EditToolStripMenuItemEnabled
        {
            get { return _edit.Enabled; }
            set { _edit.Enabled = value; }
        }

        public IEventPropertyEditor CreateEventPropertyEditor(IDeviceEventDescriptorEx descriptor)
        {
            return new EventPropertyEditor(descriptor, AppEnvironment.Resolve<IEditorProvider>());
        }

        void IEventOverridesEditor.ShowDialog(IWin32Window parent)
        {
            ShowDialog(parent);
        }

        protected override void InitControl()
        {
            base.InitControl();
            _controller.InitUI(new CustomGridHandler<IDeviceEventDescriptorEx>(_grid));
        }
    }
}
