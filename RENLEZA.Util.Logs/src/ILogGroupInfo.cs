/*
 * Contract for a stored log group: its backing file, the device it came from, its log entries and
 * the virtual groups they are spread over, plus editable name and description, group properties
 * and the covered time range. Refresh and SetDataWithoutRefresh both take part in how the group's
 * LogGroup data is updated.
 */
using System;
using System.IO;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Util.Properties;
using RENLEZA.Util.Logs.LogEntries;
using RENLEZA.Util.Logs.ScalingGroups;

namespace RENLEZA.Util.Logs
{
    public interface ILogGroupInfo
    {
        FileInfo GroupFile { get; set; }

        VirtualLogGroupCollection VirtualGroups { get; set; }

        IDeviceInformation DeviceInfo { get; }

        LogEntryCollection LogEntries { get; }

        LogGroup Data { get; set; }

        string Name { get; set; }

        DateTime DateStored { get; }

        string Description { get; set; }

        CTPropertyCollection GroupProperties { get; }

        int GroupId { get; }

        DateTime GetFirstTimestamp();

        DateTime GetLastTimestamp();

        void Refresh();

        void SetDataWithoutRefresh(LogGroup logGroup);
    }
}
