using System;
using PECConfigurator.BL.Core.Target;
using DRAVEVIO.CT.PecTool.Core.Target;

namespace RENLEZA.Win.UI.AC800PEC.ProjectTree
{
    internal abstract partial class PecTargetNodeHandler<T>
    {
        /// <summary>
        /// A node command that can run only while its target is idle (and its own condition holds).
        /// </summary>
        protected partial class PecTargetCommand
        {
            public PecTargetCommand(IPecTarget pecTarget, Func<bool> canExecuteIfIdle, Action commandAction)
                : base(() => pecTarget.State == State.Idle && canExecuteIfIdle(), commandAction)
            { }
        }
    }
}
