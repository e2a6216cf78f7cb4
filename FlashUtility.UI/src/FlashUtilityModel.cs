/*
 * Holds the per-target state for the flash utility screen: the online target it wraps, that
 * target's IP address, the OPC-download and reboot choices, and whether an operation is running.
 * The OPC-download and pending flags raise their change events only when the value really changes;
 * presenters subscribe to OperationPendingChanged to refresh which controls are enabled. The
 * capability checks read the target afresh on every call.
 */
using System;
using System.Net;
using DRAVEVIO.CT.PecTool.Core.Target;

namespace FlashUtility.UI
{
    internal class FlashUtilityModel
    {
        private readonly IOnlineCombinedPecTarget _combinedPecTarget;
        private bool _isDownloadOpcChecked;
        private bool _isOperationPending;
        public event EventHandler DownloadOpcCheckedChanged;

        public int SelectedHandlerIndex { get; set; }

        public bool IsDownloadOpcChecked
        {
            get { return _isDownloadOpcChecked; }
            set
            {
                // The new value is stored before the comparison, so handlers always read the
                // updated value, and setting the same value twice raises no event.
                bool oldValue = _isDownloadOpcChecked;
                _isDownloadOpcChecked = value;

                if (oldValue == value)
                    return;

                OnDownloadOpcCheckedChanged();
            }
        }

        private void OnDownloadOpcCheckedChanged()
        {
            // Copying the delegate to a local first means the null check and the call see the same
            // handler list even if a subscriber detaches in between.
            var handler = DownloadOpcCheckedChanged;

            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        public bool IsRebootChecked { get; set; }

        public IOnlineCombinedPecTarget CombinedPecTarget
        {
            get { return _combinedPecTarget; }
        }

        public IPAddress IpAddress { get; private set; }

        public bool IsOperationPending
        {
            get { return _isOperationPending; }
            set
            {
                bool oldValue = _isOperationPending;
                _isOperationPending = value;

                if (oldValue == value)
                    return;

                OnOperationPendingChanged();
            }
        }

        public event EventHandler OperationPendingChanged;

        public void OnOperationPendingChanged()
        {
            var handler = OperationPendingChanged;

            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        public bool IsOpcDownloadSupported
        {
            get
            {
                // A major release of 4 gives false, and 5 or more gives true.
                return CombinedPecTarget != null &&
                       CombinedPecTarget.PecTarget.TargetAccess.MajorRelease >= 5;
            }
        }

        public bool IsUploadOpcFilesAvailable
        {
            get
            {
                return CombinedPecTarget != null && CombinedPecTarget.DeviceManager != null;
            }
        }

        public FlashUtilityModel(IOnlineCombinedPecTarget combinedPecTarget)
        {
            if (combinedPecTarget == null)
            {
                throw new ArgumentNullException("combinedPecTarget");
            }

            _combinedPecTarget = combinedPecTarget;
            IPAddress ipAddress;

            // If Identification is not a valid IP address, the constructor stops here, so
            // IpAddress stays null and IsRebootChecked keeps its default of false.
            if (!IPAddress.TryParse(_combinedPecTarget.PecTarget.Identification, out ipAddress))
                return;

            IpAddress = ipAddress;
            // This matches the field's default, so no change event is raised here.
            IsDownloadOpcChecked = false;
            IsRebootChecked = true;
        }
    }
}
