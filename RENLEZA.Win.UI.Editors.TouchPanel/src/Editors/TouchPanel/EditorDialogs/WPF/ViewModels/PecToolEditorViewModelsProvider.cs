/*
 * Maps each kind of data point to the matching PecTool editor view model; the Create methods are
 * overrides that EditorViewModelsProviderBase calls for a given data point. The user manager given
 * at construction is kept and passed only to the bit-field editor, the one editor here that needs
 * it. Every other factory takes the data point alone, and each call builds a new view model.
 */
using System;
using RENLEZA.Win.UI.Editors.TouchPanel.EditorDialogs.WPF.UI;
using RENLEZA.Win.UI.Plugins.Editors.WPF;
using RENLEZA.Win.UI.Plugins.Interfaces;
using Evolve.Security.Users;

namespace RENLEZA.Win.UI.Editors.TouchPanel.EditorDialogs.WPF.ViewModels
{
    internal class PecToolEditorViewModelsProvider : EditorViewModelsProviderBase
    {
        private readonly IUserManager _userManager;

        public PecToolEditorViewModelsProvider(IUserManager userManager)
        {
            // Rejecting null here means CreateBitFieldEditor never hands a null user manager to
            // BitFieldPecToolEditorViewModel.
            if (userManager == null)
            {
                throw new ArgumentNullException("userManager");
            }

            _userManager = userManager;
        }

        protected override IEditorViewModel CreateNumericEditor(IDataPointDescritorViewModel dataPoint)
        {
            return new NumericPecToolEditorViewModel(dataPoint);
        }

        protected override IEditorViewModel CreateBitFieldEditor(IDataPointDescritorViewModel dataPoint)
        {
            return new BitFieldPecToolEditorViewModel(dataPoint, _userManager);
        }

        protected override IEditorViewModel CreateBoolEditor(IDataPointDescritorViewModel dataPoint)
        {
            return new BoolPecToolEditorViewModel(dataPoint);
        }

        protected override IEditorViewModel CreateDataTimeEditor(IDataPointDescritorViewModel dataPoint)
        {
            return new DateTimePecToolEditorViewModel(dataPoint);
        }

        protected override IEditorViewModel CreateTextEditor(IDataPointDescritorViewModel dataPoint)
        {
            return new TextPecToolEditorViewModel(dataPoint);
        }

        protected override IEditorViewModel CreateEnumEditor(IDataPointDescritorViewModel dataPoint)
        {
            return new EnumPecToolEditorViewModel(dataPoint);
        }
    }
}
