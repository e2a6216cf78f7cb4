namespace DRAVEVIO.CT.PecTool.Core
{
    using System;
    using System.IO;
    using System.Reflection;

    using PECConfigurator.BL.Core;
    using PECConfigurator.BL.Core.Target;

    using LansaLin.Util.Common.CommonSettings;

    /// <summary>
    ///   Runs operations of the form '[run operation]' and provides update mechanism for those operations.
    /// </summary>
    public class OperationRunner : IStatusNotifier
    {
        public OperationRunner()
        {
            if (!SettingsManager.StartupPath.Equals(string.Empty))
            {
                return;
            }

            var strExeFilePath = Assembly.GetExecutingAssembly().Location;
            strExeFilePath = Directory.GetParent(strExeFilePath).FullName;
            SettingsManager.StartupPath = strExeFilePath;
        }

        #region Implementation of IStatusNotifier

        /// <summary>
        ///   Runs the given operation. It is important to assure the operation has been set up correctly, meaning
        ///   the source and target properties are set correctly as well as the other arguments.
        /// </summary>
        /// <param name = "operation">The operation to run</param>
        public void RunOperation(IOperation operation)
        {
            EventHandler<StatusControlEventArgs> decoratedEventCallback = (sender, e) => RaiseStatusControlEvent(sender, e);
            try
            {
                operation.StatusControlEvent += decoratedEventCallback;
                operation.Execute();
            }
            finally
            {
                operation.StatusControlEvent -= decoratedEventCallback;
            }
        }

        /// <summary>
        ///   Event raised when asked to show status information
        /// </summary>
        public event EventHandler<StatusControlEventArgs> StatusControlEvent;

        /// <summary>
        ///   Raises an event for updating the status display
        /// </summary>
        /// <param name = "eventType">Event type indicating if the progress control should be started or stopped</param>
        /// <param name = "source">The source Pec, if any</param>
        /// <param name = "target">The target Pec, if any</param>
        /// <param name = "argText">A message describing the activity</param>
        /// <param name = "argValue">An integer value tied to the activity. Generally this is and indicator to how much of the operation has been completed.</param>
        public void RaiseStatusControlEvent(StatusControlEventType eventType, IPecTarget source, IPecTarget target, string argText, int argValue)
        {
            var archiveSourceName = string.Empty;
            var archiveTargetName = string.Empty;
            var archiveSourceToolTip = string.Empty;
            var archiveTargetToolTip = string.Empty;

            if (source != null && target != null)
            {
                archiveSourceToolTip = source.Identification + " -> " + target.Identification;
                archiveSourceName = Path.GetFileName(source.Identification) + " -> " + Path.GetFileName(target.Identification);
            }
            else if (source != null)
            {
                archiveSourceToolTip = source.Identification;
                archiveSourceName = Path.GetFileName(source.Identification);
            }
            else if (target != null)
            {
                archiveTargetToolTip = target.Identification;
                archiveTargetName = Path.GetFileName(target.Identification);
            }

            var toolTipText = archiveSourceToolTip + archiveTargetToolTip;

            RaiseStatusControlEvent(eventType, archiveSourceName + archiveTargetName, argText, argValue, toolTipText, false);
        }

        public void RaiseStatusControlEvent(StatusControlEventType eventType, string identification, string argText, int argValue, string toolTipText, bool hideProgressBar)
        {
            RaiseStatusControlEvent(new StatusControlEventArgs(eventType, identification, argValue, argText, toolTipText, hideProgressBar));
        }

        #endregion

        /// <summary>
        ///   Raises the status control event.
        /// </summary>
        /// <param name = "e">The <see cref = "PECConfigurator.BL.Core.StatusControlEventArgs" /> instance containing the event data.</param>
        private void RaiseStatusControlEvent(StatusControlEventArgs e)
        {
            RaiseStatusControlEvent(this, e);
        }

        /// <summary>
        ///   Raises the status control event.
        /// </summary>
        /// <param name = "sender">Sender of the event</param>
        /// <param name = "e">The <see cref = "PECConfigurator.BL.Core.StatusControlEventArgs" /> instance containing the event data.</param>
        private void RaiseStatusControlEvent(object sender, StatusControlEventArgs e)
        {
            EventHandler<StatusControlEventArgs> statusControlEvent = StatusControlEvent;
            if (statusControlEvent != null)
            {
                statusControlEvent(sender, e);
            }
        }
    }
}
