/*
 * Serves as the base for device resource info providers: it keeps the latest ResourceInfo,
 * announces each new one and writes it to a file. A derived class fetches data in
 * GetResourceInfoAsync and assigns the result to the write-only ResourceInfo property, whose
 * setter stores it and then raises ResourceInfoAvailable synchronously. Serialize and WriteCsvData
 * both read that stored value. InitService must be called before DeviceId is read, because the
 * device manager is stored only there.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Framework.Plugins.Devices;

namespace RENLEZA.Devices.Services.ResourceInfo
{
    public abstract class ResourceInfoProviderBase : AlwaysAvailableService, IResourceInfoProvider
    {
        private IDeviceManager _deviceManager;

        /// <summary>
        /// Starting with a zeroed reading means an export before the first fetch writes zeros
        /// rather than touching a null object.
        /// </summary>
        private ResourceInfo _resourceInfo = new ResourceInfo();

        #region IResourceInfoProvider Members

        public abstract void GetResourceInfoAsync();

        public abstract bool IsAutoRestarted { get; }

        public string DeviceId
        {
            get
            {
                return DeviceManager.DeviceId;
            }
        }

        protected string OfflineServiceTitle { 
            get { return Properties.Resources.Title; } 
        }

        protected ResourceInfo ResourceInfo
        {
            set
            {
                // The value is stored first, so handlers that call Serialize or WriteCsvData from
                // the event already write the new reading.
                _resourceInfo = value;
                RaiseResourceInfoAvailableEvent();
            }
        }

        protected IDeviceManager DeviceManager
        {
            get { return _deviceManager; }
        }

        public virtual void InitService(IDeviceManager deviceManager)
        {
            _deviceManager = deviceManager;
        }

        public event EventHandler<ResourceInfoEventArgs> ResourceInfoAvailable;

        protected void RaiseResourceInfoAvailableEvent()
        {
            if (ResourceInfoAvailable != null)
            {
                ResourceInfoAvailable(this, new ResourceInfoEventArgs(_resourceInfo));
            }
        }

        public virtual void Deserialize(string fileName)
        {
        }

        public void Serialize(string fileName)
        {
            // FileMode.Create replaces any existing file at that path.
            using (FileStream resourceInfoFileStream = new FileStream(fileName, FileMode.Create))
            {
                BinaryFormatter binaryFormatter = new BinaryFormatter();
                // Writes the whole object graph in binary form, including both nested readings.
                binaryFormatter.Serialize(resourceInfoFileStream, _resourceInfo);
            }
        }

        public void WriteCsvData(string fileName)
        {
            using (StreamWriter writer = File.CreateText(fileName))
            {
                WriteTitle(writer);
                WriteEntry(_resourceInfo, writer);
                // WriteEntry has already ended its row, so this adds an empty third line after the
                // header and the data row.
                writer.WriteLine();
                writer.Flush();
                writer.Close();
            }
        }

        private static void WriteTitle(TextWriter writer)
        {
            WriteRow(new[]
                {
                    "Memory Free Size",
                    "Memory Used Size",
                    "Memory Total Size",
                    "Disc Free Size",
                    "Disc Used Size",
                    "Disc Total Size",
                    "Application Size",
                    "Application Data Size",
                    "Application Fpga Size",
                    "Application System Size"
                }, 
                writer);
        }

        /// <summary>
        /// Column order must match WriteTitle: memory free, used and total, then disc free, used
        /// and total, then the four used-disc parts. For a fresh zeroed reading the row is ten
        /// zeros separated by semicolons. Both MemInfo and DiscInfo must be non-null here.
        /// </summary>
        private static void WriteEntry(ResourceInfo resourceInfo, TextWriter writer)
        {
            writer.Write(resourceInfo.MemInfo.FreeSize);
            writer.Write(";");
            writer.Write(resourceInfo.MemInfo.UsedSize);
            writer.Write(";");
            writer.Write(resourceInfo.MemInfo.TotalSize);
            writer.Write(";");

            writer.Write(resourceInfo.DiscInfo.FreeSize);
            writer.Write(";");
            writer.Write(resourceInfo.DiscInfo.UsedSize);
            writer.Write(";");
            writer.Write(resourceInfo.DiscInfo.TotalSize);
            writer.Write(";");
            writer.Write(resourceInfo.DiscInfo.ApplicationSize);
            writer.Write(";");
            writer.Write(resourceInfo.DiscInfo.DataSize);
            writer.Write(";");
            writer.Write(resourceInfo.DiscInfo.FpgaSize);
            writer.Write(";");            
            writer.Write(resourceInfo.DiscInfo.SystemSize);
            
            writer.WriteLine();
            writer.Flush();
        }

        private static void WriteRow(IEnumerable<string> values, TextWriter writer)
        {
            // The semicolon is the same separator that WriteEntry uses between values.
            writer.WriteLine(string.Join(";", values));
            writer.Flush();
        }

        #endregion

    }
}
