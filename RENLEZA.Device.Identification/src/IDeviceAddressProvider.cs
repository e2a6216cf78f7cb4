/*
 * Pairs an address-converting GetAddress with the validator that decides which inputs it handles.
 */
using System;
using System.Collections.Generic;

namespace RENLEZA.Device.Identification
{
    public interface IDeviceAddressProvider
    {
        IDeviceAddressValidator Validator { get; }
        IEnumerable<Uri> GetAddress(string pattern, int port);
    }
}
