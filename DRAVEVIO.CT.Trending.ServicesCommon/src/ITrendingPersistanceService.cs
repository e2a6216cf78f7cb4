/*
 * Contract for a trending persistence service: it reports its supported data types and creates
 * rolling log persistors.
 */
using System.Collections.Generic;
using DRAVEVIO.CT.Storage.Trending.Persistors;
using RENLEZA.Core.Platform;

namespace DRAVEVIO.CT.Trending.ServicesCommon
{
    public interface ITrendingPersistanceService
    {
        IEnumerable<CTDataType> GetSupportedTypes();

        ILogPersistor CreateRollingPersistor();
    }
}
