using System;
using System.Collections.Generic;
using RENLEZA.Core.Exceptions;
using RENLEZA.Core.Util;
using RENLEZA.Core.Util.Devices;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Runtime.Serialization;
using RENLEZA.Core.Util.Properties;

namespace RENLEZA.Core.Platform.Devices
{
    /// <summary>
    /// Default implementation of IDeviceInformation
    /// </summary>
    [Serializable]
    [XmlRoot("device-information")]
    public class DeviceInformationBase : IDeviceInformation, IXmlSerializable, ISupportedDeviceInfo, ISerializable
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public DeviceInformationBase()
        {
        }


        /// <summary>
        /// Gets a copy of the additional properties of the device.
        /// </summary>
        /// <returns>a clone of the additional properties
        /// </returns>
        public CTPropertyCollection GetAdditionalProperties()
        {
            return (CTPropertyCollection)additionalProperties.Clone();
        }

        /// <summary>
        /// Method to retrieve the value of this collection's setting
        /// </summary>
        /// <param name="propertyId">id of setting of interest </param>
        /// <returns>the property's value
        /// </returns>
        ///  <exception cref="PropertyException"/>
        protected internal object GetPropertyValue(string propertyId)
        {
            try
            {
                var property = AdditionalProperties[propertyId];
                return property.Value;
            }
            catch (KeyNotFoundException)
            {
                string message = CoreExceptions.UnknownProperty;
                message = string.Format(message, propertyId);
                throw new PropertyException(message);
            }
        }

        /// <summary>
        /// Sets the property value.
        /// </summary>
        /// <param name="propertyId">The property id.</param>
        /// <param name="propertyValue">The property value.</param>
        ///  <exception cref="PropertyException"/>
        protected internal void SetPropertyValue(string propertyId, object propertyValue)
        {
            try
            {
                var property = AdditionalProperties[propertyId];
                property.Value = propertyValue;
            }
            catch (KeyNotFoundException)
            {
                string message = CoreExceptions.UnknownProperty;
                message = string.Format(message, propertyId);
                throw new PropertyException(message);
            }
        }

        /// <summary>
        /// Gets the additional properties of the device.
        /// </summary>
        protected internal CTPropertyCollection AdditionalProperties
        {
            get { return additionalProperties; }
        }

        private CTPropertyCollection additionalProperties = new CTPropertyCollection();

        /// <summary>
        /// Gets the device manager identifier that this info object belongs to.
        /// </summary>
        /// <value>The device manager identifier.</value>
        public string DeviceManagerId
        {
            get { return deviceManagerId; }
            set { deviceManagerId = value; }
        }

        /// <summary>
        /// Contains the gotten software version of the device class
        /// </summary>
        /// <value>The application version.</value>
        public LeadingZeroesLeavingVersion ApplicationVersion
        {
            get { return applicationVersion; }
            set { applicationVersion = value; }
        }

        /// <summary>
        /// Gets/sets the application name.
        /// </summary>
		/// <value>The application name.</value>
        public string ApplicationName
        {
            get { return applicationName; }
            set { applicationName = value; }
        }

        /// <summary>
        /// Model name of the device
        /// </summary>
        public string ModelName
        {
            get { return modelName; }
            set { modelName = value; }
        }

        /// <summary>
        /// Device Software Version
        /// </summary>
        /// <value>The device version.</value>
        public LeadingZeroesLeavingVersion DeviceVersion
        {
            get { return deviceVersion; }
            set { deviceVersion = value; }
        }

        /// <summary>
        /// Id of the device
        /// </summary>
        public string DeviceId
        {
            get { return deviceId; }
            set { deviceId = value; }
        }

        /// <summary>
        /// The neutral name for the device
        /// </summary>
        public string DeviceName
        {
            get { return deviceName; }
            set { deviceName = value; }
        }

        /// <summary>
        /// localized human readable description of the device
        /// </summary>
        public string DeviceDescription
        {
            get { return deviceDescription; }
            set { deviceDescription = value; }
        }


