/*
 * Edits the collection that maps event ids to types through a grid. InitControl must run first: it
 * binds a sortable list to the view and fills it. Every later change is made on the
 * EventMappingCollection and then copied back into that list by PopulateGrid. Add and edit open a
 * mapping dialog, and when the chosen id already belongs to another mapping they ask whether to
 * overwrite it. Remove deletes the selected mapping.
 */
using System;
using System.Windows.Forms;

using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Framework.Plugins.ComponentModel;
using RENLEZA.Win.UI.Modules.DeviceEvents.Properties;

namespace RENLEZA.Win.UI.Modules.DeviceEvents.SettingsControllers
{
    public class EventTypeMappingsEditorController
    {
        private readonly IEventTypeMappingsEditor<IEventMapping> _mappingsEditor;
        private readonly EventMappingCollection _mappings;
        /// <summary>
        /// Grid-facing copy of _mappings; it is rebuilt from scratch on each change rather than
        /// edited in place.
        /// </summary>
        private readonly SortableBindingList<IEventMapping> _sortableBindingList = new SortableBindingList<IEventMapping>();

        public EventTypeMappingsEditorController(IEventTypeMappingsEditor<IEventMapping> mappingsEditor, EventMappingCollection mappings)
        {
            _mappingsEditor = mappingsEditor;
            _mappings = mappings;
        }

        public void MoveUp()
        {
            _mappingsEditor.Grid.MoveUp();
        }

        public void MoveDown()
        {
            _mappingsEditor.Grid.MoveDown();
        }

        public void InitControl()
        {
            _mappingsEditor.DataSource = _sortableBindingList;
            PopulateGrid();
        }

        public void EditClick()
        {
            if (_mappingsEditor.Grid.SelectedRowsCount == 0)
            {
                return;
            }

            var activeMapping = _mappingsEditor.SelectedItem;
            var mappingEditor = _mappingsEditor.GetEventMappingEditor(activeMapping);
            // The old id is saved first because the dialog may change it, and the old entry must
            // be removed by that id afterwards.
            int prevTypeId = activeMapping.Id;

            if (mappingEditor.ShowEditor(_mappingsEditor.FormInstance) == DialogResult.OK)
            {
                // Example: editing mapping 5 to id 7 while 7 exists asks the user; No leaves both
                // untouched, while Yes removes 7, then 5 is removed and a new 7 is added.
                if (mappingEditor.EventTypeId != prevTypeId && _mappings.Contains(mappingEditor.EventTypeId))
                {
                    if (SkipOverrideDuplicate(mappingEditor)) return;
                    _mappings.Remove(mappingEditor.EventTypeId);
                }

                // The old entry is removed even when the id is unchanged, so an edit is a replace
                // rather than an update in place.
                _mappings.Remove(prevTypeId);

                var eventMapping = mappingEditor.EventTypeId;
                if (eventMapping >= 0)
                {
                    _mappings.Add(new EventMapping(eventMapping, mappingEditor.EventType, mappingEditor.EventText));
                    PopulateGrid();
                }
            }
        }

        public void BtnAddClick()
        {
            var mappingEditor = _mappingsEditor.GetEventMappingEditor();

            if (mappingEditor.ShowEditor(_mappingsEditor.FormInstance) == DialogResult.OK)
            {
                if (_mappings.Contains(mappingEditor.EventTypeId))
                {
                    if (SkipOverrideDuplicate(mappingEditor)) return;
                    _mappings.Remove(mappingEditor.EventTypeId);
                }

                var eventMapping = mappingEditor.EventTypeId;
                if (eventMapping >= 0)
                {
                    _mappings.Add(new EventMapping(eventMapping, mappingEditor.EventType, mappingEditor.EventText));
                    PopulateGrid();
                }
            }
        }

        public void BtnRemoveClick()
        {
            if (_mappingsEditor.Grid.SelectedRowsCount == 0)
            {
                return;
            }

            var mapping = _mappingsEditor.SelectedItem;
            if (_mappings.Contains(mapping))
            {
                _mappings.Remove(mapping);
                PopulateGrid();
            }
        }

        private void PopulateGrid()
        {
            _sortableBindingList.Clear();

            foreach (var type in _mappings)
            {
                // Each item is looked up again by its Id in the collection before it is added to
                // the grid list.
                _sortableBindingList.Add(_mappings[type.Id]);
            }

            _mappingsEditor.Grid.Sort();
            _mappingsEditor.Grid.SelectFirstVisibleRow();
            _mappingsEditor.Grid.Sort();
        }

        private static bool SkipOverrideDuplicate(IEventMappingEditor editor)
        {
            var message = Resources.Error_DuplicateEventMapping;
            message = string.Format(message, editor.EventTypeId);
            // The question is owned by the mapping dialog's form, and only an explicit No cancels
            // the overwrite.
            var dialogResult = Common.Dialogs.ShowYesNo(editor.FormInstance, message, MessageBoxIcon.Exclamation);
            return dialogResult == DialogResult.No;
        }
    }
}
