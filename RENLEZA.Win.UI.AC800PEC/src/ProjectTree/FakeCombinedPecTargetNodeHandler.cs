/*
 * Base for parent nodes that stand for no real target. Selection reports an undefined target type
 * together with a target built only from the node text.
 */
using System.Windows.Forms;
using DRAVEVIO.CT.PecTool.Core.Target;
using RENLEZA.Win.UI.AC800PEC.Navigation;
using RENLEZA.Win.UI.AC800PEC.RegistryHandlers;
using RENLEZA.Win.UI.Common;
using PECConfigurator.BL.Core;

namespace RENLEZA.Win.UI.AC800PEC.ProjectTree
{
    internal abstract class FakeCombinedPecTargetNodeHandler<T> : MainParentNodeHandler<T>
        where T : class, ICombinedPecTarget
    {
        protected FakeCombinedPecTargetNodeHandler(
            IReadOnlyPecTargetList pecTargetList,
            RegistryHandler<T> registryHandler,
            ContextMenuStrip contextMenuForChildren,
            IDialogsService dialogsService)
            : base(pecTargetList, registryHandler, contextMenuForChildren, dialogsService)
        {
        }

        public override SelectionParams GetSelectionParams()
        {
            // The combined target carries the node's text and null for its second argument.
            return new SelectionParams
                       {
                           Type = TargetType.Undefined,
                           CombinedPecTarget = new CombinedPecTarget(Node.Text, null)
                       };
        }
    }
}
