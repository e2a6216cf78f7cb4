/*
 * Writes an XML snapshot file holding the device's data point model and event model, both read
 * from the device's database file. Create reads all events with a culture that the database
 * supports, nearest to the manager's target culture. It then builds the data point metadata
 * provider through InitDatabaseProvider, which retries opening the database. The data model is
 * written first, then the event model.
 */
using System;
using System.Data.Common;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using RENLEZA.Core.DataAccess;
using RENLEZA.Core.Log;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Core.Util;
using RENLEZA.Core.Util.Events;
using RENLEZA.Core.Util.Snapshots;

namespace RENLEZA.Devices.AC800Pec
{
    internal class SnapshotFromDatabaseCreator : ISnapshotCreator
    {
        public void Create(PecManager manager, string dataBaseSnapshotFile, string databaseFile)
        {
            var deviceInfo = manager.GetDeviceInformation();

            var eventEntityHandler = new EventEntityHandler(databaseFile);
            var culture = eventEntityHandler.GetCompatibleCulture(manager.TargetCulture);
            var eventHandler = new CTEventDataHandler(eventEntityHandler, culture);

            var events = eventHandler.GetAllEvents();
            var dataPointMetaDataProvider = InitDatabaseProvider(databaseFile, culture, manager.DeviceId);
            // FileMode.Create overwrites any snapshot file already at this path.
            var writerStream = new FileStream(dataBaseSnapshotFile, FileMode.Create);
            using (var writer = new XmlSnapshotWriter(deviceInfo, writerStream, null) )
            {
                // The cast holds for the CTDataHandler that InitDatabaseProvider returns.
                writer.WriteDataModel(dataPointMetaDataProvider.GetRootGroups(), (ISerializableDataPointMetaDataProvider)dataPointMetaDataProvider);
                writer.WriteEventModel(events, new EventDescriptionProvider(eventHandler));
            }
        }

        private static IDataPointMetaDataProvider InitDatabaseProvider(string databaseFile, CultureInfo culture, string deviceId)
        {
            databaseFile = FileUtil.GetAbsolutePath(databaseFile);


            DataPointEntityHandler handler = null;
            var tries = 0;

            // Each DbException is logged and followed by a 5-second sleep. On the thirteenth
            // failure ++tries reaches 13 and the exception is rethrown, so there are at most 13
            // attempts and about 60 seconds of waiting.
            do
            {
                try
                {
                    handler = new DataPointEntityHandler(databaseFile);
                }
                catch (DbException ex)
                {
                    CTLog.Instance.Log(ex);
                    handler = null;

                    // We don't know if snapshot will be written, so hope for the best but go the exception route if we don't succeed after this much tries
                    if (++tries > 12)
                    {
                        throw;
                    }

                    Thread.Sleep(5000);
                    // Jumps to the loop condition, which repeats because handler is still null.
                    continue;
                }
            } while (handler == null);
                

            // Check if the user has changed the locale in registry editor, because this is not allowed.
            var compatibleCulture = handler.GetCompatibleCulture(culture);
            if (!compatibleCulture.Equals(culture))
            {
                // A fallback to zh-CHS is taken silently; any other fallback is logged at Verbose
                // level.
                if (compatibleCulture.Name != "zh-CHS")
                {
                    var message =
                    "Configured application culture '{0}' is not supported by the CT database at '{1}' for device '{2}'. Falling back to compatible culture '{3}'";
                    message = string.Format(message, culture.EnglishName, databaseFile, deviceId, compatibleCulture.EnglishName);
                    CTLog.Instance.Log(message, TraceEventType.Verbose);
                }
            }

            // The provider uses the compatible culture, not the requested one, and creates
            // PecDPDescriptor instances through the factory lambda.
            return new CTDataHandler(handler, compatibleCulture, () => new PecDPDescriptor());
        }
    }
}
