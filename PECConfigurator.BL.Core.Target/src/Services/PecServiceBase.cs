/*
 * Base for services bound to one PEC target: Init stores the target and subscribes to its events,
 * and Dispose unsubscribes. Support and availability are linked, so a service that becomes
 * unsupported is also made unavailable, and making it available while unsupported throws. Init
 * must run before Dispose, since Dispose uses the stored target.
 */
using System;
using RENLEZA.Core.Platform._Model.Devices.Services;

namespace PECConfigurator.BL.Core.Target.Services
{
    internal abstract class PecServiceBase<T> : ServiceBase, IPecService<T> where T : class, IPecTarget
    {
        private bool _isSupported;
        
        protected T PecTarget { get; private set; }

        protected bool IsSupported
        {
            get { return _isSupported; }
            set
            {
                // Assigning the current value again raises no event.
                if (_isSupported == value)
                    return;

                _isSupported = value;
                OnSupportedChanged(new SupportedChangedEventArgs(value));
            }
        }

        public event EventHandler<SupportedChangedEventArgs> SupportedChanged;

        public virtual void Init(T pecTarget)
        {
            if (pecTarget == null)
                throw new ArgumentNullException("pecTarget");

            PecTarget = pecTarget;
            PecTarget.PecTargetEvent += PecTargetStatusChanged;
        }

        protected virtual void OnSupportedChanged(SupportedChangedEventArgs e)
        {
            // Availability is cleared before subscribers are told about the change in support.
            if (!e.IsSupported)
                IsAvailable = false;
            
            var handler = SupportedChanged;
            if (handler != null) handler(this, e);
        }

        protected override void OnAvailabilityChanged(AvailabilityChangedEventArgs e)
        {
            // Because of this check, subclasses must set IsSupported before IsAvailable, as the
            // services above do.
            if (e.IsAvailable && !IsSupported)
                throw new InvalidOperationException("Service cannot be not supported and available at the same time");

            base.OnAvailabilityChanged(e);
        }

        protected virtual void PecTargetStatusChanged(IPecTarget pecTarget, PecTargetEventType pecTargetEventType)
        {
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            PecTarget.PecTargetEvent -= PecTargetStatusChanged;
        }
    }
}
