/*
 * Writes a target's edited configuration through the target writer after two rounds of checks:
 * first the tab validator, then the configuration's own validation. A failure is not thrown; it is
 * recorded on the target as an exception with Error status. The command is offered only when the
 * target is Idle and its sync status is HostChanged.
 */
using System;
using System.Windows.Forms;
using DRAVEVIO.CT.PecTool.Core;
using DRAVEVIO.CT.PecTool.Core.Target;
using RENLEZA.Win.UI.AC800PEC.Navigation;
using RENLEZA.Win.UI.AC800PEC.Properties;
using RENLEZA.Win.UI.Common;
using PECConfigurator.BL.Core.Target;

namespace RENLEZA.Win.UI.AC800PEC.ProjectTree.Commands
{
    class StoreConfigurationCommand : IdlePecTargetCommand<ICombinedPecTarget>
    {
        private readonly ValidateConfigViewHandler _tabValidator;
        private readonly TargetWriter _targetWriter;
        private readonly IDialogsService _dialogsService;

        public StoreConfigurationCommand(ICombinedPecTarget combinedPecTarget, ValidateConfigViewHandler tabValidator, TargetWriter targetWriter, IDialogsService dialogsService)
            : base(combinedPecTarget)
        {
            if (tabValidator == null) throw new ArgumentNullException("tabValidator");
            if (targetWriter == null) throw new ArgumentNullException("targetWriter");
            if (dialogsService == null) throw new ArgumentNullException("dialogsService");
            _tabValidator = tabValidator;
            _targetWriter = targetWriter;
            _dialogsService = dialogsService;
        }
        

        public override bool CanExecute
        {
            get
            {
                return base.CanExecute && CombinedPecTarget.PecTarget.SyncStatus == SyncStatus.HostChanged;
            }
        }

        /// <summary>
        /// Messages are handled in order of weight. An error stops the write, a warning needs a Yes
        /// to go ahead, an info message is shown and then the write proceeds, and no message writes
        /// at once.
        /// </summary>
        public override void Execute()
        {
            string errorMessage = null;
            // On a false result the validator fills errorMessage through ref. That text is
            // prefixed with "Validation error: " and stored on the target instead of being shown
            // in a dialog.
            if (!_tabValidator.Invoke(CombinedPecTarget, ref errorMessage))
            {
                CombinedPecTarget.PecTarget.Exception = new Exception("Validation error: " + errorMessage);
                CombinedPecTarget.PecTarget.ErrorStatus = ErrorStatus.Error;
                return;
            }

            var configuration = CombinedPecTarget.PecTarget.Configuration;
            // Clearing before Validate means the messages checked below come from this validation
            // only.
            configuration.ClearMessages();
            configuration.Validate();

            if (configuration.ErrorMessage != null)
            {
                CombinedPecTarget.PecTarget.Exception = new Exception("Validation error: " + configuration.ErrorMessage);
                CombinedPecTarget.PecTarget.ErrorStatus = ErrorStatus.Error;
            }
            else if (configuration.WarningMessage != null)
            {
                // The warning text and the question are joined by a space and a line break.
                var dialogResult =
                    _dialogsService.ShowYesNo(string.Format("{0} {1}Do you want to perform a non-secure download?", configuration.WarningMessage, Environment.NewLine));
                if (dialogResult.Equals(DialogResult.Yes))
                {
                    _targetWriter.WriteInThread(CombinedPecTarget.Identification);
                }
                else
                {
                    // Declining only reports the cancellation; the target's error status and
                    // exception are left unchanged.
                    _dialogsService.ShowError(Resources.Store_to_target_cancelled_by_user);
                }
            }
            else if (configuration.InfoMessage != null)
            {
                _dialogsService.ShowInformation(configuration.InfoMessage);
                _targetWriter.WriteInThread(CombinedPecTarget.Identification);
            }
            else
            {
                _targetWriter.WriteInThread(CombinedPecTarget.Identification);
            }
        }
    }
}
