/*
 * Base for parent nodes whose children mirror the entries of type T in a PEC target list. The
 * constructor subscribes to the list's change event and drops targets of any other type. Remove
 * events delete the child node by the target's Identification. Any other event builds a child
 * through CreateTargetNode, gives it the shared child menu and inserts it. Dispose unsubscribes
 * after the base has cleaned up.
 */
using System;
using System.Windows.Forms;
using DRAVEVIO.CT.PecTool.Core.Target;
using RENLEZA.Win.UI.AC800PEC.ProjectTree.Commands;
using RENLEZA.Win.UI.AC800PEC.RegistryHandlers;
using RENLEZA.Win.UI.Common;

namespace RENLEZA.Win.UI.AC800PEC.ProjectTree
{
    internal abstract class MainParentNodeHandler<T> : ContextMenuNodeHandler
        where T : class, ICombinedPecTarget
    {
        private readonly IReadOnlyPecTargetList _pecTargetList;

        private readonly RegistryHandler<T> _registryHandler;
        private readonly ContextMenuStrip _contextMenuForChildren;
        /// <summary>
        /// Shared with subclasses, which pass it on to the commands and child handlers they create.
        /// </summary>
        protected readonly IDialogsService DialogsService;

        /// <summary>
        /// The returned node's key must equal the target's Identification, because Remove events
        /// look the node up by that value.
        /// </summary>
        protected abstract ProjectTreeNode CreateTargetNode(T combinedPecTarget);

        protected IReadOnlyPecTargetList PecTargetList
        {
            get { return _pecTargetList; }
        }

        protected RegistryHandler<T> RegistryHandler
        {
            get { return _registryHandler; }
        }

        protected MainParentNodeHandler(
            IReadOnlyPecTargetList pecTargetList,
            RegistryHandler<T> registryHandler,
            ContextMenuStrip contextMenuForChildren,
            IDialogsService dialogsService)
        {
            if (pecTargetList == null)
                throw new ArgumentNullException("pecTargetList");
            if (registryHandler == null)
                throw new ArgumentNullException("registryHandler");
            if (contextMenuForChildren == null)
                throw new ArgumentNullException("contextMenuForChildren");
            if (dialogsService == null)
                throw new ArgumentNullException("dialogsService");
            _pecTargetList = pecTargetList;
            _registryHandler = registryHandler;
            _contextMenuForChildren = contextMenuForChildren;
            DialogsService = dialogsService;
            // The subscription starts in the constructor, before Node is set. From here on, the
            // list holds a reference to this handler until Dispose runs.
            PecTargetList.TargetListEvent += PecTargetListTargetListEvent;
        }

        private void PecTargetListTargetListEvent(
            ICombinedPecTarget combinedPecTarget,
            TargetListEventType eventType)
        {
            // Events for targets that are not of type T, or that are null, are ignored, so several
            // parent handlers can share one list.
            var target = combinedPecTarget as T;
            if (target == null)
            {
                return;
            }
            PecTargetListChanged(target, eventType);
        }

        protected ICommand CreateRemoveCommand(T combinedPecTarget)
        {
            // A new remove command is created on each call and bound to this target.
            return new RemoveTargetCommand<T>(combinedPecTarget, _registryHandler, DialogsService);
        }

        protected virtual void PecTargetListChanged(
            T combinedPecTarget,
            TargetListEventType eventType)
        {
            // Every event type other than Remove is treated as an addition, so each such event
            // inserts a new child node.
            switch (eventType)
            {
                case TargetListEventType.Remove:
                    RemoveNode(combinedPecTarget.Identification);
                    break;
                default:
                    {
                        var projectTreeNode = CreateTargetNode(combinedPecTarget);
                        // Replaces whatever menu CreateTargetNode set, so all children share one
                        // menu.
                        projectTreeNode.ContextMenuStrip = _contextMenuForChildren;
                        InsertNode(projectTreeNode);
                        break;
                    }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The base cleanup unbinds the menus first, and then the list subscription is dropped.
            base.Dispose(disposing);
            PecTargetList.TargetListEvent -= PecTargetListTargetListEvent;
        }
    }
}
