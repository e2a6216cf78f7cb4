using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using RENLEZA.Core.Util;
using RENLEZA.Core.Util.Devices;
using RENLEZA.Core.Util.Properties;

namespace RENLEZA.Core.Platform.Devices
{

    /// <summary>
    /// Abstract class to use for all concrete device configurations
    /// </summary>
    [XmlRoot("device-configuration")]
    public abstract class DeviceConfigurationBase : IDeviceConfiguration, IXmlSerializable
    {
        
        private string deviceManagerId;
        private string deviceName;
        private bool connectAtStartup;
        private string deviceId;

        /// <summary>
        /// The property collection of settings for this Device
        /// </summary>
        protected CTPropertyCollection deviceSettings = new CTPropertyCollection();

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceConfigurationBase"/> class.
        /// </summary>
        protected DeviceConfigurationBase()
        {
        }

        /// <summary>
        /// Gets/sets the qualified id of the device manager to which this configuration belongs
        /// </summary>
        /// <value>The id.</value>
        public string DeviceManagerId
        {
            get { return deviceManagerId; }
            set { deviceManagerId = value; }
        }

        /// <summary>
        /// Gets/sets the id of the device
        /// </summary>
        /// <value>The id.</value>
        public string DeviceId
        {
            get { return deviceId; }
            set { deviceId = value; }
        }
        
        /// <summary>
        /// Gets/sets the name of the device
        /// <remarks>A null name is not allowed for a DeviceConfigurationBase</remarks>
        /// </summary>
        /// <value>The name.</value>
        /// <exception cref="ArgumentNullException"/>
        public string DeviceName
        {
            get { return deviceName; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                deviceName = value;
            }
        }

        /// <summary>
        /// Gets/sets whether the device is connected with the manager at application startup
        /// </summary>
        /// <remarks>Default value is false</remarks>
        /// <value><c>true</c> if [connected with manager at application startup]; otherwise, <c>false</c>.</value>
        public bool ConnectAtStartup
        {
            get { return connectAtStartup; }
            set { connectAtStartup = value; }
        }
        

        /// <summary>
        /// The property collection of settings for this Device
        /// </summary>
        /// <value>The device settings.</value>
        public CTPropertyCollection DeviceSettings
        {
            get { return deviceSettings; }
        }
        
        /// <summary>
        /// Method to retrieve the value of this collection's setting
        /// </summary>
        /// <param name="propertyId">id of setting of interest </param>
        /// <returns>the property's value
        /// </returns>
        ///  <exception cref="PropertyException"/>
        public virtual object GetPropertyValue(string propertyId)
        {
            try
            {
                var property = DeviceSettings[propertyId];
                return property.Value;
            }
            catch (System.Collections.Generic.KeyNotFoundException e)
            {
                var message = RENLEZA.Core.Exceptions.CoreExceptions.UnknownProperty;
                message = String.Format(message, propertyId);
                throw new PropertyException(message, e);
            }
        }
        
        /// <summary>
        /// Sets the property value.
        /// </summary>
        /// <param name="propertyId">The property id.</param>
        /// <param name="propertyValue">The property value.</param>
        ///  <exception cref="PropertyException"/>
        public virtual void SetPropertyValue(string propertyId, object propertyValue)
        {
            try
            {
                var property = DeviceSettings[propertyId];
                property.Value = propertyValue;
            }
            catch (System.Collections.Generic.KeyNotFoundException e)
            {
                var message = RENLEZA.Core.Exceptions.CoreExceptions.UnknownProperty;
                message = String.Format(message, propertyId);
                throw new PropertyException(message, e);
            }
        }
        
        /// <summary>
        /// Returns an <see cref="T:System.Xml.Schema.XmlSchema"></see> that describes the XML representation of the object that is produced by the <see cref="M:System.Xml.Serialization.IXmlSerializable.WriteXml(System.Xml.XmlWriter)"></see> method and consumed by the <see cref="M:System.Xml.Serialization.IXmlSerializable.ReadXml(System.Xml.XmlReader)"></see> method.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Xml.Schema.XmlSchema"></see> that describes the XML representation of the object that is produced by the <see cref="M:System.Xml.Serialization.IXmlSerializable.WriteXml(System.Xml.XmlWriter)"></see> method and consumed by the <see cref="M:System.Xml.Serialization.IXmlSerializable.ReadXml(System.Xml.XmlReader)"></see> method.
        /// </returns>
        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Generates an object from its XML representation.
        /// </summary>
        /// <param name="reader">The <see cref="T:System.Xml.XmlReader"></see> stream from which the object is deserialized.</param>
        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            var extensionReader = new ExtensionReader(ReadExtensions);
            DeviceConfigurationSerializer.ReadXml(this, reader, extensionReader);
        }

        /// <summary>
        /// Method for subclasses to implement. This is by default no operation. Called by ReadXML().
        /// </summary>
        /// <param name="extensionNode">The extension node.</param>
        protected virtual void ReadExtensions(XmlNode extensionNode)
        {
        }

        /// <summary>
        /// Converts an object into its XML representation.
        /// </summary>
        /// <param name="writer">The <see cref="T:System.Xml.XmlWriter"></see> stream to which the object is serialized.</param>
        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            var extensionWriter = new ExtensionWriter(WriteExtensions);
            DeviceConfigurationSerializer.WriteXml(this, writer, extensionWriter);
        }

        /// <summary>
        /// Method for subclasses to implement. This is by default no operation. Called by WriteXML().
        /// </summary>
        /// <param name="writer">The writer.</param>
        protected virtual void WriteExtensions(XmlWriter writer)
        {
        }

    }//end DeviceConfigurationBase
}//end namespace
