/*
 * Presenters for the OPC data part of a download: a generic base holds the handler object and ties
 * the controls' enabled state to the model's OPC download flag, and the automatic variant drives
 * the project-path field and browse button. GetHandler copies the entered path into the handler
 * before returning it and adds existing directories to the path history. Browsing seeds the folder
 * picker from the history or from known project folders, and the history file is kept under the
 * common application data folder.
 */
using System;
using System.IO;
using RENLEZA.Core.Log;
using FlashUtility.BL.UseCases;

namespace FlashUtility.UI.Presenters
{
    internal abstract class OpcDataHandlerPresenter<T> : DownloadControlsPresenterBase where T : class, IOpcDataHandler
    {
        /// <summary>
        /// Enabled only when the base conditions hold and OPC download is checked.
        /// </summary>
        protected override bool CanBeEnabled
        {
            get { return base.CanBeEnabled && Model.IsDownloadOpcChecked; }
        }

        public abstract IOpcDataHandler GetHandler();

        protected T Handler
        {
            get { return _handler; }
        }

        protected OpcDataHandlerPresenter(FlashUtilityModel model, T handler)
            : base(model)
        {
            if (handler == null) throw new ArgumentNullException("handler");
            _handler = handler;
            // Subscribing here makes every change of the OPC download flag re-evaluate the enabled
            // state.
            Model.DownloadOpcCheckedChanged += ModelDownloadOpcCheckedChanged;
        }

        private void ModelDownloadOpcCheckedChanged(object sender, EventArgs e)
        {
            UpdateEnabled();
        }

        #region private fields

        private readonly T _handler;

        #endregion
    }

    internal class AutomaticOpcDataHandlerPresenter : OpcDataHandlerPresenter<AutomaticOpcDataHandler>
    {
        public AutomaticOpcDataHandlerPresenter(FlashUtilityModel model, AutomaticOpcDataHandler handler)
            : base(model, handler)
        {
        }

        protected override void UpdateEnabled()
        {
            // Skipped until a view is attached, because the model event can fire before Init.
            if (View == null) return;
            bool canBeEnabled = CanBeEnabled;
            View.IsBrowseButtonEnabled = canBeEnabled;
            View.IsControlBuilderProjectPathEnabled = canBeEnabled;
        }

        public override IOpcDataHandler GetHandler()
        {
            var controlBuilderProjectPath = View.ControlBuilderProjectPath;
            // Only a non-empty path that exists as a directory is added to the history, but the
            // handler receives the path as entered, even when it is empty or missing.
            if (!string.IsNullOrEmpty(controlBuilderProjectPath) && Directory.Exists(controlBuilderProjectPath)) View.AddControlBuilderProjectPath(controlBuilderProjectPath);
            Handler.ControlBuilderProjectPath = controlBuilderProjectPath;
            return Handler;
        }

        public void BrowseForPath()
        {
            // Falls back to C:\ when no initial directory is found; a null result leaves the
            // history untouched.
            var path = View.GetPath(Environment.SpecialFolder.Desktop, GetInitialDirectory() ?? @"C:\");
            if (path == null) return;

            View.AddControlBuilderProjectPath(path);
            View.SaveHistory();
        }

        /// <summary>
        /// Order of preference: the first history item, then the first of two fixed project folders
        /// that exists, otherwise null.
        /// </summary>
        private string GetInitialDirectory()
        {
            string initialDirectory = null;

            if (View.ItemsInHistoryCount > 0)
            {
                initialDirectory = View.FirstItemInHistory;
            }
            else if (
                Directory.Exists(@"C:\DRAVEVIO Industrial IT Data\Engineer IT Data\Compact Control Builder AC 800M\Projects"))
            {
                initialDirectory = @"C:\DRAVEVIO Industrial IT Data\Engineer IT Data\Compact Control Builder AC 800M\Projects";
            }
            else if (Directory.Exists(@"C:\DRAVEVIO Industrial IT Data\Engineer IT Data\Control Builder M Professional\Projects"))
            {
                initialDirectory = @"C:\DRAVEVIO Industrial IT Data\Engineer IT Data\Control Builder M Professional\Projects";
            }

            return initialDirectory;
        }

        /// <summary>
        /// If creating the folder fails, the error is logged and shown, and the history path stays
        /// unset because the second existence check also fails.
        /// </summary>
        private void SetHistoryFile()
        {
            if (!Directory.Exists(CommonAppPath))
            {
                try
                {
                    Directory.CreateDirectory(CommonAppPath);
                }
                catch (Exception ex)
                {
                    CTLog.Instance.Log("Initialization error " + ex.Message);
                    View.ShowErrorMessage(ex.Message, "Initialization error");
                }
            }
            if (Directory.Exists(CommonAppPath))
            {
                View.SetHistoryFilePath(Path.Combine(CommonAppPath, "CITAppPath_history.xml"));
            }
        }

        protected override void ApplyModelToViewInternal()
        {
            SetHistoryFile();
        }

        /// <summary>
        /// Computed once for the type from the machine-wide application data folder.
        /// </summary>
        private static readonly string CommonAppPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "FlashUtility");
    }
}
