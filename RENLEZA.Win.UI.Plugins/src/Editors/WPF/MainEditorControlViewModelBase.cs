/*
 * Dialog-level view model that holds one tab per editor, tracks the active one, and turns Ok and
 * Cancel into a call to the dialog-result callback. Construction only builds the commands and the
 * empty tab list. Init must be called afterwards to create the controls provider and run the
 * subclass's InitInternal, which can fill the tabs through FillTabs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;

using DRAVEVIO.CT.WPF.Common.Commands;

using RENLEZA.Core.Platform;
using RENLEZA.Win.UI.Plugins.Interfaces;
using RENLEZA.Win.UI.Plugins.Properties;
using RENLEZA.Win.UI.ViewCommon.ViewModels;

namespace RENLEZA.Win.UI.Plugins.Editors.WPF
{
    public abstract class MainEditorControlViewModelBase : ViewModelBase
    {
        private readonly ICommand _cancel;

        private readonly Action<bool> _dialogResult;

        private readonly ICommand _ok;

        private readonly ICommand _openEditor;

        private readonly ObservableCollection<IEditorViewModel> _tabs;

        /// <summary>
        /// Null until Init runs.
        /// </summary>
        protected IEditorControlsProvider EditorControlsProvider;

        private IEditorViewModel _activeEditor;

        private IDataPointDescritorViewModel _dataPointDescritorViewModel;

        /// <summary>
        /// A plain field with no change notification, unlike the other settable properties.
        /// </summary>
        private IDataPointDescriptor _activeDataPoint;

        public IDataPointDescriptor ActiveDataPoint
        {
            get
            {
                return _activeDataPoint;
            }

            set
            {
                _activeDataPoint = value;
            }
        }

        public IDataPointDescritorViewModel DataPointDescritor
        {
            get
            {
                return _dataPointDescritorViewModel;
            }

            set
            {
                SetProperty(ref _dataPointDescritorViewModel, value);
            }
        }

        public ICommand Ok => _ok;

        public ICommand Cancel => _cancel;

        public ICommand OpenEditor => _openEditor;
       
        public ObservableCollection<IEditorViewModel> Tabs => _tabs;

        public IEditorViewModel ActiveEditor
        {
            get
            {
                return _activeEditor;
            }

            set
            {
                SetProperty(ref _activeEditor, value);
            }
        }

        protected MainEditorControlViewModelBase(Action<bool> dialogResult)
        {
            if (dialogResult == null)
            {
                throw new ArgumentNullException("dialogResult");
            }

            _dialogResult = dialogResult;
            _ok = new CTSimpleCommand(ExecuteOk, CanExecuteOk);
            _cancel = new CTSimpleCommand(ExecuteCancel);
            // Takes the editor to activate as the command parameter.
            _openEditor = new CTCommand<IEditorViewModel>(this.ExeOpenEditor);
            _tabs = new ObservableCollection<IEditorViewModel>();
        }

        private bool CanExecuteOk()
        {
            // Ok is enabled by whatever the active editor reports, so switching tabs can change
            // it. ActiveEditor is set by FillTabs or OpenEditor.
            return ActiveEditor.CanSave;
        }

        public void Init()
        {
            EditorControlsProvider = CreateEditorControlsProvider();
            InitInternal();
        }

        private void ExeOpenEditor(IEditorViewModel editorViewModel)
        {
            ActiveEditor = editorViewModel;
        }

        private void ExecuteCancel()
        {
            // A subclass can veto closing by returning false from DiscardChanges, and the dialog
            // then stays open.
            bool close = DiscardChanges();
            if (close)
            {
                _dialogResult(false);
            }
        }

        private void ExecuteOk()
        {
            var saveSucceeded = SaveChanges();
            // Unlike Cancel, Ok always reports, passing false when SaveChanges fails.
            _dialogResult(saveSucceeded);
        }

        protected virtual bool DiscardChanges()
        {
            return true;
        }

        protected void FillTabs(IEnumerable<IEditorViewModel> newTabs)
        {
            // Replaces all tabs and selects the first; an empty sequence leaves Tabs empty, and
            // Tabs[0] then throws ArgumentOutOfRangeException.
            Tabs.Clear();
            foreach (IEditorViewModel tab in newTabs)
            {
                Tabs.Add(tab);
            }

            ActiveEditor = Tabs[0];
        }

        protected virtual void InitInternal()
        {
        }

        protected abstract IEditorControlsProvider CreateEditorControlsProvider();

        /// <summary>
        /// Returns whether saving succeeded, and that result becomes the dialog result.
        /// </summary>
        protected abstract bool SaveChanges();
    }
}
