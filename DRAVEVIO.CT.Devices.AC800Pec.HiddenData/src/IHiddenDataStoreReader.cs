/*
 * Reads hidden data; callers must dispose readers to release their resources.
 */
using System;

namespace DRAVEVIO.CT.Devices.AC800Pec.HiddenData.Common
{
    public interface IHiddenDataStoreReader : IDisposable
	{
        HiddenData Read();
	}
}
