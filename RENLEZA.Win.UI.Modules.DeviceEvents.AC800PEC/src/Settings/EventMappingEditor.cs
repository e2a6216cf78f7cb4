using System;
using System.Drawing;
using System.Windows.Forms;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Win.UI.Modules.DeviceEvents.SettingsControllers;
using RENLEZA.Win.UI.Plugins.Editors;

namespace RENLEZA.Win.UI.Modules.DeviceEvents.AC800PEC.Settings
{
    /// <summary>
    /// Edits one event type mapping: the controller's event class id, the event type it maps to and its name.
    /// </summary>
    public class EventMappingEditor : CTDialog, IEventMappingEditor
    {
        private readonly TextBox _typeId = new TextBox { Dock = DockStyle.Top };
        private readonly TextBox _type = new TextBox { Dock = DockStyle.Top, ReadOnly = true };
        private readonly TextBox _text = new TextBox { Dock = DockStyle.Top };
        private readonly Button _ok;

        public EventMappingEditor(IEditorProvider editorProvider)
        {
            Text = "Event type mapping";
            ClientSize = new Size(360, 170);
            Controller = new EventsMappingEditorController(this, editorProvider);
            AddField("Name", _text, (s, e) => Controller.EditEventName(_text));
            AddField("Type", _type, (s, e) => Controller.EditEventType());
            AddField("Event class id", _typeId, (s, e) => Controller.EditEventTypeId(_typeId));
            FlowLayoutPanel buttons = EditorLayout.CreateButtonRow(this);
            CancelButton = EditorLayout.AddButton(buttons, "Cancel", null);
            ((Button)CancelButton).DialogResult = DialogResult.Cancel;
            _ok = EditorLayout.AddButton(buttons, "OK", null);
            _ok.DialogResult = DialogResult.OK;
            _typeId.TextChanged += (s, e) => Controller.ValidateEventTypeId();
            _type.TextChanged += (s, e) => Controller.ValidateEventType();
            EventTypeIdIsValid = EventTypeIsValid = true;
            _ok.Enabled = false;
        }

        internal EventsMappingEditorController Controller { get; private set; }

        private void AddField(string label, TextBox box, EventHandler edit)
        {
            Controls.Add(box);
            var button = new Button { Text = "...", Dock = DockStyle.Right, Width = 30 };
            button.Click += edit;
            box.Controls.Add(button);
            Controls.Add(new Label { Text = label, Dock = DockStyle.Top, Height = 18 });
        }

        public string EventTypeIdText
        {
            get { return _typeId.Text; }
            set { _typeId.Text = value; }
        }

        public string EventTypeText
        {
            get { return _type.Text; }
            set { _type.Text = value; }
        }

        public string EventText
        {
            get { return _text.Text; }
            set { _text.Text = value; }
        }

        public bool EventTypeIdIsValid { get; set; }

        public bool BtnOkEnabled
        {
            set { _ok.Enabled = value; }
        }

        public bool EventTypeIsValid { get; set; }

        public int EventTypeId
        {
            get
            {
                int id;
                return int.TryParse(_typeId.Text, out id) ? id : -1;
            }
        }

        public DeviceEventType EventType
        {
            get { return Controller.EventType; }
        }

        public Form FormInstance
        {
            get { return this; }
        }

        public DialogResult ShowEditor(IWin32Window parentForm)
        {
            return ShowDialog(parentForm);
        }
    }
}
