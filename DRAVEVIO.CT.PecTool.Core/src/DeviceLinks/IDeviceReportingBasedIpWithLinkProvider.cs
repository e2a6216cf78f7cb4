/*
 * Contract that turns a sequence of device reporting entries into pairs of IP-with-link values,
 * each returned as a tuple.
 */
using System;
using System.Collections.Generic;
using DRAVEVIO.CT.Plugins.DeviceDataCollection.Serializers;

namespace DRAVEVIO.CT.PecTool.Core.DeviceLinks
{
    internal interface IDeviceReportingBasedIpWithLinkProvider
    {
        IEnumerable<Tuple<IpWithLink, IpWithLink>> GetAllPairs(IEnumerable<DeviceReportingEntry> entries);
    }
}
