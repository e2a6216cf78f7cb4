/*
 * Serves data point details: the constructor builds a description provider and a related-item
 * converter around one metadata provider, and GetRelatedDataPoints asks that provider for a
 * descriptor's related items and converts them to DTOs. The provider must also implement
 * ISerializableDataPointMetaDataProvider, because GetRelatedDataPoints casts it to that interface.
 */
using System;
using System.Collections.Generic;
using DRAVEVIO.CT.Devices.Services.ParametersService.DataPointDetails.RelatedItems;
using RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Util;

namespace DRAVEVIO.CT.Devices.Services.ParametersService.DataPointDetails
{
    public class DataPointsDetailsRepository : IDataPointDetailsRepository
    {
        private readonly RelatedItemToIRelatedItemDtoConverter _converter;
        private readonly IDataPointMetaDataProvider _dataPointMetaDataProvider;
        private readonly DataPointDescriptionProvider _descriptionProvider;

        public IDataPointDescriptionProvider DataPointDescriptionPrivider
        {
            get
            {
                return _descriptionProvider;
            }
        }

        public DataPointsDetailsRepository(IDataPointMetaDataProvider dataPointMetaDataProvider)
        {
            if(dataPointMetaDataProvider == null) throw new ArgumentNullException("dataPointMetaDataProvider");

            _dataPointMetaDataProvider = dataPointMetaDataProvider;
            _converter = new RelatedItemToIRelatedItemDtoConverter(dataPointMetaDataProvider);

            _descriptionProvider = new DataPointDescriptionProvider(dataPointMetaDataProvider);
        }

        public IEnumerable<IRelatedItemDto> GetRelatedDataPoints(IDataPointDescriptor descriptor)
        {
            // The cast throws InvalidCastException if the constructor's provider lacks the
            // serializable interface, and a new UserDefinedColumnsDeserializer is created on every
            // call.
            return _converter.Convert(((ISerializableDataPointMetaDataProvider)_dataPointMetaDataProvider).GetRelatedItems(descriptor, new UserDefinedColumnsDeserializer()));
        }
    }
}
