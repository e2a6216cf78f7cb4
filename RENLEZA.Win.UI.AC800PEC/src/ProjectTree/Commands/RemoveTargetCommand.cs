/*
 * Removes a target from its registry handler and then drops the cached selected-tab entry for that
 * target. When the sync status is HostChanged the user is asked first, and only a Yes answer lets
 * the removal continue.
 */
using System;
using System.Windows.Forms;
using DRAVEVIO.CT.PecTool.Core.Target;
using RENLEZA.Core.Util;
using RENLEZA.Win.UI.AC800PEC.RegistryHandlers;
using RENLEZA.Win.UI.AC800PEC.Properties;
using RENLEZA.Win.UI.Common;
using PECConfigurator.BL.Core.Target;

namespace RENLEZA.Win.UI.AC800PEC.ProjectTree.Commands
{
    class RemoveTargetCommand<T> : IdlePecTargetCommand<T> where T : class, ICombinedPecTarget
    {
        private readonly RegistryHandler<T> _pecRegistryHandler;

        private readonly IDialogsService _dialogsService;

        public RemoveTargetCommand(T combinedPecTarget, RegistryHandler<T> pecRegistryHandler, IDialogsService dialogsService)
            : base(combinedPecTarget)
        {
            if (pecRegistryHandler == null) throw new ArgumentNullException("pecRegistryHandler");
            if (dialogsService == null) throw new ArgumentNullException("dialogsService");
            _pecRegistryHandler = pecRegistryHandler;
            _dialogsService = dialogsService;
        }

        public override void Execute()
        {
            var pecTarget = CombinedPecTarget;
            if (pecTarget.PecTarget.SyncStatus == SyncStatus.HostChanged)
            {
                // The resource string receives a line break as its only format argument.
                var dialogResult = _dialogsService.ShowYesNo(string.Format(Resources.The_target_has_changed_configuration, Environment.NewLine));
                if (dialogResult != DialogResult.Yes)
                {
                    return;
                }
            }

            _pecRegistryHandler.Remove(CombinedPecTarget);
            // The cache key is built from the text SelectedMainTab and the target's
            // identification, so only this target's entry is removed and other targets keep
            // theirs.
            object[] key = { "SelectedMainTab", CombinedPecTarget.Identification };
            RuntimeCache.RemoveItem(RuntimeCache.CreateID(key));
        }
    }
}
