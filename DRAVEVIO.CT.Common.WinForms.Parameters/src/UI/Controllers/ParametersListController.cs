using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DRAVEVIO.CT.Common.WinForms.Parameters.Filter;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Util;

namespace DRAVEVIO.CT.Common.WinForms.Parameters.UI.Controllers
{
    /// <summary>
    /// Shows a data point group in the parameters list: a folder up, the child groups, and the data points the
    /// filters let through; opens a folder or enters a data point on double click.
    /// </summary>
    public class ParametersListController : IParametersListController
    {
        private readonly IParametersList _list;
        private readonly IDataPointFormatter _formatter;
        private readonly List<IFilter<IDataPointItem>> _filters = new List<IFilter<IDataPointItem>>();
        private BindingList<ParameterItem> _items = new BindingList<ParameterItem>();

        public ParametersListController(IParametersList list, IDataPointFormatter formatter)
        {
            if (list == null)
            {
                throw new ArgumentNullException("list");
            }
            _list = list;
            _formatter = formatter;
            _list.DataSource = _items; // a new mode starts on an empty list, not on the rows of the device shown before
            _list.SelectedItemChanged += ListSelectedItemChanged;
            _list.ItemDoubleClicked += ListItemDoubleClicked;
        }

        public event EventHandler<SelectedGroupChangedEventArgs> DisplayedGroupChanged;
        public event EventHandler<SelectedGroupChangedEventArgs> DisplayedGroupChanging;
        public event EventHandler<SelectedItemChangedEventArgs> SelectedItemChanged;

        public IDataPointItem SelectedItem
        {
            get { return _list.SelectedItem as IDataPointItem; }
        }

        public ICollection<IFilter<IDataPointItem>> Filters
        {
            get { return _filters; }
        }

        public IDataPointGroup DisplayedGroup { get; private set; }

        public Action EnterDataPointAction { private get; set; }

        public IEnumerable<IDataPointItem> GetDataPoints()
        {
            return _items.Where(i => i.IsDataPoint).ToList();
        }

        public void Refresh()
        {
            if (DisplayedGroup != null)
            {
                DisplayGroup(DisplayedGroup);
            }
        }

        public void DisplayGroup(IDataPointGroup group)
        {
            Raise(DisplayedGroupChanging, group);
            DisplayedGroup = group;
            var items = new BindingList<ParameterItem>();
            if (group != null)
            {
                if (group.ParentGroup != null)
                {
                    items.Add(new ParameterItem(group.ParentGroup, ParameterItemType.UpFolder));
                }
                foreach (var child in group.ChildGroups)
                {
                    var folder = new ParameterItem(child, child.IsEmpty ? ParameterItemType.EmptyFolder : ParameterItemType.Folder);
                    if (_filters.All(f => f.IsItemValid(folder)))
                    {
                        items.Add(folder);
                    }
                }
                foreach (var descriptor in group.DataPointDescriptors)
                {
                    var item = new ParameterItem(descriptor, _formatter);
                    if (_filters.All(f => f.IsItemValid(item)))
                    {
                        items.Add(item);
                    }
                }
            }
            _items = items;
            _list.DataSource = _items;
            Raise(DisplayedGroupChanged, group);
        }

        public void ClearList()
        {
            _items = new BindingList<ParameterItem>();
            _list.DataSource = _items;
        }

        public void Unbind()
        {
            _list.SelectedItemChanged -= ListSelectedItemChanged;
            _list.ItemDoubleClicked -= ListItemDoubleClicked;
        }

        private void Raise(EventHandler<SelectedGroupChangedEventArgs> handler, IDataPointGroup group)
        {
            if (handler != null)
            {
                handler(this, new SelectedGroupChangedEventArgs { SelectedGroup = group });
            }
        }

        private void ListSelectedItemChanged(object sender, ItemEventArgs e)
        {
            var handler = SelectedItemChanged;
            if (handler != null)
            {
                handler(this, new SelectedItemChangedEventArgs { SelectedItem = e.Item as IDataPointItem });
            }
        }

        private void ListItemDoubleClicked(object sender, ItemEventArgs e)
        {
            var item = e.Item as ParameterItem;
            if (item == null)
            {
                return;
            }
            if (item.IsDataPoint)
            {
                if (EnterDataPointAction != null)
                {
                    EnterDataPointAction();
                }
                return;
            }
            DisplayGroup(item.Group);
        }
    }
}
