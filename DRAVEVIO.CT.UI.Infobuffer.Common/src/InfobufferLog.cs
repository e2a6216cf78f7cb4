using System;
using System.Linq;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.Services.Infobuffer;
using RENLEZA.Framework.Plugins.ComponentModel;
using RENLEZA.Win.UI;

namespace DRAVEVIO.CT.UI.Infobuffer.Common
{
    /// <summary>
    /// This <c>UserControl</c> shows an info buffer log.
    /// Use <c>ListEntries</c> method when new entries have arrived.
    /// </summary>
    public partial class InfobufferLog : CTUserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InfobufferLog"/> class.
        /// </summary>
        public InfobufferLog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lists the entries.
        /// </summary>
        /// <param name="entries">The entries.</param>
        public void ListEntries(DeviceInfobufferEntryCollection entries)
        {
            int position = formatedInfoBufferEntryBindingSource.Position;
            boundEvents = new SortableBindingList<FormatedInfoBufferEntry>();

            boundEvents.AddRange(entries
                                    .Cast<InfobufferEntry>()
                                    .Select(i => new FormatedInfoBufferEntry(i)));

            formatedInfoBufferEntryBindingSource.DataSource = boundEvents;
            formatedInfoBufferEntryBindingSource.Position = position;
        }

        /// <summary>
        /// Gets the selected item.
        /// </summary>
        public FormatedInfoBufferEntry SelectedItem
        {
            get
            {
                return (FormatedInfoBufferEntry)formatedInfoBufferEntryBindingSource.Current;
            }
        }

        /// <summary>
        /// Goes to the next item in the binding list.
        /// </summary>
        public void MoveSelectionDown()
        {
            formatedInfoBufferEntryBindingSource.MoveNext();
        }

        /// <summary>
        /// Goes to the previous item in the binding list.
        /// </summary>
        public void MoveSelectionUp()
        {
            formatedInfoBufferEntryBindingSource.MovePrevious();
        }

        /// <summary>
        /// Occurs when an item is selected.
        /// </summary>
        public event EventHandler<InfoBufferItemSelectedEventArgs> ItemSelected;

        /// <summary>
        /// Clears the list.
        /// </summary>
        public void Clear()
        {
            formatedInfoBufferEntryBindingSource.DataSource = null;
        }

        private void DataGridViewSelectionChanged(object sender, EventArgs e)
        {
            if (ItemSelected == null)
            {
                return;
            }

            var command = SelectedItem;
            if (command == null)
            {
                return;
            }
            ItemSelected(this, new InfoBufferItemSelectedEventArgs(command.Item));
        }

        private SortableBindingList<FormatedInfoBufferEntry> boundEvents;
    }

    public class InfoBufferItemSelectedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InfoBufferItemSelectedEventArgs"/> class.
        /// </summary>
        /// <param name="item">The item.</param>
        public InfoBufferItemSelectedEventArgs(IInfobufferEntry item)
        {
            Item = item;
        }
        /// <summary>
        /// Gets or sets the item.
        /// </summary>
        /// <value>The item.</value>
        public IInfobufferEntry Item { get; private set; }
    }
}
