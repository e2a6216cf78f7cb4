/*
 * Contract for data point details: a description provider plus the related items, data points and
 * separators, of a given descriptor.
 */
using System.Collections.Generic;
using DRAVEVIO.CT.Devices.Services.ParametersService.DataPointDetails.RelatedItems;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Util;

namespace DRAVEVIO.CT.Devices.Services.ParametersService.DataPointDetails
{
    public interface IDataPointDetailsRepository
    {
        IDataPointDescriptionProvider DataPointDescriptionPrivider { get; }
        IEnumerable<IRelatedItemDto> GetRelatedDataPoints(IDataPointDescriptor descriptor);
    }
}
