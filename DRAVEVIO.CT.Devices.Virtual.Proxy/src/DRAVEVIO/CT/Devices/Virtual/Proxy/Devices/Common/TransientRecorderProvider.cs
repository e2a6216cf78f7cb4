/*
 * Gives access to transient recorders, keyed by uint id, in a dictionary owned by an injected
 * model provider. Initialize, Reload and UpdateConfiguration pass straight through to that
 * provider. The dictionary is read through ModelInstance on every access, so lookups and
 * enumeration see whatever the provider currently holds.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common
{
    [Serializable]
    public class TransientRecorderProvider : ITransientRecorderProvider
    {
        private readonly IModelProvider<Dictionary<UInt32, ITransientRecorder>> _transientRecorders;

        public TransientRecorderProvider(IModelProvider<Dictionary<UInt32, ITransientRecorder>> transientRecorders)
        {
            if(transientRecorders == null) throw new ArgumentNullException("transientRecorders");
            _transientRecorders = transientRecorders;
        }

        /// <summary>
        /// Throws NotSupportedException here; derived classes can override it.
        /// </summary>
        public virtual Int32 GetTransRecTriggerChannel(TransRecTriggerChannel channel)
        {
            throw new NotSupportedException();
        }

        public void Initialize()
        {
            _transientRecorders.Initialize();
        }

        public void Reload()
        {
            _transientRecorders.Reload();
        }

        public IEnumerable<ITransientRecorder> TransientRecorders
        {
            // Returns a live view of the dictionary's values, so a reload while a caller is
            // enumerating can break that enumeration.
            get { return _transientRecorders.ModelInstance.Values; }
        }

        public virtual ITransientRecorder GetTransientRecorder(UInt32 id)
        {
            ITransientRecorder transientRecorder;
            // A missing id throws TransientRecorderUnavailable with the id in invariant form, for
            // example 42 becomes "42", instead of returning null.
            if (!_transientRecorders.ModelInstance.TryGetValue(id, out transientRecorder))
                throw new TransientRecorderUnavailable(id.ToString(CultureInfo.InvariantCulture));

            return transientRecorder;
        }

        public void UpdateConfiguration()
        {
            _transientRecorders.Update();
        }
    }
}