        private LeadingZeroesLeavingVersion applicationVersion = new LeadingZeroesLeavingVersion(new Version());
        private string applicationName = string.Empty;
        private LeadingZeroesLeavingVersion deviceVersion = new LeadingZeroesLeavingVersion(new Version());
        private string deviceId = string.Empty;
        private string modelName = string.Empty;
        private string deviceDescription = string.Empty;
        private string deviceManagerId = string.Empty;
        private string deviceName = string.Empty;


        #region IXmlSerializable Members

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            var extensionReader = new ExtensionReader(ReadExtensions);
            DeviceInformationSerializer.ReadXml(this, reader, extensionReader);
        }

        /// <summary>
        /// Method for subclasses to implement. This is by default no operation. Called by ReadXML().
        /// </summary>
        /// <param name="extensionNode">The extension node.</param>
        protected virtual void ReadExtensions(XmlNode extensionNode)
        {
            return;
        }


        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            var extensionWriter = new ExtensionWriter(WriteExtensions);
            DeviceInformationSerializer.WriteXml(this, writer, extensionWriter);

        }

        /// <summary>
        /// Method for subclasses to implement. This is by default no operation. Called by WriteXML().
        /// </summary>
        /// <param name="writer">The writer.</param>
        protected virtual void WriteExtensions(XmlWriter writer)
        {
            return;
        }
        #endregion

        #region ISerializable Members

        /// <summary>
        /// Constructor for serialization. 
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected DeviceInformationBase(SerializationInfo info, StreamingContext context)
        {
            additionalProperties = (CTPropertyCollection)info.GetValue(additionalPropertiesFieldName, typeof(CTPropertyCollection));

            applicationVersion = DeserializeVersion(info, applicationVersionFieldName);
            applicationName = info.GetString(applicationNameFieldName);
            deviceVersion = DeserializeVersion(info, deviceVersionFieldName);
            deviceId = info.GetString(deviceIdFieldName);
            modelName = info.GetString(modelNameFieldName);
            deviceDescription = info.GetString(deviceDescriptionFieldName);
            deviceManagerId = info.GetString(deviceManagerIdFieldName);
            deviceName = info.GetString(deviceNameFieldName);
        }

        private static LeadingZeroesLeavingVersion DeserializeVersion(SerializationInfo info, string fieldName)
        {
            try
            {
                // Kept for compatibility with data serialized as System.Version
                return (LeadingZeroesLeavingVersion)(Version)info.GetValue(fieldName, typeof(Version));
            }
            catch (Exception)
            {
                return (LeadingZeroesLeavingVersion)info.GetValue(fieldName, typeof(LeadingZeroesLeavingVersion));
            }
        }

        /// <summary>
        /// Sets up the serialization for this object.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(additionalPropertiesFieldName, additionalProperties);

            info.AddValue(applicationVersionFieldName, applicationVersion);
            info.AddValue(applicationNameFieldName, applicationName);
            info.AddValue(deviceVersionFieldName, deviceVersion);
            info.AddValue(deviceIdFieldName, deviceId);
            info.AddValue(modelNameFieldName, modelName);
            info.AddValue(deviceDescriptionFieldName, deviceDescription);
            info.AddValue(deviceManagerIdFieldName, deviceManagerId);
            info.AddValue(deviceNameFieldName, deviceName);
        }

        private const string additionalPropertiesFieldName = "DeviceInformationBase+additionalProperties";
        private const string applicationVersionFieldName = "DeviceInformationBase+applicationVersion";
        private const string applicationNameFieldName = "DeviceInformationBase+applicationName";
        private const string deviceVersionFieldName = "DeviceInformationBase+deviceVersion";
        private const string deviceIdFieldName = "DeviceInformationBase+deviceId";
        private const string modelNameFieldName = "DeviceInformationBase+modelName";
        private const string deviceDescriptionFieldName = "DeviceInformationBase+deviceDescription";
        private const string deviceManagerIdFieldName = "DeviceInformationBase+deviceManagerId";
        private const string deviceNameFieldName = "DeviceInformationBase+deviceName";

        #endregion
    }
}
