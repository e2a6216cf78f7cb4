using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using RENLEZA.Core.Util.Properties;
using RENLEZA.Win.UI.Common;

namespace RENLEZA.Win.UI.Editors.TouchPanel
{
    /// <summary>
    /// A grid of properties (name, value); the values can be edited unless the list is read-only.
    /// </summary>
    public class PropertyList : UserControl
    {
        private readonly UltraGrid _grid = new UltraGrid { Dock = DockStyle.Fill };
        private readonly BoundGridHandler<CTProperty> _itemHandler;

        public PropertyList()
        {
            Controls.Add(_grid);
            _itemHandler = new BoundGridHandler<CTProperty>(_grid);
        }

        public BoundGridHandler<CTProperty> ItemHandler
        {
            get { return _itemHandler; }
        }

        public bool ReadOnly
        {
            get { return !_grid.Enabled; }
            set { _grid.Enabled = !value; }
        }

        protected void BindItems(IList<CTProperty> items)
        {
            _itemHandler.BindItems(items, true);
        }
    }

    /// <summary>
    /// Edits a copy of a property collection; <see cref="CommitChanges"/> writes the edited values back.
    /// </summary>
    public class PropertyEditor : PropertyList
    {
        private CTPropertyCollection _properties;
        private readonly List<CTProperty> _copies = new List<CTProperty>();

        public void BindProperties(CTPropertyCollection properties)
        {
            _properties = properties;
            _copies.Clear();
            foreach (CTProperty property in properties)
            {
                _copies.Add((CTProperty)property.Clone());
            }
            BindItems(_copies);
        }

        public void CommitChanges()
        {
            if (_properties == null)
            {
                return;
            }
            foreach (CTProperty copy in _copies)
            {
                _properties[copy.PropertyId].Value = copy.Value;
            }
        }
    }
}
