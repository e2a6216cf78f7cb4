/*
 * Exports device event logs to a CSV file whose path comes from a subclass, while a progress
 * dialog is shown. ExportCsv asks GetSuggestedPath for the target, stops with null if none is
 * given, then runs WriteCsvData inside ShowProgressDialog and returns the path. WriteCsvData
 * writes one shared title, then, for each service, either its pending events alone or its logged
 * events followed by a titled pending section.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RENLEZA.Core.Environment;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Plugins;
using RENLEZA.Core.Plugins.ColorSchemes;
using RENLEZA.Devices.Services.DeviceEvents;
using RENLEZA.Devices.Services.DeviceEvents.Logging.Csv;
using RENLEZA.Win.UI.Common.Controls;
using RENLEZA.Win.UI.Modules.DeviceEvents.Properties;

namespace RENLEZA.Win.UI.Modules.DeviceEvents.Services
{
    public abstract class BaseExportService
    {
        /// <summary>
        /// Returns the final file path, or null to cancel; on null ExportCsv writes nothing and
        /// returns null.
        /// </summary>
        protected abstract string GetSuggestedPath(string suggestedPath);

        protected static void WriteCsvData(string fileName, IEnumerable<IDeviceEventService> services, bool pendingEventsOnly)
        {
            // File.CreateText overwrites any existing file, and the using block closes it even if
            // a service call throws.
            using (StreamWriter writer = File.CreateText(fileName))
            {
                CsvLogFileWriter.WriteTitle(writer);
                bool isFirst = true;
                DeviceEventCollection events;
                foreach (IDeviceEventService service in services)
                {
                    // Each block after the first is preceded by two blank lines, so three services
                    // get two separators.
                    if (!isFirst)
                    {
                        writer.WriteLine();
                        writer.WriteLine();
                    }
                    isFirst = false;
                    events = pendingEventsOnly ? service.GetPendingEvents() : service.GetLoggedEvents();
                    CsvLogFileWriter.WriteEvents(events, writer);
                    // A full export appends each service's pending events after its logged ones,
                    // under their own title and one blank line.
                    if (!pendingEventsOnly)
                    {
                        writer.WriteLine();
                        CsvLogFileWriter.WritePendingTitle(writer);
                        events = service.GetPendingEvents();
                        CsvLogFileWriter.WriteEvents(events, writer);
                    }
                }

            }
        }

        public string ExportCsv(string suggestedPath, IEnumerable<IDeviceEventService> services, bool pendingEventsOnly)
        {
            suggestedPath = GetSuggestedPath(suggestedPath);
            if (suggestedPath == null) { return null; }
            ShowProgressDialog(Resources.Status_CsvExportProgress, () =>
            {
                WriteCsvData(suggestedPath, services, pendingEventsOnly);
            });
            return suggestedPath;
        }

        protected static void ShowProgressDialog(string message, Action longRunningAction)
        {
            using (var dlg = new CTProgressDialog {ProgressMessage = message})
            {
                // The action runs from the WorkerThreadStarted event raised through
                // RunWorkerThread, and the dialog is disposed once RunWorkerThread returns.
                dlg.WorkerThreadStarted += (a, e) =>
                {
                    longRunningAction();
                };
                dlg.RunWorkerThread();
            }
        }
    }
}
