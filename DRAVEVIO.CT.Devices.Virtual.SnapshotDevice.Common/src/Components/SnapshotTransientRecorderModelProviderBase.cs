/*
 * Serves as the shared base for providers that expose transient recorders keyed by uint ID. Reload
 * replaces the recorder dictionary with an empty one and then calls the subclass's ReloadInternal,
 * which fills it. CreateTransientRecorder gives subclasses a StaticTransientRecorder wired with
 * the stored time converter, data type resolver, signal model provider and application name,
 * version and release. Initialize only delegates to Reload, and Update does nothing unless a
 * subclass overrides it.
 */
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
using System;
using System.Collections.Generic;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Utils;
using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Configuration;

namespace DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Components
{
    internal abstract class SnapshotTransientRecorderModelProviderBase<TConfiguration, TTransRecCreator> : IModelProvider<Dictionary<uint, ITransientRecorder>>
        where TConfiguration : ISnapshotDeviceConfiguration
        where TTransRecCreator : TransRecCreatorBase
    {
        #region '.-Members-. '

        private readonly string _applicationName;
        private readonly string _applicationVersion;
        private readonly string _release;
        private readonly ITimeConverter _timeConverter;
        /// <summary>
        /// Exposed to subclasses together with SignalSources and TransRecCreator for use in
        /// ReloadInternal.
        /// </summary>
        protected readonly TConfiguration DeviceConfiguration;
        private readonly IDataTypeResolver _dataTypeResolver;
        /// <summary>
        /// Null until Initialize or Reload runs; Reload assigns a new dictionary instead of
        /// clearing, so a dictionary obtained earlier from ModelInstance keeps its old entries.
        /// </summary>
        protected Dictionary<uint, ITransientRecorder> Recorders;
        /// <summary>
        /// This provider object, not a copy of its current map, is handed to every recorder
        /// CreateTransientRecorder builds.
        /// </summary>
        protected readonly IModelProvider<SortedDictionary<uint, ISignal>> SignalSources;
        protected readonly TTransRecCreator TransRecCreator;

        #endregion '.-Members-. '

        #region '.-Constructors->

        protected SnapshotTransientRecorderModelProviderBase(TConfiguration deviceConfiguration,
                                                    IModelProvider<SortedDictionary<uint, ISignal>> signalSources,
                                                    ITimeConverter timeConverter,
                                                    IDataTypeResolver dataTypeResolver,
                                                    string applicationName,
                                                    string applicationVersion,
                                                    string release,
                                                    string deviceName,
                                                    TTransRecCreator transRecCreator)
        {
            if (deviceConfiguration == null)
                throw new ArgumentNullException("deviceConfiguration");
            if (signalSources == null)
                throw new ArgumentNullException("signalSources");
            if (dataTypeResolver == null)
                throw new ArgumentNullException("dataTypeResolver");
            if (deviceName == null)
                throw new ArgumentNullException("deviceName");
            if (timeConverter == null)
                throw new ArgumentNullException("timeConverter");
            if (applicationName == null)
                throw new ArgumentNullException("applicationName");
            if (applicationVersion == null)
                throw new ArgumentNullException("applicationVersion");
            if (release == null)
                throw new ArgumentNullException("release");

            _timeConverter = timeConverter;
            _applicationName = applicationName;
            _applicationVersion = applicationVersion;
            _release = release;
            TransRecCreator = transRecCreator;
            _dataTypeResolver = dataTypeResolver;
            DeviceConfiguration = deviceConfiguration;
            SignalSources = signalSources;
        }

        #endregion '.-Constructors->

        #region '.- Properties -.'

        public Dictionary<uint, ITransientRecorder> ModelInstance
        {
            get { return Recorders; }
        }

        #endregion '.- Properties -.'

        #region '.- Methods -.'

        public void Initialize()
        {
            Reload();
        }

        public void Reload()
        {
            // Created before ReloadInternal runs, so the subclass always adds to an empty
            // dictionary and IDs from a previous load can't collide.
            Recorders = new Dictionary<uint, ITransientRecorder>();
            ReloadInternal();
        }

        /// <summary>
        /// Subclasses fill Recorders here; it runs only from Reload, after Recorders has been
        /// replaced.
        /// </summary>
        protected abstract void ReloadInternal();

        /// <summary>
        /// A no-op by default; subclasses may override it.
        /// </summary>
        public virtual void Update()
        {
        }

        protected StaticTransientRecorder CreateTransientRecorder(TransRec transRec)
        {
            // Each call builds a new recorder for the given TransRec from the values stored by the
            // constructor; adding it to Recorders is left to the caller.
            return new StaticTransientRecorder(transRec, _timeConverter, _dataTypeResolver, SignalSources, _applicationName, _applicationVersion, _release);
        }

        #endregion '.- Methods -.'
    }
}
