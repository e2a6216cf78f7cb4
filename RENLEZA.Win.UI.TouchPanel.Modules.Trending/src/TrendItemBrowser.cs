/*
 * Acts as the view of the trend item dialog. User actions on the context menu, grid, tabs and
 * buttons are forwarded to the ItemBrowserPresenter, which drives the form back through the
 * interface members such as BindItems, AddTab, the enable setters and the two sub-dialog methods.
 * A BoundGridHandler wraps the item grid for binding, selection and moving the selection. The
 * presenter is attached only in InitControl, so it first sees the form after the base
 * initialization has run.
 */
using RENLEZA.Core.Platform;
using RENLEZA.Core.Util.Monitoring;
using RENLEZA.Win.UI;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Common.Controls;
using RENLEZA.Win.UI.Common.Resx;
using RENLEZA.Win.UI.DataPointBrowser;
using RENLEZA.Win.UI.Modules.Trending;
using RENLEZA.Win.UI.TouchPanel.Modules.Trending;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Trending
{
    public partial class TrendItemBrowser : TrendingDialogBase, ITrendingItemBrowserView
    {
        /// <summary>
        /// Read from the grid handler's current selection; the grid holds whatever list BindItems
        /// last bound.
        /// </summary>
        public int ActiveItemIndex
        {
            get { return _gridHandler.ActiveItemIndex; }
        }

        public MonitoredItem ActiveItem
        {
            get { return _gridHandler.ActiveItem; }
        }

        /// <summary>
        /// One flag enables or disables both move entries together; these write-only setters are
        /// how the presenter controls the context menu.
        /// </summary>
        public bool IsSwappingEnabled
        {
            set
            {
                moveItemDownToolStripMenuItem.Enabled = value;
                moveItemUpToolStripMenuItem.Enabled = value;
            }
        }

        public bool IsAddButtonEnabled
        {
            set { addItemToolStripMenuItem.Enabled = value; }
        }

        public bool IsRemoveButtonEnabled
        {
            set { removeItemToolStripMenuItem.Enabled = value; }
        }

        public bool IsInfoButtonEnabled
        {
            set { itemInfoToolStripMenuItem.Enabled = value; }
        }

        public bool  IsAdvancedSettingsButtonVisible
        {
            set { BntAdvancedSettings.Visible = value; }
        }

        /// <summary>
        /// The setter needs a valid tab index; when selecting that tab changes the selection,
        /// SelectedTabChanged fires and the presenter lists items again.
        /// </summary>
        public int ActiveTabIndex
        {
            get { return tabStrip.ActiveTab.Index; }
            set { tabStrip.Tabs[value].Selected = true; }
        }

        public string Title
        {
            set { Text = value; }
        }

        private readonly ItemBrowserPresenter _presenter;
        private readonly BoundGridHandler<MonitoredItem> _gridHandler;

        /// <summary>
        /// Used by the public constructor, which chains here so the controls exist before the grid
        /// handler wraps itemGrid.
        /// </summary>
        private TrendItemBrowser()
        {
            InitializeComponent();
        }  
        
        public TrendItemBrowser(ItemBrowserPresenter presenter)
            : this()
        {
            // A null presenter is rejected at once, since InitControl and every event handler call
            // it.
            if (presenter == null)
            {
                throw new ArgumentNullException("presenter");
            }

            _gridHandler = new BoundGridHandler<MonitoredItem>(itemGrid);
            _presenter = presenter;
        }

        protected override void InitControl()
        {
            base.InitControl();

            // Runs after the base initialization, so whatever the presenter does with the view
            // finds the controls already built.
            _presenter.Init(this);
        }

        public void BindItems(IList<MonitoredItem> items)
        {
            _gridHandler.BindItems(items);
        }

        public void SelectIndex(int indexToSelect)
        {
            _gridHandler.SelectIndex(indexToSelect);
        }

        public void MoveSelectionDown()
        {
            _gridHandler.MoveSelectionDown();
        }

        public void MoveSelectionUp()
        {
            _gridHandler.MoveSelectionUp();
        }

        private void ItemGridInitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
        {
            MonitoredItem item = (MonitoredItem)e.Row.ListObject;

            // Rows show a running number across pages: tab 2 with PageSize 10 and list index 3
            // gives 2*10 + 3 + 1 = 24. It is set before the null check, so even a row without an
            // item gets a number.
            e.Row.Cells["ItemIndex"].Value = (ActiveTabIndex * _presenter.PageSize) + e.Row.ListIndex + 1;

            if (item == null)
            {
                return;
            }

            // The name and type icon come from the presenter's descriptor for the item's data
            // point, not from the item itself.
            IDataPointDescriptor descriptor = _presenter.GetDescriptor(item.DataPointId);

            e.Row.Cells["ItemName"].Value = descriptor.Name;
            e.Row.Cells["ItemName"].Appearance.Image = DataTypeImageProvider.GetImage(descriptor.DataType);
        }

        public void ShowDataPointInformationDialog(IDataPointDescriptor descriptor)
        {
            // Shown modally with this form as owner; the dialog is disposed as soon as it closes.
            using (DataPointInformationDialog dialog = new DataPointInformationDialog(descriptor))
            {
                dialog.ShowDialog(this);
            }
        }

        public DataPointDescriptorCollection SelectDataPointDescriptors(string deviceId, IDataPointGroup rootGroup, IDataPointGroup userGroup, int listSize)
        {
            DataPointDescriptorCollection results;

            using (BrowserDialog browser = new BrowserDialog(deviceId, rootGroup, userGroup))
            {
                // listSize caps how many points the user may pick in the browser.
                browser.MaxSelectedItems = listSize;

                // Any result other than OK yields an empty collection rather than null, so callers
                // can iterate it without a check.
                if (browser.ShowDialog() != DialogResult.OK)
                {
                    results = new DataPointDescriptorCollection();
                }
                else
                {
                    // The selection is read while the browser is still alive, before the using
                    // block disposes it.
                    results = browser.SelectedItems.DataPointDescriptors;
                }
            }

            return results;
        }

        private void ItemInfoToolStripMenuItemClick(object sender, EventArgs e)
        {
            _presenter.ShowItemInfo();
        }

        private void TabStripSelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {
            // With no selected tab there is no page to list.
            if (e.Tab == null)
            {
                return;
            }

            _presenter.ListItems();
        }

        private void ContextMenuStrip1Opening(object sender, CancelEventArgs e)
        {
            // The presenter recomputes the entry states each time the menu opens, before it is
            // shown.
            _presenter.UpdateButtons();
        }

        private void RemoveItemToolStripMenuItemClick(object sender, EventArgs e)
        {
            _presenter.RemoveItemToolStripMenuItemClick();
        }

        private void AddItemToolStripMenuItemClick(object sender, EventArgs e)
        {
            _presenter.AddItemToolStripMenuItemClick();
        }

        private void MoveItemUpToolStripMenuItemClick(object sender, EventArgs e)
        {
            _presenter.SwapUp();
        }

        private void MoveItemDownToolStripMenuItemClick(object sender, EventArgs e)
        {
            _presenter.SwapDown();
        }

        private void ItemGridDoubleClickRow(object sender, Infragistics.Win.UltraWinGrid.DoubleClickRowEventArgs e)
        {
            // A double-clicked row runs the same path as the Add menu entry.
            AddItemToolStripMenuItemClick(sender, e);
        }

        private void BtnAdvancedSettingsClick(object sender, EventArgs e)
        {
            _presenter.ShowAdvancedSettings();
        }

        public void AddTab(string id, string caption)
        {
            // Each tab is added under its id with the given caption; TabsCount reports how many
            // exist.
            tabStrip.Tabs.Add(id, caption);
        }

        public int TabsCount
        {
            get { return tabStrip.Tabs.Count; }
        }

        /// <summary>
        /// Wired to the OK button, which also carries DialogResult.OK, so the save runs in the
        /// click and the form then closes with OK.
        /// </summary>
        private void BtnSaveConfigurationClick(object sender, EventArgs e)
        {
            _presenter.SaveConfiguration();
        }
    }
}
