/*
 * Shows the controller's identity data in a read-only grid; the constructor wraps the designer's
 * grid in a ControllerInfoDataGridView, and Update hands it the target device and returns its
 * result.
 */
using System.Windows.Forms;
using PECConfigurator.BL.Core.Target;

namespace RENLEZA.Win.UI.Modules.Configurator
    {
    internal partial class ControllerInfoUserControl : BaseTabPageUserControl
        {
        private readonly ControllerInfoDataGridView _controllerInfoGridView;

        public ControllerInfoUserControl()
            {
            InitializeComponent();
            _controllerInfoGridView = new ControllerInfoDataGridView(dataGridViewControllerInfo);
            }

        public override bool Update(IPecTarget pecTarget)
            {
            return _controllerInfoGridView.Update(pecTarget);
            }
        }
    }
