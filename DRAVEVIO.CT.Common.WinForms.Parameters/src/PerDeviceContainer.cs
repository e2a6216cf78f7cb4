/*
 * Stores one value per device id in a dictionary. Reading a null or unknown id yields null, and
 * writing replaces any earlier value for that id.
 */
using System.Collections.Generic;

namespace DRAVEVIO.CT.Common.WinForms.Parameters
{
    /// <summary>
    /// A container that can store by different Device Ids.
    /// </summary>
    public class PerDeviceContainer<T> where T : class
    {
        public T this[string deviceId]
        {
            get
            {
                if (deviceId == null)
                {
                    return null;
                }
                T result;
                _statesByDeviceId.TryGetValue(deviceId, out result);
                return result;
            }
            // A null id is not special-cased here, so Dictionary throws ArgumentNullException.
            set { _statesByDeviceId[deviceId] = value; }
        }

        private readonly Dictionary<string, T> _statesByDeviceId = new Dictionary<string, T>();
    }
}
