namespace RENLEZA.Core.OfflineDataProcessing
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    using DRAVEVIO.CT.Plugins.DeviceDataCollection.AsyncResultProviders;
    using DRAVEVIO.CT.Plugins.TasksCore;

    using RENLEZA.Core.Platform.Devices;
    using RENLEZA.Devices.Services.CitLog;
    using RENLEZA.Devices.Services.ComponentInformation;
    using RENLEZA.Devices.Services.DeviceLoad;
    using RENLEZA.Devices.Services.Infobuffer;
    using RENLEZA.Devices.Services.ReadLog;
    using RENLEZA.Devices.Services.ResourceInfo;

    /// <summary>
    /// Fetches one device service's data and, once it arrived, has the service save it to
    /// "folder/folder.bin" in the temp folder: the file the offline device's service of that kind loads.
    /// </summary>
    internal abstract class GetServiceDataOperation<TResult> : IConsumer<TResult>
    {
        private readonly string _folder;
        private readonly string _tempFolder;
        private readonly IAsyncResultProvider<TResult> _provider;
        private readonly Action<string> _serialize;

        protected GetServiceDataOperation(string folder, string tempFolder, IAsyncResultProvider<TResult> provider, Action<string> serialize)
        {
            if (tempFolder == null)
            {
                throw new ArgumentNullException("tempFolder");
            }

            _folder = folder;
            _tempFolder = tempFolder;
            _provider = provider;
            _serialize = serialize;
        }

        public ICollectionTask CreateTask()
        {
            return new AsyncTask<TResult>(_folder, _provider, this);
        }

        public void Consume(TResult result)
        {
            string exportFolder = Path.Combine(_tempFolder, _folder);
            Directory.CreateDirectory(exportFolder);
            _serialize(Path.Combine(exportFolder, _folder + ".bin"));
        }
    }

    internal class GetLoadMonitoringDataOperation : GetServiceDataOperation<DeviceLoadSnapshot>
    {
        public GetLoadMonitoringDataOperation(IDeviceLoadProvider service, string tempFolder)
            : base("Controller Load", tempFolder, new DeviceLoadAsyncResultProvider(service), service.Serialize)
        {
        }
    }

    internal class GetCitDataOperation : GetServiceDataOperation<CitLogResponse>
    {
        public GetCitDataOperation(ICitLogProvider service, string tempFolder)
            : base("CIT Log", tempFolder, new CitLogServiceResultProvider(service), service.Serialize)
        {
        }
    }

    internal class GetReadOperation : GetServiceDataOperation<LogBufferResponse>
    {
        public GetReadOperation(IReadLogProvider service, string tempFolder)
            : base("Log Terminal", tempFolder, new ReadLogServiceResultProvider(service), service.Serialize)
        {
        }
    }

    internal class GetComponentInformationOperation : GetServiceDataOperation<List<ComponentInformationResponse>>
    {
        public GetComponentInformationOperation(IComponentInformationProvider service, string tempFolder)
            : base("Software Versions", tempFolder, new ComponentInformationServiceResultProvider(service), service.Serialize)
        {
        }
    }

    internal class GetInfobufferDataOperation : GetServiceDataOperation<DeviceInfobufferEntryCollection>
    {
        public GetInfobufferDataOperation(IDeviceInfobufferService service, string tempFolder)
            : base("Infobuffer", tempFolder, new InfobufferAsyncResultProvider(service), service.Serialize)
        {
        }
    }

    internal class GetResourceInfoOperation : GetServiceDataOperation<ResourceInfo>
    {
        public GetResourceInfoOperation(IResourceInfoProvider service, string tempFolder)
            : base("Resource Info", tempFolder, new ResourceInfoAsyncResultProvider(service), ((ResourceInfoProviderBase)service).Serialize)
        {
        }
    }
}
