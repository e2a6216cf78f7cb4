/*
 * Wraps the designer-built device grid in a BoundGridHandler, so callers read and replace the
 * bound devices through Items, which only forwards to the handler, and reach the grid itself
 * through DeviceGrid.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

using RENLEZA.Core.Common;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Win.UI.Common;

using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;

namespace RENLEZA.Win.UI.DeviceConfiguration.TouchPanel
{
    public partial class ConfiguredDeviceList : UserControl , IBoundListControl<IDeviceManager>
    {
        private readonly BoundGridHandler<IDeviceManager> itemHandler;

        public BoundGridHandler<IDeviceManager> ItemHandler
        {
            get
            {
                return this.itemHandler;
            }
        }

        /// <summary>
        /// Hidden from the designer and left out of its generated code, so the list is only bound
        /// in code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IList<IDeviceManager> Items
        {
            get
            {
                return itemHandler.Items;
            }
            set
            {
                itemHandler.BindItems(value, true); 
            }
        }

        [Browsable(false)]
        public UltraGrid DeviceGrid
        {
            get
            {
                return this.deviceGrid;
            }
        }

        public ConfiguredDeviceList()
        {            
            InitializeComponent();

            // Must come after InitializeComponent, which is where deviceGrid is created; before
            // that call the field is still null.
            itemHandler = new BoundGridHandler<IDeviceManager>(deviceGrid);
        }
    }
}
