using System;
using System.Linq;
using System.Windows.Forms;
using PECConfigurator.BL.Core.Target;
using RENLEZA.Win.UI.Modules.Configurator.GridView;
using RENLEZA.Win.UI.Modules.Configurator.Profiles;

namespace RENLEZA.Win.UI.Modules.Configurator.Controls
{
    /// <summary>
    /// Lists the target's components the profile allows, one row per component with its Enable (installed) flag.
    /// Switching a component on or off asks for the component tabs to be rebuilt.
    /// </summary>
    internal class ComponentsGridViewPresenter : GridPresenterBase
    {
        private readonly IPecToolProfile _profile;

        public event EventHandler OnRefreshRequested;

        public ComponentsGridViewPresenter(DataGridView gridView, IPecToolProfile profile)
            : base(new GridWrapper(gridView))
        {
            if (profile == null)
            {
                throw new ArgumentNullException("profile");
            }

            _profile = profile;
        }

        public bool Update(IPecTarget pecTarget)
        {
            BeginUpdate(pecTarget);
            if (pecTarget == null || pecTarget.Configuration == null)
            {
                return false;
            }

            GridView.DataSource = pecTarget.Configuration.Components
                .Where(c => !c.hidden && _profile.IsComponentAvailable(c))
                .Select(c => new ComponentConfiguration(c)).ToList();
            return true;
        }

        public void ValueChanged(ComponentConfiguration componentConfiguration)
        {
            var handler = OnRefreshRequested;
            if (componentConfiguration != null && handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
