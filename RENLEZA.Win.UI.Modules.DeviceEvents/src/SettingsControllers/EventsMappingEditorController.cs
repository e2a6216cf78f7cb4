/*
 * Drives the dialog that edits one event mapping: its id, its DeviceEventType and its text. InitUI
 * loads an existing mapping into the view, and EditEventType picks the type from a list. The two
 * validators set each field's validity and enable OK only when the other field's flag is also
 * true, so both must pass. The chosen type is held in _eventType and exposed as EventType.
 */
using System;

using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Win.UI.Editors.TouchPanel;
using RENLEZA.Win.UI.Plugins.Editors;

namespace RENLEZA.Win.UI.Modules.DeviceEvents.SettingsControllers
{
    public class EventsMappingEditorController
    {
        /// <summary>
        /// Set only by InitUI and EditEventType; ValidateEventType checks typed text but does not
        /// store it here.
        /// </summary>
        private DeviceEventType _eventType;
        private readonly IEventMappingEditor _eventMappingEditorUi;
        private readonly IEditorProvider _editorProvider;

        public DeviceEventType EventType
        {
            get { return _eventType; }
        }

        public EventsMappingEditorController(IEventMappingEditor eventMappingEditorUi, IEditorProvider editorProvider)
        {
            // Only the editor provider is checked; the view reference is stored as given.
            if (editorProvider == null) throw new ArgumentNullException("editorProvider");
            _eventMappingEditorUi = eventMappingEditorUi;
            _editorProvider = editorProvider;
        }

        public void EditEventType()
        {
            using (var editor = _editorProvider.GetListEditorDialog())
            {
                editor.ListEditor.Items = Enum.GetNames(typeof (DeviceEventType));

                if (editor.ShowEditor() == System.Windows.Forms.DialogResult.OK)
                {
                    var item = editor.ListEditor.ActiveItem;
                    // The list holds enum names, so the active item is cast to string and parsed
                    // back into the enum.
                    _eventType = (DeviceEventType) Enum.Parse(typeof (DeviceEventType), (string) item);
                    _eventMappingEditorUi.EventTypeText = item.ToString();
                }
            }
        }

        public void EditEventTypeId(System.Windows.Forms.Control sender)
        {
            sender.EditNumber(_editorProvider, CTDataType.Int32);
        }

        public void ValidateEventTypeId()
        {
            // Empty id text shows no error but keeps OK disabled.
            if (_eventMappingEditorUi.EventTypeIdText == String.Empty)
            {
                _eventMappingEditorUi.EventTypeIdIsValid = true;
                _eventMappingEditorUi.BtnOkEnabled = false;
                return;
            }

            int value;
            // TryParse rejects non-numeric and out-of-range text, for example "2147483648", which
            // is one more than Int32.MaxValue.
            bool idisvalid = Int32.TryParse(_eventMappingEditorUi.EventTypeIdText, out value);

            if (idisvalid)
            {
                _eventMappingEditorUi.EventTypeIdIsValid = true;
                // OK follows the type's validity flag, so a valid id alone is not enough.
                _eventMappingEditorUi.BtnOkEnabled = _eventMappingEditorUi.EventTypeIsValid;
            }
            else
            {
                _eventMappingEditorUi.EventTypeIdIsValid = false;
                _eventMappingEditorUi.BtnOkEnabled = false;
            }
        }

        public void ValidateEventType()
        {
            if (_eventMappingEditorUi.EventTypeText == String.Empty)
            {
                _eventMappingEditorUi.EventTypeIsValid = true;
                _eventMappingEditorUi.BtnOkEnabled = false;
                return;
            }

            try
            {
                Enum.Parse(typeof(DeviceEventType), _eventMappingEditorUi.EventTypeText);
                _eventMappingEditorUi.EventTypeIsValid = true;
                _eventMappingEditorUi.BtnOkEnabled = _eventMappingEditorUi.EventTypeIdIsValid;
            }
            catch
            {
                _eventMappingEditorUi.EventTypeIsValid = false;
                _eventMappingEditorUi.BtnOkEnabled = false;
            }
        }

        public void InitUI(IEventMapping mapping)
        {
            _eventMappingEditorUi.EventTypeIdText = mapping.Id.ToString();
            _eventMappingEditorUi.EventTypeText = mapping.Type.ToString();
            _eventMappingEditorUi.EventText = mapping.Name;
            _eventType = mapping.Type;
        }

        public void EditEventName(System.Windows.Forms.Control sender)
        {
            var editor = _editorProvider.GetTextEditorDialog();
            var control = sender;

            // The text is copied into the editor, and whatever the editor holds after ShowDialog
            // is written back without checking the dialog result.
            editor.EditedText = control.Text;
            editor.ShowDialog();
            control.Text = editor.EditedText;
        }

    }
}
