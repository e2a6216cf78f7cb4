namespace RENLEZA.Win.UI.Modules.Configurator.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Net;
    using System.Windows.Forms;

    using RENLEZA.Win.UI.Modules.Configurator.GridView;
    using RENLEZA.Win.UI.Modules.Configurator.Properties;

    using PECConfigurator.BL.Core.Target;
    using PECConfigurator.BL.TargetConfigurationElements;

    using LansaLin.DA.IpConfiguration;

    /// <summary>
    /// The IpConfigGridViewPresenter class.
    /// </summary>
    public class IpConfigGridViewPresenter : GridPresenterBase
    {
        /// <summary>
        /// Read-only style definition
        /// </summary>
        private readonly DataGridViewCellStyle _cellStyleReadOnly = new DataGridViewCellStyle { BackColor = SystemColors.ActiveBorder };

        /// <summary>
        /// Netmask column
        /// </summary>
        private const string NetMaskColumn = "netmaskColumn";

        /// <summary>
        /// Data grid view
        /// </summary>
        private readonly DataGridView _gridView;
        
        /// <summary>
        /// Initializes a new instance of the IpConfigGridViewPresenter class.
        /// </summary>
        /// <param name="gridView">the gird view.</param>
        public IpConfigGridViewPresenter(DataGridView gridView)
            : base(new GridWrapper(gridView))
        {
            if (gridView == null)
            {
                throw new ArgumentNullException("gridView");
            }

            _gridView = gridView;

            _gridView.DataBindingComplete += GridViewDataBindingComplete;
            _gridView.CellValidating += GridViewCellValidating;
        }

        /// <summary>
        /// Updates the list.
        /// </summary>
        /// <param name="pecTarget">The target.</param>
        public void Update(IPecTarget pecTarget)
        {
            BeginUpdate(pecTarget);

            if (CurrentPecTarget == null || !CurrentPecTarget.IsOpen || CurrentPecTarget.Configuration == null || CurrentPecTarget.Configuration.IpConfiguration == null)
            {
                return;
            }

            IpConfig config = CurrentPecTarget.Configuration.IpConfiguration.IpConfig;
            if (config == null)
            {
                return;
            }
            
            List<IPortConfiguration> portConfigurations = new List<IPortConfiguration>();

            if (config.IpPortConfig != null)
            {
                portConfigurations.AddRange(
                    config.IpPortConfig.Select(
                        portConfig => new PortConfiguration(Resources.Port, portConfig)));
            }

            portConfigurations.Add(new PortConfiguration(Resources.DefaultGateway, config.IpGatewayConfig));
            GridView.DataSource = portConfigurations;
        }

        /// <summary>
        /// The when cell has to be validated.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The DataGridViewCellValidatingEventArgs e.</param>
        private void GridViewCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            DataGridViewCell cell = _gridView[e.ColumnIndex, e.RowIndex];
            bool isReadOnly = IsReadOnly((IPortConfiguration)cell.OwningRow.DataBoundItem, cell.OwningColumn.Name);

            if (isReadOnly)
            {
                return;
            }

            IPortConfiguration portConfiguration = (IPortConfiguration)cell.OwningRow.DataBoundItem;
            bool isValid = IsValid(cell.OwningColumn.Name, e.FormattedValue, portConfiguration);

            e.Cancel = !isValid;
        }
        
        /// <summary>
        /// Update color of readonly-cells after loading, when data sources assigned.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event.</param>
        private void GridViewDataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            foreach (DataGridViewRow row in _gridView.Rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    bool isReadOnly = IsReadOnly((IPortConfiguration)cell.OwningRow.DataBoundItem, cell.OwningColumn.Name);
                    if (!isReadOnly)
                    {
                        continue;
                    }

                    cell.Style = _cellStyleReadOnly;
                    cell.ReadOnly = true;
                }
            }
        }

        /// <summary>
        /// Determines the read-only property of the cell.
        /// </summary>
        /// <param name="portConfiguration">The port configuration.</param>
        /// <param name="name">The name of the cell.</param>
        /// <returns>True if the cell is read-only.</returns>
        private static bool IsReadOnly(IPortConfiguration portConfiguration, string name)
        {
            return portConfiguration.IsGateway && name == NetMaskColumn;
        }

        /// <summary>
        /// Check whether the value of the cell is valid.
        /// </summary>
        /// <param name="columnName">Name of the column.</param>
        /// <param name="value">The value.</param>
        /// <param name="portConfiguration">The port configuration.</param>
        /// <returns>True if it is valid.</returns>
        private static bool IsValid(string columnName, object value, IPortConfiguration portConfiguration)
        {
            IPAddress ipAddress;

            // the port netmask and the ip column need a valid and supported ip format
            bool requiresIpFormat = (columnName == NetMaskColumn && !portConfiguration.IsGateway) || columnName == "ipColumn";

            return !requiresIpFormat || IPAddress.TryParse(value.ToString(), out ipAddress);
        }
    }
}
