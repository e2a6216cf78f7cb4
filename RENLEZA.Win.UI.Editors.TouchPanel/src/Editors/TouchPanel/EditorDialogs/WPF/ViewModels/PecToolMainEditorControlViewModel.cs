/*
 * A top-level editor view model that wraps an IDataPointDescriptor in a
 * DataPointDescritorViewModel and fills its tabs with the editors that
 * PecToolEditorViewModelsProvider builds for that wrapper. Value reads and writes straight through
 * to the wrapped descriptor view model. The user manager flows from the constructor into the
 * provider.
 */
using System;
using RENLEZA.Core.Platform;
using RENLEZA.Win.UI.Plugins.Editors;
using RENLEZA.Win.UI.Plugins.Editors.WPF;
using RENLEZA.Win.UI.Plugins.Interfaces;
using Evolve.Security.Users;

namespace RENLEZA.Win.UI.Editors.TouchPanel.EditorDialogs.WPF.ViewModels
{
    class PecToolMainEditorControlViewModel : MainEditorControlViewModelBase, IEditor
    {
        private readonly IUserManager _userManager;

        public PecToolMainEditorControlViewModel(IDataPointDescriptor dataPointDescriptor, Action<bool> dialogResult, IUserManager userManager)
            : base(dialogResult)
        {
            // The user manager is stored before the null checks, but a null value still ends
            // construction with an exception.
            _userManager = userManager;
            if (dataPointDescriptor == null)
            {
                throw new ArgumentNullException("dataPointDescriptor");
            }
            if (userManager == null)
            {
                throw new ArgumentNullException("userManager");
            }
            DataPointDescritor = new DataPointDescritorViewModel(dataPointDescriptor);
        }

        public object Value
        {
            get { return DataPointDescritor.Value; }
            set
            {
                DataPointDescritor.Value = value;
            }
        }

        protected override IEditorControlsProvider CreateEditorControlsProvider()
        {
            return new PecToolEditorViewModelsProvider(_userManager);
        }

        protected override void InitInternal()
        {
            FillTabs(EditorControlsProvider.CreateEditors(DataPointDescritor));
        }

        /// <summary>
        /// Returns true and does no work of its own.
        /// </summary>
        protected override bool SaveChanges()
        {
            return true;
        }
    }
}
