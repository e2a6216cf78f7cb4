/*
 * Contract that supplies pairs of IP-with-link values without taking any input.
 */
using System;
using System.Collections.Generic;

namespace DRAVEVIO.CT.PecTool.Core.DeviceLinks
{
    internal interface IIpWithLinkProvider
    {
        IEnumerable<Tuple<IpWithLink, IpWithLink>> GetAllPairs();
    }
}
