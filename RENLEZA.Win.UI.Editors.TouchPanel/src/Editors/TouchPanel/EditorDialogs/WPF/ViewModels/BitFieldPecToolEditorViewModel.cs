/*
 * A bit-field editor view model that sets its header image and hands its base the user manager
 * plus an opener that creates BitRowDescriptionPecToolDialog windows.
 */
using System;
using RENLEZA.Win.UI.Plugins.Editors.WPF;
using RENLEZA.Win.UI.Plugins.Interfaces;
using Evolve.Security.Users;

namespace RENLEZA.Win.UI.Editors.TouchPanel.EditorDialogs.WPF.ViewModels
{
    public class BitFieldPecToolEditorViewModel : BitFieldEditorViewModelBase
    {
        public override string HeaderFile
        {
            get { return "../../../../Images/Enum.png"; }
        }

        /// <summary>
        /// A new opener is built for each view model, so no opener is shared between editors.
        /// </summary>
        public BitFieldPecToolEditorViewModel(IDataPointDescritorViewModel dataPointDescriptor, IUserManager userManager)
            :
            base(dataPointDescriptor, userManager, new PecToolBitFieldDetailsDialogOpener())
        {
        }
    }
}
