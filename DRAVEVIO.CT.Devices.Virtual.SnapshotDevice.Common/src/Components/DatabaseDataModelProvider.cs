/*
 * Opens a CT database data-point source for a snapshot file and returns a metadata provider that
 * reads it with a culture the database supports. Retrieve builds the entity handler from the file
 * path, resolves a compatible culture, logs when it differs from the configured one, and wraps
 * handler and culture in a CTDataHandler.
 */
namespace DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Components
{
    using System;
    using CTP = DRAVEVIO.CT.Devices.Virtual.Proxy.Utils;
    using global::RENLEZA.Core.DataAccess;
    using global::RENLEZA.Core.Platform;
    using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Utils;
    using global::RENLEZA.Core.Log;
    using System.Diagnostics;
    using System.Globalization;

    internal class DatabaseDataModelProvider : CTP.IDataRetriever<DataModelStorageDescription, IDataPointMetaDataProvider>
    {
        /// <inheritdoc />
        public IDataPointMetaDataProvider Retrieve(DataModelStorageDescription dataId)
        {
            if (dataId == null)
            {
                throw new ArgumentNullException("dataId");
            }

            var dataHandler = new DataPointEntityHandler(dataId.SnapshotFile.FullName);
            var effectiveCultureInfo = dataHandler.GetCompatibleCulture(dataId.CultureInfo);
            // A fallback culture is only logged at Verbose level; retrieval carries on with the
            // compatible culture rather than failing.
            if (!effectiveCultureInfo.Equals(dataId.CultureInfo))
            {
                var message = "Configured application culture '{0}' is not supported by the CT database at '{1}'. " + 
                                            "Falling back to compatible culture '{2}'";
                message = String.Format(message, dataId.CultureInfo.EnglishName, dataId.SnapshotFile, effectiveCultureInfo.EnglishName);
                CTLog.Instance.Log(message, TraceEventType.Verbose);
            }
            return new CTDataHandler(dataHandler, effectiveCultureInfo, null);
        }
    }
}
