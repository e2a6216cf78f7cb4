/*
 * Base for tree commands bound to one combined PEC target, which is fixed at construction and must
 * not be null. By default such a command can run only while the target's state is Idle. Derived
 * classes supply Execute and may override CanExecute to add further conditions.
 */
using System;
using DRAVEVIO.CT.PecTool.Core.Target;
using PECConfigurator.BL.Core.Target;

namespace RENLEZA.Win.UI.AC800PEC.ProjectTree.Commands
{
    abstract class IdlePecTargetCommand<T> : ICommand where T : class, ICombinedPecTarget
    {
        private readonly T _combinedPecTarget;

        protected T CombinedPecTarget
        {
            get { return _combinedPecTarget; }
        }

        public virtual bool CanExecute
        {
            get
            {
                var pecTarget = _combinedPecTarget;
                return pecTarget.PecTarget.State == State.Idle;
            }
        }

        public abstract void Execute();

        protected IdlePecTargetCommand(T combinedPecTarget)
        {
            if (combinedPecTarget == null) throw new ArgumentNullException("combinedPecTarget");
            _combinedPecTarget = combinedPecTarget;
        }
    }
}
