/*
 * Checks and fills the form that edits one event descriptor. The constructor hands the descriptor
 * to the view as its DataSource. ValidateEventType reads the qualified-name and category texts
 * back and sets each field's validity flag. It enables OK only when the name parses as a number
 * and the category names a DeviceEventType. The button handlers open editors from the editor
 * provider to change the view's texts.
 */
using System;

using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Win.UI.Editors.TouchPanel;
using RENLEZA.Win.UI.Plugins.Editors;

namespace RENLEZA.Win.UI.Modules.DeviceEvents.SettingsControllers
{
    public class EventPropertyEditorController
    {
        private readonly IEventPropertyEditor _eventPropertyEditor;
        private readonly IEditorProvider _editorProvider;

        public EventPropertyEditorController(
            IEventPropertyEditor eventPropertyEditor,
            IDeviceEventDescriptorEx descriptor,
            IEditorProvider editorProvider)
        {
            _eventPropertyEditor = eventPropertyEditor;
            _editorProvider = editorProvider;
            _eventPropertyEditor.DataSource = descriptor;
        }

        public void ValidateEventType()
        {
            double qualifiedValue;
            // Parsing uses the current culture; empty or non-numeric text such as "abc" marks the
            // name invalid and disables OK.
            if (!Double.TryParse(_eventPropertyEditor.QualifiedNameText, out qualifiedValue))
            {
                _eventPropertyEditor.QualifiedNameIsValid = false;
                _eventPropertyEditor.BtnOkEnabled = false;
                return;
            }

            _eventPropertyEditor.QualifiedNameIsValid = true;

            if (_eventPropertyEditor.QualifiedNameText == String.Empty)
            {
                _eventPropertyEditor.BtnOkEnabled = false;
                return;
            }

            if (_eventPropertyEditor.CategoryText == String.Empty)
            {
                // An empty category is not shown as an error, but OK stays disabled until one is
                // given.
                _eventPropertyEditor.CategoryIsValid = true;
                _eventPropertyEditor.BtnOkEnabled = false;
                return;
            }

            try
            {
                // Enum.Parse is case-sensitive and throws on an unknown name, which the catch
                // turns into an invalid category.
                Enum.Parse(typeof(DeviceEventType), _eventPropertyEditor.CategoryText);
                _eventPropertyEditor.CategoryIsValid = true;
                _eventPropertyEditor.BtnOkEnabled = true;
            }
            catch
            {
                _eventPropertyEditor.CategoryIsValid = false;
                _eventPropertyEditor.BtnOkEnabled = false;
            }
        }

        public void CategoryEditorButtonClick()
        {
            using (var editor = _editorProvider.GetListEditorDialog())
            {
                // The list offers the enum names; Cancel leaves the category text unchanged.
                editor.ListEditor.Items = Enum.GetNames(typeof(DeviceEventType));

                if (editor.ShowEditor() == System.Windows.Forms.DialogResult.OK)
                {
                    var item = editor.ListEditor.ActiveItem;
                    _eventPropertyEditor.CategoryText = item.ToString();
                }
            }
        }

        public void EventIdEditorButtonClick(System.Windows.Forms.Control sender)
        {
            sender.EditNumber(_editorProvider, CTDataType.Int32);
        }

        public void EditControlText(System.Windows.Forms.Control sender)
        {
            sender.EditText(_editorProvider);
        }
    }
}
