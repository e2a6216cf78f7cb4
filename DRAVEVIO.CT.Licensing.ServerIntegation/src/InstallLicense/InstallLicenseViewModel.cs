using System;
using System.Windows.Input;
using DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Model;
using DRAVEVIO.CT.WPF.Common.Commands;
using RENLEZA.Win.UI.ViewCommon.ViewModels;
using Properties = DRAVEVIO.CT.Licensing.ServerIntegation.Properties;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense
{
    /// <summary>
    ///     Drives the licence install wizard: shows the conductor's steps one after another; Next executes the
    ///     shown step and moves on, the last step closes the window with true, Cancel with false.
    /// </summary>
    public class InstallLicenseViewModel : ViewModelBase
    {
        private readonly Action<bool?> _dialogResult;
        private readonly IInstallLicenseConductor _conductor;
        private IInstallationStep _currentStep;
        private string _errorMessage;

        public InstallLicenseViewModel(Action<bool?> dialogResult, IInstallLicenseConductor conductor)
        {
            if (dialogResult == null) throw new ArgumentNullException("dialogResult");
            if (conductor == null) throw new ArgumentNullException("conductor");
            _dialogResult = dialogResult;
            _conductor = conductor;
            _currentStep = conductor.GetFirst();
        }

        public IInstallationStep CurrentStep
        {
            get { return _currentStep; }
            private set
            {
                SetProperty(ref _currentStep, value);
                OnPropertyChanged("NextText");
            }
        }

        /// <summary>Why the last Next did not move on (the step failed or threw), else null.</summary>
        public string ErrorMessage
        {
            get { return _errorMessage; }
            private set { SetProperty(ref _errorMessage, value); }
        }

        public string NextText
        {
            get { return _conductor.HasNext(_currentStep) ? Properties.Resources.Wizard_Next : Properties.Resources.Wizard_Finish; }
        }

        public string Title
        {
            get { return Properties.Resources.LicensingWizard_Title; }
        }

        public ICommand NextCommand
        {
            get { return new CTSimpleCommand(Next, CanGoNext); }
        }

        public ICommand CancelCommand
        {
            get { return new CTSimpleCommand(() => _dialogResult(false)); }
        }

        public bool CanGoNext()
        {
            return _currentStep.IsValid();
        }

        public void Next()
        {
            if (!CanGoNext()) return;
            try
            {
                if (!_currentStep.Execute())
                {
                    ErrorMessage = Properties.Resources.Failure;
                    return;
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
                return;
            }
            ErrorMessage = null;
            if (_conductor.HasNext(_currentStep))
                CurrentStep = _conductor.GetNext(_currentStep);
            else
                _dialogResult(true);
        }
    }
}
