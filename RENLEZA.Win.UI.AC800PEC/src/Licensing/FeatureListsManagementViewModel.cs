/*
 * A view model that lists the names of the stored feature lists and offers commands to delete a
 * list, import one from a file, and export one to a file. The names come from the service's
 * FeatureListDescriptors. They are copied once in the constructor and copied again after each
 * successful delete or add. Every command property builds a new CTCommand each time it is read.
 * The delete and add commands ask for confirmation through the dialogs service before they change
 * anything.
 */
namespace RENLEZA.Win.UI.AC800PEC.Licensing
{
    using DRAVEVIO.CT.WPF.Common.Commands;

    using RENLEZA.Framework.Plugins.Validators;
    using RENLEZA.Framework.Validation;
    using RENLEZA.Win.UI.AC800PEC.Properties;
    using RENLEZA.Win.UI.Common;

    using Microsoft.Win32;

    using PECConfigurator.BL.Core.Target.Services;

    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.IO.Packaging;
    using System.Linq;
    using System.Windows.Forms;
    using System.Windows.Input;
    using System.Collections.ObjectModel;
    using DRAVEVIO.CT.PecTool.Core;

    internal class FeatureListsManagementViewModel
    {
        /// <summary>
        /// The _dialogs service
        /// </summary>
        private readonly IDialogsService _dialogsService;
        /// <summary>
        /// The _feature lists
        /// </summary>
        private readonly ObservableCollection<string> _featureLists;
        /// <summary>
        /// The _feature lists management service
        /// </summary>
        private readonly IFeatureListsManagementService _featureListsManagementService;

        /// <summary>
        /// Initializes a new instance of the <see cref="FeatureListsManagementViewModel"/> class.
        /// </summary>
        /// <param name="featureListsManagementService">The feature lists management service.</param>
        /// <param name="dialogsService">The dialogs service.</param>
        /// <exception cref="System.ArgumentNullException">featureListsManagementService
        /// or
        /// dialogsService</exception>
        public FeatureListsManagementViewModel(IFeatureListsManagementService featureListsManagementService, IDialogsService dialogsService)
        {
            // Both arguments are checked before any field is set, because the constructor reads
            // FeatureListDescriptors straight away.
            if (featureListsManagementService == null)
            {
                throw new ArgumentNullException("featureListsManagementService");
            }

            if (dialogsService == null)
            {
                throw new ArgumentNullException("dialogsService");
            }

            _featureListsManagementService = featureListsManagementService;
            this._dialogsService = dialogsService;
            // This is a snapshot of the names. Changes made in the service do not show here until
            // UpdateFeatureLists runs.
            this._featureLists = new ObservableCollection<string>(
                _featureListsManagementService.FeatureListDescriptors.Select(d => d.Name));
        }

        /// <summary>
        /// Updates the feature lists.
        /// </summary>
        private void UpdateFeatureLists()
        {
            // The collection is cleared and refilled instead of being replaced. This keeps the
            // instance that FeatureLists returned, so bound views stay attached and receive a
            // reset notification followed by one add notification per name.
            this._featureLists.Clear();
            foreach (var name in _featureListsManagementService.FeatureListDescriptors.Select(d => d.Name))
            {
                this._featureLists.Add(name);
            }
        }

        /// <summary>
        /// Gets the feature lists.
        /// </summary>
        /// <value>
        /// The feature lists.
        /// </value>
        public ObservableCollection<string> FeatureLists
        {
            get
            {
                return this._featureLists;
            }
        }

        /// <summary>
        /// Gets the delete feature list.
        /// </summary>
        /// <value>
        /// The delete feature list.
        /// </value>
        public ICommand DeleteFeatureList
        {
            get
            {
                return new CTCommand<string>(featureName =>
                    {
                        // Only an explicit Yes goes on. No and Cancel both return, and nothing is
                        // deleted.
                        if (DialogResult.Yes != this._dialogsService.ShowYesNoCancel(string.Format("Are you sure you want to delete {0}?", featureName)))
                        {
                            return;
                        }

                        _featureListsManagementService.DeleteFeatureList(featureName);
                        // The name list is refreshed after the delete call returns.
                        this.UpdateFeatureLists();
                    });
            }
        }

