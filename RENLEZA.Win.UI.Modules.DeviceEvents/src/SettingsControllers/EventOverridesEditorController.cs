/*
 * Backs an editor window that lists device event overrides in a grid and lets the user add, edit,
 * remove and reorder them. The shared event collection is the source of truth: each command
 * changes it and then calls BindData, which rebuilds the grid from a fresh copy. InitUI must run
 * before any command or menu handler, since it supplies the grid handler they all use. Renames are
 * checked in EditEvent, which asks the user before letting one override replace another with the
 * same name.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Win.UI.Common;
using RENLEZA.Framework.Plugins.ComponentModel;
using RENLEZA.Win.UI.Modules.DeviceEvents.Properties;

namespace RENLEZA.Win.UI.Modules.DeviceEvents.SettingsControllers
{
    public class EventOverridesEditorController
    {
        private readonly QualifiedItemCollection<IDeviceEventDescriptorEx> _events;
        private CustomGridHandler<IDeviceEventDescriptorEx> _gridHandler;

        private readonly IEventOverridesEditor _overridesEditorUI;

        private const string SourceEventType = "M/S";

        /// <summary>
        /// The window must be a Form because EditEvent uses it as the owner of its Yes/No dialog.
        /// </summary>
        public EventOverridesEditorController(IEventOverridesEditor overridesEditorUI, QualifiedItemCollection<IDeviceEventDescriptorEx> events)
        {
            if (!(overridesEditorUI is Form))
            {
                throw new ArgumentException("overridesEditorUI should inherit from System.Windows.Forms.Form");
            }

            _events = events;
            _overridesEditorUI = overridesEditorUI;
        }

        /// <summary>
        /// Each item is cast to DeviceEventDescriptorEx, so the collection may hold only that
        /// concrete type.
        /// </summary>
        private void BindData()
        {
            var source = new SortableBindingList<DeviceEventDescriptorEx>();
            foreach (var item in _events)
            {
                source.Add((DeviceEventDescriptorEx)item);
            }
            _gridHandler.BindItems(source);
        }

        public void InitUI(CustomGridHandler<IDeviceEventDescriptorEx> gridHandler)
        {
            _gridHandler = gridHandler;
            BindData();
            if (_events.Count > 0)
            {
                _gridHandler.SelectFirstVisibleRow();
            }
        }

        #region Command Process methods

        /// <summary>
        /// The active item is read again after the edit, because EditEvent may remove an entry. All
        /// items are then cleared and re-added so the collection takes in a changed name before the
        /// grid is rebuilt.
        /// </summary>
        public void EditClick()
        {
            var srcItem = _gridHandler.ActiveItem;
            if (srcItem == null)
            {
                return;
            }
            EditEvent(srcItem);
            var srcItemNew = _gridHandler.ActiveItem;
            var events = _events.ToList();
            _events.Clear();
            _events.AddRange(events);

            BindData();
            _gridHandler.Select(srcItemNew);
        }

        /// <summary>
        /// A new item has no name before editing. It is added only if the user gave it a name that
        /// no stored entry has. A name that did clash is either reverted to null or freed by
        /// EditEvent.
        /// </summary>
        public void AddClick()
        {
            var newItem = new DeviceEventDescriptorEx { SourceId = SourceEventType };
            EditEvent(newItem);
            if (newItem.QualifiedName != null && !_events.Contains(newItem.QualifiedId))
            {
                _events.Add(newItem);
                BindData();
                _gridHandler.Select(newItem);
            }
        }

        public void RemoveClick()
        {
            var srcItem = _gridHandler.ActiveItem;
            if (srcItem == null)
            {
                return;
            }
            _events.Remove(srcItem.QualifiedId);

            BindData();
            if (_events.Count > 0)
            {
                _gridHandler.SelectFirstVisibleRow();
            }
        }

        public void MoveSelectionUp()
        {
            _gridHandler.MoveUp();
        }

        public void MoveSelectionDown()
        {
            _gridHandler.MoveDown();
        }
        #endregion

        /// <summary>
        /// The name is captured before the dialog so a rename can be detected afterwards. An
        /// unchanged name, or a new name with no clash, needs nothing more.
        /// </summary>
        private void EditEvent(IDeviceEventDescriptorEx descriptor)
        {
            using (var itemEditor = _overridesEditorUI.CreateEventPropertyEditor(descriptor))
            {
                var sourceId = descriptor.QualifiedName;
                itemEditor.ShowEditor();
                if (sourceId == descriptor.QualifiedName)
                {
                    return;
                }

                if (!_events.Contains(descriptor.QualifiedId))
                {
                    return;
                }

                var msg = Resources.Error_DuplicateEventOverride;
                msg = String.Format(msg, descriptor.QualifiedName);
                var res = Dialogs.ShowYesNo(_overridesEditorUI as Form, msg, MessageBoxIcon.Exclamation);
                // Choosing No restores the old name. Choosing Yes removes the entry stored under
                // the clashing id.
                if (res == DialogResult.No)
                {
                    descriptor.QualifiedName = sourceId;
                    return;
                }
                _events.Remove(descriptor.QualifiedId);
            }
        }

        #region Context Menu Strip methods

        /// <summary>
        /// Edit and Delete are enabled only when the grid has an active row, matching the null
        /// checks in EditClick and RemoveClick.
        /// </summary>
        public void ContextMenuStripOpening()
        {
            var srcItem = _gridHandler.ActiveItem;
            if (srcItem == null)
            {
                _overridesEditorUI.EditToolStripMenuItemEnabled = false;
                _overridesEditorUI.DeleteToolStripMenuItemEnabled = false;
                return;
            }

            _overridesEditorUI.EditToolStripMenuItemEnabled = true;
            _overridesEditorUI.DeleteToolStripMenuItemEnabled = true;
        }
        #endregion
    }
}
