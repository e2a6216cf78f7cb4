/*
 * A modal picker with a group tree on the left and the chosen group's data points on the right.
 * Selecting a tree node lists that group through ListGroupContents, which re-applies the
 * checkmarks for everything already in _selectedItems. Each check change updates _selectedItems
 * and then runs ValidateSelections, which drops the oldest item when the maximum is passed and
 * enables OK only once the minimum is met. The private constructor must run first, because
 * InitGroup and ListGroupContents read _deviceId. A static per-device map reopens the group last
 * listed for that device.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DRAVEVIO.CT.PecTool.WinForms.Parameters.MyTree;
using RENLEZA.Core.Platform;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Framework.Plugins.Filters;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Common.Controls;
using RENLEZA.Win.UI.Common.Interfaces;
using RENLEZA.Win.UI.TouchPanel;
using Infragistics.Win.Misc;

namespace RENLEZA.Win.UI.DataPointBrowser
{
    public class BrowserDialog : CTForm, IBrowserDialog
    {
        /// <summary>
        /// Static, so every dialog instance in the process shares it. ListGroupContents writes it
        /// and InitGroup reads it, keyed by device id with the group id as the value.
        /// </summary>
        private static readonly Dictionary<string, int> LastSelectedGroup = new Dictionary<string, int>();
        /// <summary>
        /// Holds the checked items from every group in the order they were checked. Index 0 is the
        /// oldest, which ValidateSelections removes first.
        /// </summary>
        private readonly DataPointGroup _selectedItems;
        private readonly string _deviceId;
        /// <summary>
        /// The defaults of 1 and 1 mean exactly one item must be chosen. Because each setter checks
        /// against the other limit, raising both (for example to min 3, max 5) requires setting
        /// MaxSelectedItems first; setting min to 3 while max is still 1 throws.
        /// </summary>
        private int _maxSelectedItems = 1;
        private int _minSelectedItems = 1;

        #region Properties

        public DataPointGroup SelectedItems { get { return _selectedItems; } }

        public int MaxSelectedItems
        {
            get { return _maxSelectedItems; }
            set
            {
                // Zero is rejected, so at least one item can always be selected.
                if (value <= 0 || value < _minSelectedItems)
                {
                    throw new ArgumentOutOfRangeException("value");
                }

                _maxSelectedItems = value;
            }
        }

        public int MinSelectedItems
        {
            get { return _minSelectedItems; }
            set
            {
                if (value < 0 || value > _maxSelectedItems)
                {
                    throw new ArgumentOutOfRangeException("value");
                }

                _minSelectedItems = value;
                // Only the minimum setter re-runs validation, so the OK button reflects the new
                // minimum at once. Lowering the maximum leaves any current surplus in place until
                // the next check change.
                ValidateSelections();
            }
        }

        public ICTFilter<IDataPointDescriptor> Filter
        {
            // Setter only; the filter goes straight to the item list.
            set { groupItems.Items.Filter = value; }
        }

        #endregion

        private BrowserDialog(string deviceId)
        {
            InitializeComponent();

            // A null or empty id falls back to the active device, so the per-device lookups always
            // use a concrete id.
            if (string.IsNullOrEmpty(deviceId))
            {
                deviceId = AppEnvironment.ActiveDevice.DeviceId;
            }

            _deviceId = deviceId;
            // This group is created here to collect checked items across all groups; it stays
            // empty until the user checks something.
            _selectedItems = new DataPointGroup(-10,
                                                global::RENLEZA.Win.UI.TouchPanel.DataPointBrowser.Properties.Resources.SelectionGroup);
        }

        public BrowserDialog(string deviceId, IDataPointGroup rootGroup, IDataPointGroup userGroup) :
            this(deviceId)
        {
            groupTree.SetUserGroup(userGroup);

            if (rootGroup != null)
            {
                InitGroup(rootGroup);
            }
        }

        public BrowserDialog(string deviceId, IDataPointGroup rootGroup) :
            this(deviceId)
        {
            // The user group comes from the named device's data provider, so deviceId must resolve
            // to a registered device manager.
            var userGroupHandler = AppEnvironment.Resolve<IUserGroupHandler>();
            var devManager = AppEnvironment.DeviceRegistry.GetDeviceManager(_deviceId);
            groupTree.SetUserGroup(userGroupHandler.TryGetUserGroup(devManager.DataProvider));

            if (rootGroup != null)
            {
                InitGroup(rootGroup);
            }
        }

        private void InitGroup(IDataPointGroup group)
        {
            int lastIndex;
            // Looked up before SetRoot so that the remembered node can be selected after the tree
            // is built.
            var hasGroup = LastSelectedGroup.TryGetValue(_deviceId, out lastIndex);
            groupTree.SetRoot(group, false);

            // If the stored group id cannot be selected, the exception is ignored and the dialog
            // opens without restoring the last group.
            try
            {
                if (hasGroup)
                {
                    groupTree.SelectNode(lastIndex);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Set which group to display.
        /// </summary>
        /// <remarks>The group will be passed to TreeView.SelectNode()</remarks>
        [Obsolete("Use SetGroup() instead to actually select the whole group, not only the contents of the first leaf node.")]
        public void SelectGroup(int groupId)
        {
            groupTree.SelectNode(groupId);
        }

        public void SetGroup(IDataPointGroup group)
        {
            groupTree.InsertGroup(group, false);
            groupTree.SelectNode(group.GroupId);
        }

        public void SetGroups(IEnumerable<IDataPointGroup> groups)
        {
            IDataPointGroup firstGroup = null;

            // Every group is inserted, but only the first one is selected; an empty sequence
            // inserts nothing and changes no selection.
            foreach (var group in groups)
            {
                if (firstGroup == null)
                {
                    firstGroup = group;
                }

                groupTree.InsertGroup(group, false);
            }

            if (firstGroup != null)
            {
                groupTree.SelectNode(firstGroup.GroupId);
            }
        }

        private void GroupItemsGroupDoubleClicked(object sender, SelectedGroupChangedEventArgs e)
        {
            groupTree.SelectNode(e.SelectedGroup.GroupId);
        }

        private void GroupTree1SelectedGroupChanged(object sender, SelectedGroupChangedEventArgs e)
        {
            ListGroupContents(e.SelectedGroup);
        }

        private void GroupItemsDataPointCheckStateChanged(IDataPointDescriptor item, bool isChecked)
        {
            if (isChecked)
            {
                // The id check prevents the same data point from appearing twice when it is
                // checked again after re-listing.
                if (!_selectedItems.DataPointDescriptors.Contains(item.DataPointId))
                {
                    SelectedItems.DataPointDescriptors.Add(item);
                }
            }
            else
            {
                // Removal is by id, so unchecking works even if the list holds a different
                // descriptor instance for the same point.
                SelectedItems.DataPointDescriptors.Remove(item.DataPointId);
            }

            ValidateSelections();
        }

        private void GroupItemsDataPointDoubleClicked(IDataPointDescriptor descriptor, IDataPointValueItem valueItem)
        {
            // A double-click toggles the check state of the clicked row.
            groupItems.Items.InvertCheckedState(ItemListTarget.CurrentItem);
        }

        private void ShowItemInfoToolStripMenuItemClick(object sender, EventArgs e)
        {
            var descriptor = groupItems.Items.SelectedDataPoint;
            if (descriptor == null)
            {
                return;
            }

            using (var dialog = new DataPointInformationDialog(descriptor))
            {
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// Show the contents of the selected group in the Grid.
        /// </summary>
        /// <param name="group"> The selected group. </param>
        private void ListGroupContents(IDataPointGroup group)
        {
            // The current user is set before listing so the grid utility has it when it builds the
            // rows.
            ItemGridUtil.CurrentUser = AppEnvironment.UserManager;
            groupItems.Items.ListGroupContents(group, true);

            // Re-applies checkmarks for items selected in any group, so choices survive switching
            // between groups.
            foreach (var dpItem in _selectedItems.DataPointDescriptors)
            {
                groupItems.Items.SetCheckedState(dpItem, true, false);
            }

            Text = group.GroupName;
            if (!string.IsNullOrEmpty(_deviceId))
            {
                // Records the listed group per device, which is the value InitGroup later reads
                // back.
                LastSelectedGroup[_deviceId] = group.GroupId;
            }
        }

        private void ValidateSelections()
        {
            // Remove old selections...
            if (_selectedItems.DataPointDescriptors.Count > MaxSelectedItems)
            {
                // Selection works first-in, first-out. For example, with max 1 and item A checked,
                // checking B makes the count 2, which exceeds 1, so A at index 0 is dropped and
                // only B remains. Only one item is removed per call; since each check adds at most
                // one, the count returns to the maximum.
                _selectedItems.DataPointDescriptors.RemoveAt(0);
                var currentGroup = groupTree.CurrentGroup;

                if (currentGroup != null)
                {
                    var index = groupItems.Items.ActiveItemIndex;
                    // The current group is re-listed so the dropped item's checkbox clears, and
                    // the active row index is put back afterwards so the cursor does not jump.
                    ListGroupContents(currentGroup);
                    groupItems.Items.ActiveItemIndex = index;
                }
            }

            // Ok Button
            btnOk.Enabled = SelectedItems.DataPointDescriptors.Count >= _minSelectedItems;
        }


        private void GroupItemsDataPointClicked(IDataPointDescriptor descriptor, IDataPointValueItem valueItem)
        {
            // A single click toggles the clicked data point, which in turn raises the check-state
            // handler and the limit checks.
            groupItems.Items.InvertCheckedState(descriptor, false);
        }

        DialogResult IBrowserDialog.ShowDialog()
        {
            // Explicit interface implementation of the modal call. The result comes from the
            // DialogResult set on the OK and Cancel buttons.
            return base.ShowDialog();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private PecToolGroupTree groupTree;
        private ContextMenuStrip contextMenuStripItems;
        private ToolStripMenuItem showItemInfoToolStripMenuItem;
        private ItemList groupItems;
        private UltraButton btnOk;
        private UltraButton btnCancel;
        private SplitContainer splitContainer1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container, which owns the context menu.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrowserDialog));
            this.groupTree = new DRAVEVIO.CT.PecTool.WinForms.Parameters.MyTree.PecToolGroupTree();
            this.contextMenuStripItems = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.showItemInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupItems = new RENLEZA.Win.UI.Common.Controls.ItemList();
            this.btnOk = new Infragistics.Win.Misc.UltraButton();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.contextMenuStripItems.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupTree
            // 
            this.groupTree.AllowDragAndDrop = false;
            resources.ApplyResources(this.groupTree, "groupTree");
            this.groupTree.FullRowSelect = false;
            this.groupTree.Name = "groupTree";
            this.groupTree.SeparatorImageIndex = 4;
            this.groupTree.ShowTreeLines = true;
            this.groupTree.TreeNodeDrawMode = System.Windows.Forms.TreeViewDrawMode.Normal;
            this.groupTree.SelectedGroupChanged += new System.EventHandler<RENLEZA.Core.Platform.SelectedGroupChangedEventArgs>(this.GroupTree1SelectedGroupChanged);
            // 
            // contextMenuStripItems
            // 
            this.contextMenuStripItems.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showItemInfoToolStripMenuItem});
            this.contextMenuStripItems.Name = "contextMenuStripItems";
            resources.ApplyResources(this.contextMenuStripItems, "contextMenuStripItems");
            // 
            // showItemInfoToolStripMenuItem
            // 
            this.showItemInfoToolStripMenuItem.Name = "showItemInfoToolStripMenuItem";
            resources.ApplyResources(this.showItemInfoToolStripMenuItem, "showItemInfoToolStripMenuItem");
            this.showItemInfoToolStripMenuItem.Click += new System.EventHandler(this.ShowItemInfoToolStripMenuItemClick);
            // 
            // groupItems
            // 
            this.groupItems.ContextMenuStrip = this.contextMenuStripItems;
            resources.ApplyResources(this.groupItems, "groupItems");
            this.groupItems.FixedRowsLimit = 0;
            this.groupItems.Name = "groupItems";
            this.groupItems.ShowDataPointDetails = false;
            this.groupItems.ShowValueColumn = false;
            this.groupItems.DataPointClicked += new RENLEZA.Core.Platform.ValueItemHandler(this.GroupItemsDataPointClicked);
            this.groupItems.DataPointCheckStateChanged += new RENLEZA.Win.UI.Common.Controls.CheckedItemHandler<RENLEZA.Core.Platform.IDataPointDescriptor>(this.GroupItemsDataPointCheckStateChanged);
            this.groupItems.GroupDoubleClicked += new System.EventHandler<RENLEZA.Core.Platform.SelectedGroupChangedEventArgs>(this.GroupItemsGroupDoubleClicked);
            this.groupItems.DataPointDoubleClicked += new RENLEZA.Core.Platform.ValueItemHandler(this.GroupItemsDataPointDoubleClicked);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = "btnOk";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.groupTree);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.groupItems);
            // 
            // BrowserDialog
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "BrowserDialog";
            this.contextMenuStripItems.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
