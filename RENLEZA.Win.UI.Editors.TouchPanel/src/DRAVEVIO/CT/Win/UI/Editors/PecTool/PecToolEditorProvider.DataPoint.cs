using Evolve.Security.Users;
using RENLEZA.Core.Environment;
using RENLEZA.Core.Platform;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.UI.Editors.TouchPanel.EditorDialogs.WPF.UI;
using RENLEZA.Win.UI.Editors.TouchPanel.EditorDialogs.WPF.ViewModels;
using RENLEZA.Win.UI.Plugins.Editors;

namespace DRAVEVIO.CT.Win.UI.Editors.PecTool
{
    /// <summary>
    /// The tabbed WPF editor of a data point's value (numeric, bit field), for the current user.
    /// </summary>
    public partial class PecToolEditorProvider : IDataPointEditorProvider
    {
        public IEditorDialog<IEditor> GetEditorDialog(IDataPointDescriptor descriptor)
        {
            var dialog = new PecToolMainEditorControl();
            var viewModel = new PecToolMainEditorControlViewModel(descriptor, result => dialog.DialogResult = result, CTEnvironmentPlugin.Instance.UserManager);
            dialog.Editor = viewModel;
            viewModel.Init();
            return dialog;
        }
    }
}
