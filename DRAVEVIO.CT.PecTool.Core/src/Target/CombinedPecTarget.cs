/*
 * Wraps an IPecTarget, optionally under its own identification, and runs updates through a guard
 * that skips overlapping calls and records failures on the wrapped target instead of throwing;
 * Dispose disposes the wrapped target.
 */
using System;
using PECConfigurator.BL.Core.Target;

namespace DRAVEVIO.CT.PecTool.Core.Target
{
    public class CombinedPecTarget : ICombinedPecTarget, IDisposable
    {
        private readonly string _identification;
        private readonly IPecTarget _pecTarget;

        public string Identification
        {
            // Falls back to the wrapped target's identification only after the single-argument
            // constructor, since the other constructor rejects a null identification.
            get { return _identification ?? _pecTarget.Identification; }
        }

        public virtual string UserFriendlyIdentification
        {
            get { return Identification; }
        }

        public IPecTarget PecTarget
        {
            get { return _pecTarget; }
        }

        public CombinedPecTarget(string identification, IPecTarget pecTarget)
        {
            if (identification == null)
                throw new ArgumentNullException("identification");

            _identification = identification;
            _pecTarget = pecTarget;
        }

        public CombinedPecTarget(IPecTarget pecTarget)
        {
            if (pecTarget == null)
                throw new ArgumentNullException("pecTarget");

            _pecTarget = pecTarget;
        }

        public virtual void Select()
        {
            // Empty default implementation, override it in child if needed
        }

        public virtual void Update(bool forced)
        {
            // A call that arrives while the flag is set returns before the try, so it never clears
            // the flag held by the update already running.
            if (PecTarget.LockUpdateFlag)
                return;

            try
            {
                PecTarget.LockUpdateFlag = true;
                UpdateUnlocked(forced);
            }
            catch (Exception exception)
            {
                // The error is kept on the target for callers to inspect; Update itself does not
                // throw for failures of UpdateUnlocked.
                PecTarget.Exception = exception;
                PecTarget.ErrorStatus = ErrorStatus.Error;
            }
            finally
            {
                PecTarget.LockUpdateFlag = false;
            }
        }

        /// <summary>
        /// Override point for subclasses; it runs with LockUpdateFlag already set.
        /// </summary>
        protected virtual void UpdateUnlocked(bool forced)
        {
            PecTarget.Update(forced);
        }

        public virtual void Dispose()
        {
            PecTarget.Dispose();
        }
    }
}
