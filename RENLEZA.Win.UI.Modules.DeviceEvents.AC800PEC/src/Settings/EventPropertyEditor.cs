using System;
using System.Drawing;
using System.Windows.Forms;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Win.UI.Modules.DeviceEvents.SettingsControllers;
using RENLEZA.Win.UI.Plugins.Editors;

namespace RENLEZA.Win.UI.Modules.DeviceEvents.AC800PEC.Settings
{
    /// <summary>
    /// Edits one event override: event id (qualified name), type, name and description; OK writes them into the override.
    /// </summary>
    public class EventPropertyEditor : CTDialog, IEventPropertyEditor
    {
        private readonly TextBox _qualifiedName = new TextBox { Dock = DockStyle.Top };
        private readonly TextBox _category = new TextBox { Dock = DockStyle.Top };
        private readonly TextBox _name = new TextBox { Dock = DockStyle.Top };
        private readonly TextBox _description = new TextBox { Dock = DockStyle.Fill, Multiline = true };
        private readonly Button _ok;
        private readonly EventPropertyEditorController _controller;
        private IDeviceEventDescriptorEx _descriptor;

        public EventPropertyEditor(IDeviceEventDescriptorEx descriptor, IEditorProvider editorProvider)
        {
            Text = "Event override";
            ClientSize = new Size(420, 300);
            Controls.Add(_description);
            AddField("Description", null, null);
            AddField("Name", _name, null);
            AddField("Type", _category, (s, e) => _controller.CategoryEditorButtonClick());
            AddField("Event id", _qualifiedName, (s, e) => _controller.EventIdEditorButtonClick(_qualifiedName));
            FlowLayoutPanel buttons = EditorLayout.CreateButtonRow(this);
            CancelButton = EditorLayout.AddButton(buttons, "Cancel", null);
            ((Button)CancelButton).DialogResult = DialogResult.Cancel;
            _ok = EditorLayout.AddButton(buttons, "OK", null);
            _ok.DialogResult = DialogResult.OK;
            _controller = new EventPropertyEditorController(this, descriptor, editorProvider);
            _qualifiedName.TextChanged += (s, e) => _controller.ValidateEventType();
            _category.TextChanged += (s, e) => _controller.ValidateEventType();
            _controller.ValidateEventType();
        }

        private void AddField(string label, TextBox box, EventHandler edit)
        {
            if (box != null) Controls.Add(box);
            if (edit != null)
            {
                var button = new Button { Text = "...", Dock = DockStyle.Right, Width = 30 };
                button.Click += edit;
                box.Controls.Add(button);
            }
            Controls.Add(new Label { Text = label, Dock = DockStyle.Top, Height = 18 });
        }

        public object DataSource
        {
            set
            {
                _descriptor = (IDeviceEventDescriptorEx)value;
                _qualifiedName.Text = _descriptor.QualifiedName;
                _category.Text = _descriptor.EventType.ToString();
                _name.Text = _descriptor.Name;
                _description.Text = _descriptor.Description;
            }
        }

        public string CategoryText
        {
            get { return _category.Text; }
            set { _category.Text = value; }
        }

        public string QualifiedNameText
        {
            get { return _qualifiedName.Text; }
        }

        public bool BtnOkEnabled
        {
            set { _ok.Enabled = value; }
        }

        public bool CategoryIsValid
        {
            get { return _category.BackColor != Color.Salmon; }
            set { _category.BackColor = value ? SystemColors.Window : Color.Salmon; }
        }

        public bool QualifiedNameIsValid
        {
            set { _qualifiedName.BackColor = value ? SystemColors.Window : Color.Salmon; }
        }

        public void ShowEditor()
        {
            if (ShowDialog() != DialogResult.OK)
            {
                return;
            }
            _descriptor.QualifiedName = _qualifiedName.Text;
            _descriptor.EventType = (DeviceEventType)Enum.Parse(typeof(DeviceEventType), _category.Text);
            _descriptor.Name = _name.Text;
            _descriptor.Description = _description.Text;
        }
    }
}
