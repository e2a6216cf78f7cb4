/*
 * Reloads a target's configuration through the update manager. When the target's sync status is
 * HostChanged the user is asked to confirm first, and any answer other than Yes abandons the
 * reload.
 */
using System;
using System.Windows.Forms;
using DRAVEVIO.CT.PecTool.Core;
using DRAVEVIO.CT.PecTool.Core.Target;
using RENLEZA.Win.UI.AC800PEC.Properties;
using RENLEZA.Win.UI.Common;
using PECConfigurator.BL.Core.Target;

namespace RENLEZA.Win.UI.AC800PEC.ProjectTree.Commands
{
    class ReloadConfigurationCommand : IdlePecTargetCommand<ICombinedPecTarget>
    {
        private readonly UpdateManager _updateManager;
        private readonly IDialogsService _dialogsService;

        public ReloadConfigurationCommand(ICombinedPecTarget combinedPecTarget, UpdateManager updateManager, IDialogsService dialogsService)
            : base(combinedPecTarget)
        {
            if (updateManager == null) throw new ArgumentNullException("updateManager");
            if (dialogsService == null) throw new ArgumentNullException("dialogsService");
            _updateManager = updateManager;
            _dialogsService = dialogsService;
        }

        public override void Execute()
        {
            if (CombinedPecTarget.PecTarget.SyncStatus == SyncStatus.HostChanged && _dialogsService.ShowYesNo(Resources.ReloadConfigurationCommand_Confirm_Execute) != DialogResult.Yes)
            {
                return;
            }

            // Passes the target's identification with the flag set to true. The work is handed to
            // UpdateInThread instead of running inside this call.
            _updateManager.UpdateInThread(CombinedPecTarget.Identification, true);
        }
    }
}
