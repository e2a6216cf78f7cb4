/*
 * Lists snapshot providers in a one-column list that shows their file names, and picks out the
 * default one. When OK is pressed or an entry is double-clicked, it raises SnapshotSelected with
 * the active item. The default is selected when it is set and again each time its row's cell is
 * filled.
 */
namespace DRAVEVIO.CT.PecTool.WinForms.Parameters
{

    using System;
    using System.Collections.Generic;
    using System.IO;

    using DRAVEVIO.CT.Common.WinForms.Parameters.Events;

    using global::RENLEZA.Framework.Plugins.Snapshots;
    using global::RENLEZA.Win.UI.Common;

    using Infragistics.Win.UltraWinGrid;

    public partial class SnapshotList : System.Windows.Forms.Form
    {

        #region Fields

        /// <summary>
        /// Held so HandleUnboundCell can select the default row again as the cells are filled.
        /// </summary>
        private SnapshotDataProvider _defaultSnapshot;

        #endregion

        #region Constructors and Destructors

        public SnapshotList()
        {
            this.InitializeComponent();

            this.deviceList.InitializeLayout += (sender, e) =>
                {
                    // The text for this column's cells comes from HandleUnboundCell.
                    this.deviceList.AddUnboundColumn(
                        "Device Name", "", this.HandleUnboundCell);
                };
        }

        #endregion

        #region Public Properties

        public ICollection<SnapshotDataProvider> Snapshots
        {
            set
            {
                this.deviceList.Items = new List<SnapshotDataProvider>(value);
            }
        }

        public SnapshotDataProvider DefaultSnapshot
        {
            set
            {
                this._defaultSnapshot = value;
                // Nothing is selected here unless Snapshots already holds this provider.
                if (this.deviceList.Items.Contains(this._defaultSnapshot))
                {
                    this.deviceList.ItemHandler.Select(this._defaultSnapshot);
                }
            }
        }

        #endregion

        #region Public Events

        public event EventHandler<SnapshotSelectedEventArgs> SnapshotSelected;

        #endregion

        #region Methods

        private object HandleUnboundCell(
            string columnKey,
            object boundItem,
            int listIndex,
            UltraGridCell cell)
        {
            var provider = (SnapshotDataProvider)boundItem;

            // Providers are compared by reference, so only the exact default instance is selected.
            if (provider == this._defaultSnapshot)
            {
                this.deviceList.ItemHandler.Select(provider);
            }

            // Only the file name is shown, so C:\snaps\a.snp appears as a.snp.
            return Path.GetFileName(provider.Reader.FileName);
        }

        private void BtnOkClick(object sender, EventArgs e)
        {
            // With no subscriber, no items or no active row, no event is raised, but the OK
            // button's DialogResult still closes the dialog.
            if (this.SnapshotSelected == null || this.deviceList.Items.Count == 0
                || this.deviceList.ActiveItem == null)
            {
                return;
            }

            var provider = (SnapshotDataProvider)this.deviceList.ActiveItem;

            this.OnSnapshotSelected(provider);
        }

        private void OnSnapshotSelected(SnapshotDataProvider provider)
        {
            if (this.SnapshotSelected != null)
            {
                this.SnapshotSelected(this, new SnapshotSelectedEventArgs(provider) { });
            }
        }

        private void DeviceListItemDoubleClicked(object sender, EventArgs e)
        {
            this.BtnOkClick(sender, e);
            // The form closes even when no event was raised.
            this.Close();
        }

        #endregion

    }

}
