using System.Windows.Forms;
using PECConfigurator.BL.Core.Target;
using PECConfigurator.BL.TargetConfigurationElements;
using RENLEZA.Win.UI.Modules.Configurator.Controls;
using RENLEZA.Win.UI.Modules.Configurator.Profiles;

namespace RENLEZA.Win.UI.Modules.Configurator.TabPageUserControl
{
    /// <summary>
    /// The tab page of one component: its commands in a grid.
    /// </summary>
    internal class ComponentConfigUserControl : BaseTabPageUserControl
    {
        private readonly Component _component;
        private readonly CommandsGridViewPresenter _commandsGridPresenter;

        public ComponentConfigUserControl(IPecToolProfile profile, Component component)
        {
            _component = component;
            var grid = new DataGridView();
            Controls.Add(grid);
            Dock = DockStyle.Fill;
            _commandsGridPresenter = new CommandsGridViewPresenter(grid, profile, false);
        }

        public override bool Update(IPecTarget pecTarget)
        {
            return _commandsGridPresenter.Update(new SetupDataTableArg(pecTarget, _component.Name.Value));
        }
    }
}
