/*
 * Wraps a data point descriptor as a related item entry whose Name is read from the descriptor on
 * each access.
 */
using System;
using RENLEZA.Core.Platform;

namespace DRAVEVIO.CT.Devices.Services.ParametersService.DataPointDetails.RelatedItems
{
    public class RelatedDataPoint : IRelatedItemDto
    {
        private readonly IDataPointDescriptor _descriptor;

        public IDataPointDescriptor Descriptor
        {
            get
            {
                return _descriptor;
            }
        }

        public string Name
        {
            get
            {
                return _descriptor.Name;
            }
        }

        public RelatedDataPoint(IDataPointDescriptor descriptor)
        {
            // Rejecting null here means the Name getter can never fail on a missing descriptor.
            if(descriptor == null)
                throw new ArgumentNullException("descriptor");

            _descriptor = descriptor;
        }

    }
}
