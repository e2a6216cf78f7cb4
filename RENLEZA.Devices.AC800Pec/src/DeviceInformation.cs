/*
 * Exposes three string properties describing a controller, each stored as an entry in a keyed
 * property collection from the base class. Normal construction seeds that collection with named,
 * described entries. The getters and setters find entries by the private key constants, so seeding
 * and accessors must use the same keys. The deserialization constructor only defers to the base
 * and does not run this seeding.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using RENLEZA.Core.Util.Properties;
using RENLEZA.Core.Platform.Devices;

namespace RENLEZA.Devices.AC800Pec
{
	[Serializable()]
	[XmlRoot("device-information")]
	public class DeviceInformation : DeviceInformationBase
	{
		#region Properties
		
		private const string PropertyPlatformRelease = "PlatformRelease";
		public string PlatformRelease
		{
			get { return (string)GetPropertyValue(PropertyPlatformRelease); }
			protected internal set { SetPropertyValue(PropertyPlatformRelease, value); }
		}

		/// <summary>
		/// The key differs from the property name, and only the key links the accessor to its
		/// seeded entry.
		/// </summary>
		private const string PropertySoapVersion = "SoapVersion";
		public string SoapProtocolVersion
		{
			get { return (string)GetPropertyValue(PropertySoapVersion); }
			protected internal set { SetPropertyValue(PropertySoapVersion, value); }
		}

		private const string PropertyControllerType = "ControllerType";
		public string ControllerType
		{
			// ToString instead of a cast turns any stored value into text.
			get { return GetPropertyValue(PropertyControllerType).ToString(); }
			protected internal set { SetPropertyValue(PropertyControllerType, value); }
		}
		#endregion Properties

		#region Construction
		
		public DeviceInformation()
			: base()
		{
			// Adds the three default entries to the base class's AdditionalProperties.
			SetDefaultProperties(AdditionalProperties);
		}
		#endregion Construction

		#region Deserialization

		protected DeviceInformation(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
		#endregion Deserialization

		
		private static void SetDefaultProperties(CTPropertyCollection properties)
		{
			// new Version(0, 0, 0).ToString() yields "0.0.0", so both version properties read
			// "0.0.0" until they are set.
			properties.Add(new CTProperty(PropertyPlatformRelease)
			{
				Name = RENLEZA.Devices.AC800Pec.Net.Properties.PropertyStrings.PlatformRelease,
				Description = RENLEZA.Devices.AC800Pec.Net.Properties.PropertyStrings.PlatformReleaseDescription,
				Value = new Version(0, 0, 0).ToString()
			});

			properties.Add(new CTProperty(PropertySoapVersion)
			{
				Name = RENLEZA.Devices.AC800Pec.Net.Properties.PropertyStrings.SoapVersion,
				Description = RENLEZA.Devices.AC800Pec.Net.Properties.PropertyStrings.SoapVersionDescription,
				Value = new Version(0, 0, 0).ToString()
			});

			// The controller type starts as an empty string.
			properties.Add(new CTProperty(PropertyControllerType)
			{
				Name = RENLEZA.Devices.AC800Pec.Net.Properties.PropertyStrings.ControllerType,
				Description = RENLEZA.Devices.AC800Pec.Net.Properties.PropertyStrings.ControllerTypeDescription,
				Value = string.Empty
			});
		}		
	}
}
