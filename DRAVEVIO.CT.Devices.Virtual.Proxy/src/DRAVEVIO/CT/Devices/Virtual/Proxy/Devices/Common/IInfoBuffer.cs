using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
using System.Collections.Generic;

namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common
{
    /// <summary>
    /// Interface that has the 2 methods required to handle data retrieving and discarding.
    /// </summary>
    public interface IInfoBuffer
    {
        /// <summary>
        /// Enumerates info buffer entries.
        /// </summary>
        /// <returns><see cref="IBEntry"/> instances.</returns>
        IEnumerable<IBEntry> ReadInfoBuffer();

        /// <summary>
        /// Handles the discarding of the signals contained in the Info Buffer.
        /// </summary>
        void ClearInfoBuffer();
    }
}
