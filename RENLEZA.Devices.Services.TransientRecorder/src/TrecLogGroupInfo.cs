/*
 * Describes transient recorder log groups through three named group properties: recorder name,
 * sampling interval and trigger time. TrecLogGroupInfo makes sure these properties exist when it
 * is built, fills them in Refresh from its TrecLogGroup data and its recorder, and reads them back
 * with defaults when they are unset. TrecMergeableLogGroupInfo wraps another log group info,
 * copies its identity and properties, and records each merged group's trigger time offset from the
 * first merged group. Trigger times are kept as strings written by DateTimeUtil and parsed back
 * when read.
 */
using System;
using System.Collections.Generic;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Util;
using RENLEZA.Core.Util.Properties;
using RENLEZA.Util.Logs;
using System.Linq;

namespace RENLEZA.Devices.Services.TransientRecorder
{
    public class TrecMergeableLogGroupInfo : MergeableLogGroupInfo, ITrecLogGroupInfo
    {
        #region Private Members
        /// <summary>
        /// This is the wrapped info. The three getters forward to it rather than to this object's
        /// own GroupProperties.
        /// </summary>
        private readonly ITrecLogGroupInfo _logGroupInfo;
        #endregion

        #region Public Members

        public string RecorderName
        {
            get { return _logGroupInfo.RecorderName; }
        }

        public DateTime TriggerDate
        {
            get { return _logGroupInfo.TriggerDate; }
        }

        public int SamplingInterval
        {
            get { return _logGroupInfo.SamplingInterval; }
        }
        #endregion

        #region Constructors

        private void InitProperties()
        {
            InitProperty(TrecLogGroupInfo.RecorderNameProperty);
            InitProperty(TrecLogGroupInfo.SamplingIntervalProperty);
            InitProperty(TrecLogGroupInfo.TriggerTimeProperty);
        }

        /// <summary>
        /// An empty property is added only when none with this id exists, so values copied from the
        /// wrapped info are kept.
        /// </summary>
        private void InitProperty(string propertyId)
        {
            if (GroupProperties.Contains(propertyId))
            {
                return;
            }

            GroupProperties.Add(new CTProperty(propertyId));
        }

        /// <summary>
        /// The wrapped info's properties are copied before InitProperties runs, so only the missing
        /// keys receive empty placeholders.
        /// </summary>
        public TrecMergeableLogGroupInfo(ITrecLogGroupInfo logGroupInfo)
            : base(logGroupInfo)
        {
            _logGroupInfo = logGroupInfo;
            GroupId = _logGroupInfo.GroupId;
            Name = _logGroupInfo.Name;
            DateStored = _logGroupInfo.DateStored;
            DeviceInfo = _logGroupInfo.DeviceInfo;
            foreach (var property in _logGroupInfo.GroupProperties)
            {
                GroupProperties.Add(property);
            }
            InitProperties();
        }
        #endregion

        #region Overriden Methods

        /// <summary>
        /// The offset is measured against the first entry of MergedGroups, and First throws
        /// InvalidOperationException when that list is empty. Both trigger-time values are cast to
        /// string, so they must be stored in the serialized form that Refresh writes.
        /// </summary>
        public override void MergeWith(ILogGroupInfo logInfo)
        {
            // Calculate the relative TimeStamp...
            var info = MergedGroups.First().LogGroupInfo;
            var triggerTimeForThis = DateTimeUtil.ReadDateTime((string) info.GroupProperties.TryGetByKey(TrecLogGroupInfo.TriggerTimeProperty).Value);
            var triggerTimeForThat = DateTimeUtil.ReadDateTime((string) logInfo.GroupProperties.TryGetByKey(TrecLogGroupInfo.TriggerTimeProperty).Value);
            // The offset is the first group's time minus the new group's time. It is positive when
            // the new group triggered earlier: a new group triggered 3 seconds before the first
            // gives +3 seconds. The new entry's index is the count before adding.
            var timeDiff = triggerTimeForThis - triggerTimeForThat;
            MergedGroups.Add(new MergeInfo(MergedGroups.Count, logInfo, timeDiff, triggerTimeForThat));
        }
        #endregion
    }

