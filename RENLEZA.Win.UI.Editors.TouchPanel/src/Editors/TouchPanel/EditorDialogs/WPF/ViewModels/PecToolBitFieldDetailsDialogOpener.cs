/*
 * Supplies the base dialog opener with its window: CreateDialog builds a new
 * BitRowDescriptionPecToolDialog on every call.
 */
using System.Windows;
using RENLEZA.Win.UI.Editors.TouchPanel.EditorDialogs.WPF.UI;
using RENLEZA.Win.UI.Plugins.Editors.WPF;

namespace RENLEZA.Win.UI.Editors.TouchPanel.EditorDialogs.WPF.ViewModels
{
    internal class PecToolBitFieldDetailsDialogOpener : BitFieldDetailsDialogOpenerBase
    {
        protected override Window CreateDialog()
        {
            return new BitRowDescriptionPecToolDialog();
        }
    }
}
