using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using RENLEZA.Core.Platform.Devices;

namespace RENLEZA.Win.UI.Common.Controls
{
    /// <summary>
    /// A grid of the device types the program supports; a double click on a row raises
    /// <see cref="ItemDoubleClicked"/>.
    /// </summary>
    public class DeviceInfoList : UserControl
    {
        private readonly UltraGrid _grid = new UltraGrid { Dock = DockStyle.Fill };
        private readonly BoundGridHandler<ISupportedDeviceInfo> _itemHandler;

        public event EventHandler ItemDoubleClicked;

        public DeviceInfoList()
        {
            Controls.Add(_grid);
            _itemHandler = new BoundGridHandler<ISupportedDeviceInfo>(_grid);
            _itemHandler.ItemDoubleClicked += (item, index) =>
            {
                var handler = ItemDoubleClicked;
                if (handler != null) handler(this, EventArgs.Empty);
            };
        }

        public BoundGridHandler<ISupportedDeviceInfo> ItemHandler
        {
            get { return _itemHandler; }
        }

        public IList<ISupportedDeviceInfo> Items
        {
            get { return _itemHandler.Items; }
            set { _itemHandler.BindItems(value, true); }
        }
    }
}
