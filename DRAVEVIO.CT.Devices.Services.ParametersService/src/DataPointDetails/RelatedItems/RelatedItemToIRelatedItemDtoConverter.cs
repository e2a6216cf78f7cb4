/*
 * Turns raw related items into DTOs, keeping input order: data point items are looked up by name
 * through the metadata provider, separators keep only their name, and any other item type aborts
 * the whole conversion.
 */
using System;
using System.Collections.Generic;
using RENLEZA.Core.Platform;

namespace DRAVEVIO.CT.Devices.Services.ParametersService.DataPointDetails.RelatedItems
{
    internal class RelatedItemToIRelatedItemDtoConverter
    {

        private readonly IDataPointMetaDataProvider _dataProvider;

        public RelatedItemToIRelatedItemDtoConverter(IDataPointMetaDataProvider dataProvider)
        {
            if(dataProvider == null) throw new ArgumentNullException("dataProvider");

            _dataProvider = dataProvider;
        }


        public IEnumerable<IRelatedItemDto> Convert(IEnumerable<IRelatedItem> itemsToConvert)
        {
            // The list is filled eagerly, so all lookups happen during this call, not when the
            // caller enumerates.
            var result = new List<IRelatedItemDto>();

            foreach(var item in itemsToConvert)
            {
                switch(item.ItemType)
                {
                    case RelatedItemType.DataPoint:
                        // If GetDataPoint returns null, the RelatedDataPoint constructor throws
                        // ArgumentNullException.
                        result.Add(new RelatedDataPoint(_dataProvider.GetDataPoint(item.Name)));
                        break;
                    case RelatedItemType.Separator:
                        result.Add(new RelatedSepatator(item.Name));
                        break;
                    default:
                        // Throwing here discards the items converted so far, so callers never get
                        // a partial list.
                        throw new ArgumentOutOfRangeException();
                }
            }

            return result;
        }
    }
}
