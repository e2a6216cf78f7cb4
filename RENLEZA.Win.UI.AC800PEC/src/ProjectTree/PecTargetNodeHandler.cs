/*
 * Shows one PEC target as a tree node, keeping its icon, text colour and tooltip in step with the
 * target's online status, error status, activity state and sync status. Attaching a TreeNode
 * through the Node setter subscribes to the target's status event and to its services provider's
 * added and removed events, then draws the node once. Dispose detaches those same three handlers.
 * Each target event redraws the node, and a change into the Idle state also raises a UI update
 * request. Derived handlers react to services through the two protected virtual hooks and build
 * target-bound commands through CreateCommand.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DRAVEVIO.CT.PecTool.Core.Target;
using RENLEZA.Core.Log;
using RENLEZA.Core.Platform._Model.Devices.Services;
using RENLEZA.Win.UI.AC800PEC.Navigation;
using RENLEZA.Win.UI.AC800PEC.ProjectTree.Commands;
using RENLEZA.Win.UI.AC800PEC.Properties;
using RENLEZA.Win.UI.Common;
using PECConfigurator.BL.Core;
using PECConfigurator.BL.Core.Target;

namespace RENLEZA.Win.UI.AC800PEC.ProjectTree
{
    /// <summary>
    /// A node handler for the pec target nodes.
    /// </summary>
    /// <typeparam name="T">The concrete type of the target handled by this node handler.</typeparam>
    internal abstract partial class PecTargetNodeHandler<T> : ContextMenuNodeHandler where T : class, ICombinedPecTarget
    {
        /// <summary>
        /// Set once in the constructor and never null, so every member below dereferences it
        /// without checking.
        /// </summary>
        private readonly T _combinedPecTarget;

        /// <summary>
        /// Used here only to report failures while redrawing the node; derived handlers can use it
        /// for their own dialogs.
        /// </summary>
        protected readonly IDialogsService DialogsService;

        protected internal T CombinedPecTarget
        {
            get { return _combinedPecTarget; }
        }

        /// <summary>
        /// Reads the underlying target from the combined target on every access instead of caching
        /// it.
        /// </summary>
        protected IPecTarget PecTarget
        {
            get
            {
                var combinedPecTarget = _combinedPecTarget;
                return combinedPecTarget.PecTarget;
            }
        }

        public override TreeNode Node
        {
            protected get
            {
                return base.Node;
            }
            // Assigning the node is what wires the handler to the target. base.Node is set before
            // subscribing because UpdateNode draws on Node straight away.
            set
            {
                base.Node = value;
                var combinedPecTarget = _combinedPecTarget;
                combinedPecTarget.PecTarget.PecTargetEvent += PecTargetPecTargetEvent;
                var targetPecTarget = _combinedPecTarget;
                targetPecTarget.PecTarget.ServicesProvider.ServiceAdded += ServiceAdded;
                var pecTarget = _combinedPecTarget;
                pecTarget.PecTarget.ServicesProvider.ServiceRemoved += ServiceRemoved;
                // Draws the first icon and tooltip so the node is correct before any target event
                // arrives.
                UpdateNode();
            }
        }

        /// <summary>
        /// Both arguments are required; a null for either throws ArgumentNullException before any
        /// field is set.
        /// </summary>
        protected PecTargetNodeHandler(T combinedPecTarget, IDialogsService dialogsService)
        {
            if (combinedPecTarget == null)
                throw new ArgumentNullException("combinedPecTarget");
            if (dialogsService == null)
                throw new ArgumentNullException("dialogsService");

            _combinedPecTarget = combinedPecTarget;
            DialogsService = dialogsService;
        }

        /// <summary>
        /// Unwraps the event args and forwards to the overridable hook, so derived handlers see
        /// only the IService.
        /// </summary>
        private void ServiceRemoved(object sender, ServiceEventArgs e)
        {
            ServiceRemoved(e.Service);
        }

        /// <summary>
        /// Does nothing by default; override it to react when a service leaves the target's
        /// provider.
        /// </summary>
        protected virtual void ServiceRemoved(IService service)
        {
        }

        private void ServiceAdded(object sender, ServiceEventArgs e)
        {
            ServiceAdded(e.Service);
        }

        /// <summary>
        /// Does nothing by default; override it to react when a service joins the target's
        /// provider.
        /// </summary>
        protected virtual void ServiceAdded(IService service)
        {
        }

        /// <summary>
        /// Built fresh on each call from the target's current major release and type, so it
        /// reflects the target at the moment of selection.
        /// </summary>
        public override SelectionParams GetSelectionParams()
        {
            return new SelectionParams { CombinedPecTarget = _combinedPecTarget, MajorRelease = PecTarget.TargetAccess.MajorRelease, Type = PecTarget.Type };
        }

        /// <summary>
        /// The target event may be raised off the UI thread, and WinForms controls must only be
        /// changed on the thread that created them. For that reason the redraw is wrapped in
        /// InvokeIfRequired.
        /// </summary>
        private void PecTargetPecTargetEvent(IPecTarget pectarget, PecTargetEventType pectargeteventtype)
        {
            InvokeIfRequired(() =>
                {
                    UpdateNode();
                    // Only a StateChanged event that lands in Idle asks for the wider UI update.
                    // For example, a read finishing (Reading to Idle) triggers it, while a sync
                    // status change does not.
                    if (pectargeteventtype == PecTargetEventType.StateChanged
                        && pectarget.State == State.Idle)
                    {
                        OnUiUpdateRequested();
                    }
                });
        }

        /// <summary>
        /// Maps status onto the node in a fixed precedence: online status picks the text colour,
        /// then error status, then activity state. Only an idle, error-free online target shows its
        /// sync status. ImageKey and SelectedImageKey are set together to the same key, so the icon
        /// does not change when the node is selected.
        /// </summary>
        private void UpdateNode()
        {
            try
            {
                // The tooltip is refreshed first, so it is current even when an unknown status
                // value makes the icon switch throw.
                SetTargetToolTipText();

                switch (PecTarget.OnlineStatus)
                {
                    // Online targets get black text; offline and undefined targets are grey.
                    case OnlineStatus.Online:
                        Node.ForeColor = Color.Black;
                        switch (PecTarget.ErrorStatus)
                        {
                            case ErrorStatus.Ok:
                                switch (PecTarget.State)
                                {
                                    // Reading and writing icons take priority over sync state, so
                                    // an active transfer stays visible even while the
                                    // configurations differ.
                                    case State.Reading:
                                        Node.ImageKey = "read.png";
                                        Node.SelectedImageKey = "read.png";
                                        break;
                                    case State.Writing:
                                        Node.ImageKey = "write.png";
                                        Node.SelectedImageKey = "write.png";
                                        break;
                                    case State.Idle:
                                        // Worked example: Online, ErrorStatus.Ok, State.Idle and
                                        // SyncStatus.HostChanged give "host_changed.png".
                                        switch (PecTarget.SyncStatus)
                                        {
                                            case SyncStatus.Sync:
                                                Node.ImageKey = "online.png";
                                                Node.SelectedImageKey = "online.png";
                                                break;
                                            case SyncStatus.HostChanged:
                                                Node.ImageKey = "host_changed.png";
                                                Node.SelectedImageKey = "host_changed.png";
                                                break;
                                            case SyncStatus.TargetChanged:
                                                Node.ImageKey = "target_changed.png";
                                                Node.SelectedImageKey = "target_changed.png";
                                                break;
                                            case SyncStatus.Conflict:
                                                Node.ImageKey = "conflict.png";
                                                Node.SelectedImageKey = "conflict.png";
                                                break;
                                            case SyncStatus.Undefined:
                                                Node.ImageKey = "undefined.png";
                                                Node.SelectedImageKey = "undefined.png";
                                                break;
                                            default:
                                                // Unknown enum values throw so that the catch below
                                                // logs them and shows an error dialog.
                                                throw new Exception("Undefined sync status " + PecTarget.SyncStatus);
                                        }
                                        break;
                                    default:
                                        throw new Exception("Undefined state " + PecTarget.State);
                                }
                                break;
                            // With an error, an active read or write still shows its activity
                            // icon; an idle target shows the error icon.
                            case ErrorStatus.Error:
                                switch (PecTarget.State)
                                {
                                    case State.Reading:
                                        Node.ImageKey = "read.png";
                                        Node.SelectedImageKey = "read.png";
                                        break;
                                    case State.Writing:
                                        Node.ImageKey = "write.png";
                                        Node.SelectedImageKey = "write.png";
                                        break;
                                    case State.Idle:
                                        Node.ImageKey = "error.png";
                                        Node.SelectedImageKey = "error.png";
                                        break;
                                }
                                break;
                            default:
                                throw new Exception("Undefined error status " + PecTarget.ErrorStatus);
                        }
                        break;

                    // Offline targets never show sync status. Any state other than reading or
                    // writing shows the offline icon.
                    case OnlineStatus.Offline:
                        Node.ForeColor = Color.Gray;
                        switch (PecTarget.ErrorStatus)
                        {
                            case ErrorStatus.Ok:
                                switch (PecTarget.State)
                                {
                                    case State.Reading:
                                        Node.ImageKey = "read.png";
                                        Node.SelectedImageKey = "read.png";
                                        break;
                                    case State.Writing:
                                        Node.ImageKey = "write.png";
                                        Node.SelectedImageKey = "write.png";
                                        break;
                                    default:
                                        Node.ImageKey = "offline.png";
                                        Node.SelectedImageKey = "offline.png";
                                        break;
                                }
                                break;
                            // An offline target in error shows the error icon whatever its
                            // activity state.
                            case ErrorStatus.Error:
                                Node.ImageKey = "error.png";
                                Node.SelectedImageKey = "error.png";
                                break;
                            default:
                                throw new Exception("Undefined error status " + PecTarget.ErrorStatus);
                        }
                        break;
                    // With an undefined online status the node shows only the undefined or error
                    // icon, ignoring state and sync.
                    case OnlineStatus.Undefined:
                        Node.ForeColor = Color.Gray;
                        switch (PecTarget.ErrorStatus)
                        {
                            case ErrorStatus.Ok:
                                Node.ImageKey = "undefined.png";
                                Node.SelectedImageKey = "undefined.png";
                                break;
                            case ErrorStatus.Error:
                                Node.ImageKey = "error.png";
                                Node.SelectedImageKey = "error.png";
                                break;
                            default:
                                throw new Exception("Undefined error status " + PecTarget.ErrorStatus);
                        }
                        break;
                    default:
                        throw new Exception("Undefined online status " + PecTarget.OnlineStatus);
                }
            }
            catch (Exception exception)
            {
                // Failures are logged against the target's identification and reported to the
                // user. The exception is not rethrown, so a bad status value does not escape the
                // event handler or the Node setter.
                CTLog.Instance.Log(PecTarget.Identification, exception);
                DialogsService.ShowError(string.Format(Resources.Update_node_error, exception.Message));
            }
        }

        /// <summary>
        /// Builds a multi-line tooltip from the identification, a status summary and the last
        /// exception message. Worked example: target "X", Online, SyncStatus.Conflict,
        /// ErrorStatus.Error and no exception give "Target: X\nStatus information: target is
        /// online, configuration on the host and on the target has changed, target is in error
        /// state".
        /// </summary>
        private void SetTargetToolTipText()
        {
            // Virtual targets get an empty tooltip and none of the status text below.
            if (PecTarget.Type == TargetType.VirtualTarget)
            {
                Node.ToolTipText = "";
                return;
            }

            Node.ToolTipText = "Target: " + PecTarget.Identification;
            // Stays "not available" when the online status is neither Online nor Offline. A sync
            // status not listed below adds nothing.
            var targetStatusText = "not available";
            switch (PecTarget.OnlineStatus)
            {
                case OnlineStatus.Online:
                    targetStatusText = "target is online";
                    break;
                case OnlineStatus.Offline:
                    targetStatusText = "target is offline";
                    break;
            }
            switch (PecTarget.SyncStatus)
            {
                case SyncStatus.Sync:
                    targetStatusText += ", configuration is synchronized";
                    break;
                case SyncStatus.HostChanged:
                    targetStatusText += ", configuration on the host has changed";
                    break;
                case SyncStatus.TargetChanged:
                    targetStatusText += ", configuration on the target has changed";
                    break;
                case SyncStatus.Conflict:
                    targetStatusText += ", configuration on the host and on the target has changed";
                    break;
            }
            if (PecTarget.ErrorStatus == ErrorStatus.Error)
            {
                targetStatusText += ", target is in error state";
            }
            Node.ToolTipText += "\nStatus information: " + targetStatusText;

            string exceptionText = null;

            // The exception line is appended only when the target holds an exception; otherwise
            // the tooltip ends after the status line.
            var e = PecTarget.Exception;

            if (e == null)
            {
                return;
            }

            exceptionText += "\nException: ";
            exceptionText += e.Message;

            Node.ToolTipText += exceptionText;
        }

        /// <summary>
        /// Builds a command bound to this handler's target, passing the predicate and the action
        /// through unchanged.
        /// </summary>
        protected PecTargetCommand CreateCommand(Func<bool> canExecuteIfIdle, Action commandAction)
        {
            return new PecTargetCommand(PecTarget, canExecuteIfIdle, commandAction);
        }

        /// <summary>
        /// Overload whose command adds no execution condition of its own.
        /// </summary>
        protected PecTargetCommand CreateCommand(Action commandAction)
        {
            return new PecTargetCommand(PecTarget, commandAction);
        }

        /// <summary>
        /// Detaches the same three handlers that the Node setter attached, so the target no longer
        /// references this handler after disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            var combinedPecTarget = _combinedPecTarget;
            combinedPecTarget.PecTarget.PecTargetEvent -= PecTargetPecTargetEvent;
            var targetPecTarget = _combinedPecTarget;
            targetPecTarget.PecTarget.ServicesProvider.ServiceAdded -= ServiceAdded;
            var pecTarget = _combinedPecTarget;
            pecTarget.PecTarget.ServicesProvider.ServiceRemoved -= ServiceRemoved;
        }

        protected partial class PecTargetCommand : InjectedCommand
        {
            /// <summary>
            /// Supplies a predicate that always returns true and chains to the three-argument
            /// constructor.
            /// </summary>
            public PecTargetCommand(IPecTarget pecTarget, Action commandAction)
                : this(pecTarget, () => true, commandAction)
            { }
        }
    }
}
