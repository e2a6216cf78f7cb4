using System;
using System.Windows.Forms;
using PECConfigurator.BL.Core.Target;

namespace RENLEZA.Win.UI.Modules.Configurator
{
    /// <summary>
    /// Base of the configurator tab page controls: pages without editable grids are always valid.
    /// </summary>
    internal class BaseTabPageUserControl : UserControl, ITabPageUserControl
    {
        public event EventHandler OnRefreshRequested;

        public new virtual bool Update(IPecTarget pecTarget)
        {
            return true;
        }

        public virtual bool ValidateGridViews(IPecTarget pecTarget, ref string errorMessage)
        {
            return true;
        }

        protected void RefreshView()
        {
            var handler = OnRefreshRequested;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