        /// <summary>
        /// Gets the add feature list.
        /// </summary>
        /// <value>
        /// The add feature list.
        /// </value>
        public ICommand AddFeatureList
        {
            get
            {
                return new CTCommand<string>(parameter =>
                    {
                        // The Win32 dialog's ShowDialog returns bool?, so a null result is treated
                        // like cancel.
                        Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog { Filter = Resources.FeatureListsManagement_FeatureListFile_Filter };
                        if (dialog.ShowDialog() ?? false)
                        {
                            var filepath = dialog.FileName;
                            // Only the bare file name, not the full path, is validated and used as
                            // the feature list's name.
                            var filename = System.IO.Path.GetFileName(filepath);

                            var validationResult = this._featureListsManagementService.FilenameValidator.Validate(filename);
                            if (!validationResult.IsValid)
                            {
                                // The warning includes the validator's error, which is read with
                                // Single. Single requires Errors to hold exactly one entry.
                                this._dialogsService.ShowWarning(string.Format("File name: {0} is not valid for Feature List file: {1}", filename, ((IEnumerable<string>)validationResult.Errors).Single()));
                                return;
                            }

                            // The overwrite prompt appears only when a list with this file name
                            // already exists. Anything other than Yes aborts the import.
                            if (this._featureListsManagementService.HasFeatureList(filename))
                            {
                                var message = string.Format("Feature list {0} alredy exists. Do you want to overwrite it?", filename);
                                var dialogResult = this._dialogsService.ShowYesNoCancel(message);
                                if (dialogResult != DialogResult.Yes)
                                {
                                    return;
                                }
                            }

                            // Only ArgumentException is caught. Its message is shown as an error,
                            // and the list is not refreshed. Other exception types propagate out
                            // of the command.
                            try
                            {
                                // The stream opened by the dialog is handed to the service
                                // together with the bare file name.
                                this._featureListsManagementService.AddFeatureList(dialog.OpenFile(), filename);
                            }
                            catch (ArgumentException fileSystemEx)
                            {
                                this._dialogsService.ShowError(fileSystemEx.Message);
                                return;
                            }

                            this.UpdateFeatureLists();
                            // The success message shows the full selected path, while the list
                            // itself is stored under the bare file name.
                            this._dialogsService.ShowInformation(string.Format("Feature list {0} added successfully.", dialog.FileName));
                        }
                    });
            }
        }

        /// <summary>
        /// Gets the get feature list.
        /// </summary>
        /// <value>
        /// The get feature list.
        /// </value>
        public ICommand GetFeatureList
        {
            get
            {
                return new CTCommand<string>(featureListsName =>
                    {
                        // The save dialog starts with the list's name as its file name and uses
                        // the same filter as the import.
                        var dialog = new Microsoft.Win32.SaveFileDialog { FileName = featureListsName, Filter = Resources.FeatureListsManagement_FeatureListFile_Filter };
                        if (dialog.ShowDialog() ?? false)
                        {
                            // Single needs exactly one descriptor with this name. It throws if
                            // there is none or if the name appears more than once.
                            var selectedFeatureListDesriptor = _featureListsManagementService.FeatureListDescriptors.Single(d => d.Name == featureListsName);
                            // Both streams are disposed when the block ends, even if CopyTo throws
                            // partway through.
                            using (var featureListFileStream = selectedFeatureListDesriptor.CreateStream())
                            using (var featureListFileWriteStream = dialog.OpenFile())
                            {
                                featureListFileStream.CopyTo(featureListFileWriteStream);
                            }

                            // The confirmation reports the path that the user chose in the save
                            // dialog.
                            this._dialogsService.ShowInformation(string.Format("Feature list was saved in {0}", dialog.FileName));
                        }
                    });
            }
        }
    }
}
