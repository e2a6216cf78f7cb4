/*
 * Stores one recorder's settings on top of the TrecConfiguration base and lets them be duplicated
 * and compared. Clone calls the private copy constructor, which copies the scalar settings, the
 * trigger and cancel signals, and each recorded data point into a new object. Equals only accepts
 * another instance of this class before it hands over to the base comparison.
 */
using System;
using System.Collections.Generic;
using RENLEZA.Devices.Services.TransientRecorder;
using RENLEZA.Devices.Services.TransientRecorder.Enums;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Util;

namespace RENLEZA.Devices.AC800Pec.Net.Services.TransientRecorder
{
    internal class PecRecorderConfiguration : TrecConfiguration
    {
        public PecRecorderConfiguration(PecRecorder recorder, ConfigurationMode mode)
            : base(recorder, mode)
        {
        }

        private PecRecorderConfiguration(PecRecorderConfiguration originalConfiguration)
            : base(originalConfiguration.Recorder, originalConfiguration.ConfigurationMode)
        {
            // Scalar Values
            LogSize = originalConfiguration.LogSize;
            PreTriggerItemCount = originalConfiguration.PreTriggerItemCount;
            SamplingInterval = originalConfiguration.SamplingInterval;
            TriggerSignalInternal = originalConfiguration.TriggerSignal;
            CancelSignalInternal = originalConfiguration.CancelSignal;

            // Arrays
            foreach (var dataPoint in originalConfiguration.RecordedDataPoints)
            {
                // The new configuration gets its own list, but the data point objects are added as
                // they are rather than copied.
                RecordedDataPointsInternal.Add(dataPoint);
            }

            ConfigurationMode = originalConfiguration.ConfigurationMode;
        }

        //------- Interface Implementation -----------------
        public override bool Equals(ITrecConfiguration other)
        {
            // Null or any other ITrecConfiguration implementation gives false before the base
            // comparison runs.
            var otherConfiguration = other as PecRecorderConfiguration;
            return otherConfiguration != null && base.Equals(otherConfiguration);
        }

        public override object Clone()
        {
            return new PecRecorderConfiguration(this);
        }
        //------------------------------------------------

        /// <summary>
        /// This is used to get the datapoints in a List collection
        /// </summary>
        public List<IListedDataPoint> GetRecordedDataPoints()
        {
            // Returns the live internal list, so anything a caller adds or removes changes this
            // configuration.
            return RecordedDataPointsInternal;
        }


        new internal IDataPointDescriptor CancelSignalInternal
        {
            set { base.CancelSignalInternal = value; }
        }


        new internal IDataPointDescriptor TriggerSignalInternal
        {
            set { base.TriggerSignalInternal = value; }
        }

    }
}