    public sealed class TrecLogGroupInfo : LogGroupInfo, ITrecLogGroupInfo
    {
        #region Private Members
        /// <summary>
        /// These property keys are shared with TrecMergeableLogGroupInfo, which reads them from
        /// other groups.
        /// </summary>
        public const string SamplingIntervalProperty = "sampling-interval";
        public const string RecorderNameProperty = "recorder-name";
        public const string TriggerTimeProperty = "trigger-time";

        /// <summary>
        /// The recorder is null when this object is built by the parameterless or template
        /// constructors. Refresh then leaves the recorder name unchanged.
        /// </summary>
        private readonly ITransientRecorder _recorder;
        #endregion

        #region Public Members

        public int SamplingInterval
        {
            get
            {
                // A stored value must be a boxed int, because it is unboxed with a direct cast.
                // The getter falls back to 1000 when the property is missing or its value is null.
                var property = GroupProperties[SamplingIntervalProperty];
                if (property != null && property.Value != null)
                {
                    return (int) property.Value;
                }
                return 1000;
            }
        }

        public string RecorderName
        {
            get
            {
                var property = GroupProperties[RecorderNameProperty];
                if (property != null && property.Value != null)
                {
                    return (string)property.Value;
                }
                return string.Empty;
            }
        }

        public DateTime TriggerDate
        {
            get
            {
                var property = GroupProperties[TriggerTimeProperty];
                if (property != null && property.Value != null)
                {
                    // The value is parsed with DateTimeUtil.ReadDateTime, the counterpart of
                    // SerializeDateTime in Refresh. The getter returns DateTime.MinValue when the
                    // value is unset.
                    return DateTimeUtil.ReadDateTime((string) property.Value);
                }
                return DateTime.MinValue;
            }
        }
        #endregion

        #region Constructors

        public TrecLogGroupInfo()
        {
            InitProperties();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the placeholder properties exist before the
        /// data and recorder are attached.
        /// </summary>
        public TrecLogGroupInfo(ITransientRecorder recorder, TrecLogGroup data, IDeviceInformation deviceInfo)
            : this()
        {
            _recorder = recorder;
            DeviceInfo = deviceInfo;
            Data = data;
        }

        /// <summary>
        /// Does not chain to this(), so InitProperties runs last, after the template's properties
        /// have been copied. VirtualGroups is replaced only when the template's value is non-null.
        /// </summary>
        public TrecLogGroupInfo(ILogGroupInfo template)
        {
            GroupId = template.GroupId;
            GroupFile = template.GroupFile;
            Name = template.Name;
            DateStored = template.DateStored;
            if (template.VirtualGroups != null)
            {
                VirtualGroups = template.VirtualGroups;
            }
            LogEntries.AddRange(template.LogEntries);
            DeviceInfo = template.DeviceInfo;
            Data = template.Data;
            foreach (var property in template.GroupProperties)
            {
                GroupProperties.Add(property);
            }
            InitProperties();
        }

        private void InitProperties()
        {
            InitProperty(RecorderNameProperty);
            InitProperty(SamplingIntervalProperty);
            InitProperty(TriggerTimeProperty);
        }

        private void InitProperty(string propertyId)
        {
            if (GroupProperties.Contains(propertyId))
            {
                return;
            }

            GroupProperties.Add(new CTProperty(propertyId));
        }
        #endregion

        #region Overriden Methods
        public override void Refresh()
        {
            base.Refresh();

            // Only TrecLogGroup data carries trigger and sampling information. For any other data,
            // only the base refresh runs.
            var logGroup = Data as TrecLogGroup;
            if (logGroup == null)
            {
                return;
            }

            if (_recorder != null)
            {
                UpdateProperty(RecorderNameProperty, _recorder.Name);
            }
            // LogInformation is dereferenced without a check, so a TrecLogGroup given here must
            // have it set.
            UpdateProperty(SamplingIntervalProperty, logGroup.LogInformation.SamplingInterval);
            var triggerTimeString = DateTimeUtil.SerializeDateTime(logGroup.LogInformation.TriggerTime);
            UpdateProperty(TriggerTimeProperty, triggerTimeString);
        }

        private void UpdateProperty(string propertyId, object propertyValue)
        {
            // The indexer lookup relies on the entry already existing, which every constructor
            // ensures by calling InitProperties.
            GroupProperties[propertyId].Value = propertyValue;
        }
        #endregion
    }
}
