using System.Drawing;
using System.Windows.Forms;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Framework.Plugins.ComponentModel;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Modules.DeviceEvents.SettingsControllers;
using RENLEZA.Win.UI.Plugins.Editors;

namespace RENLEZA.Win.UI.Modules.DeviceEvents.AC800PEC.Settings
{
    /// <summary>
    /// Lists the mappings of controller event classes (id) to event types and names, and adds, edits and removes them.
    /// </summary>
    public class EventTypeMappingsEditor : CTDialog, IEventTypeMappingsEditor<IEventMapping>
    {
        private readonly DataGridView _grid = EditorLayout.CreateGrid();
        private readonly CustomGridHandler<IEventMapping> _gridHandler;
        private readonly EventTypeMappingsEditorController _controller;

        public EventTypeMappingsEditor(EventMappingCollection mappings)
        {
            Text = "Event type mappings";
            ClientSize = new Size(480, 360);
            _gridHandler = new CustomGridHandler<IEventMapping>(_grid);
            _controller = new EventTypeMappingsEditorController(this, mappings);
            _grid.CellDoubleClick += (s, e) => _controller.EditClick();
            Controls.Add(_grid);
            FlowLayoutPanel buttons = EditorLayout.CreateButtonRow(this);
            CancelButton = EditorLayout.AddButton(buttons, "Close", null);
            ((Button)CancelButton).DialogResult = DialogResult.Cancel;
            EditorLayout.AddButton(buttons, "Remove", (s, e) => _controller.BtnRemoveClick());
            EditorLayout.AddButton(buttons, "Edit", (s, e) => _controller.EditClick());
            EditorLayout.AddButton(buttons, "Add", (s, e) => _controller.BtnAddClick());
            EditorLayout.AddButton(buttons, "Down", (s, e) => _controller.MoveDown());
            EditorLayout.AddButton(buttons, "Up", (s, e) => _controller.MoveUp());
        }

        public IGridHandler<IEventMapping> Grid
        {
            get { return _gridHandler; }
        }

        public SortableBindingList<IEventMapping> DataSource
        {
            set { _gridHandler.BindItems(value); }
        }

        public IEventMapping SelectedItem
        {
            get { return _gridHandler.ActiveItem; }
        }

        public IWin32Window FormInstance
        {
            get { return this; }
        }

        public IEventMappingEditor GetEventMappingEditor()
        {
            return new EventMappingEditor(AppEnvironment.Resolve<IEditorProvider>());
        }

        public IEventMappingEditor GetEventMappingEditor(IEventMapping mapping)
        {
            var editor = new EventMappingEditor(AppEnvironment.Resolve<IEditorProvider>());
            editor.Controller.InitUI(mapping);
            return editor;
        }

        void IEventTypeMappingsEditor<IEventMapping>.ShowDialog(IWin32Window owner)
        {
            ShowDialog(owner);
        }

        protected override void InitControl()
        {
            base.InitControl();
            _controller.InitControl();
        }
    }
}
