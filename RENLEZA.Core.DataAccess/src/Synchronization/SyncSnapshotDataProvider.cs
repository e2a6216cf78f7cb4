using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using RENLEZA.Core.DataAccess.Synchronization.Entities;
using RENLEZA.Core.DataAccess.Util;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Util;
using RENLEZA.Core.Util.Events;
using RENLEZA.Core.Util.Snapshots;
using RENLEZA.DataAccess.Entities.EntityClasses;
using RENLEZA.DataAccess.Entities.HelperClasses;

namespace RENLEZA.Core.DataAccess.Synchronization
{
	/// <summary>
	/// Instance of a snapshot data provider
	/// </summary>
	public class SyncSnapshotDataProvider : CachedEntityProviderBase
	{
		private readonly IDeviceInformation _deviceInfo;

		#region Class Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="SyncSnapshotDataProvider"/> class.
		/// </summary>
		/// <param name="snapshotReader">Snapshot reader from which to initialize the entity.</param>
		/// <param name="targetLocale">Culture of the target DataPoint model tied to the device</param>
		public SyncSnapshotDataProvider(XmlSnapshotReader snapshotReader, CultureInfo targetLocale) : base(targetLocale)
		{
			//Create entity collections
			RolesInternal = new EntityCollection<RoleEntity>();
			TagsInternal = new EntityCollection<AppTagEntity>();
			EnumsInternal = new EntityCollection<EnumEntity>();

			//Set the file name and parse the device model
			FileName = snapshotReader.FileName;

			//Initialize context
			var context = new SnapshotContext();

			//Parse the models
			ParseDataModel(snapshotReader, context);
			ParseEventModel(snapshotReader, context);

			//Set device info
			_deviceInfo = snapshotReader.GetDeviceInformation();

			//Register new added roles and tags
			RolesInternal.AddRange(context.Roles);
			TagsInternal.AddRange(context.AppTags);

			//Register all the units
			context.SyncUnitEntits.ToList().ForEach(RegisterUnit);
		}


		private void ParseDataModel(XmlSnapshotReader snapshotReader, SnapshotContext context)
		{
			var rootGroupNodes = snapshotReader.GetRootGroupNodes();
			if (rootGroupNodes == null) return;

			//Parse data models
			XmlSerializer serializer = new XmlSerializer(typeof(DataPointGroup));
			foreach (XmlNode rootGroupNode in rootGroupNodes)
			{
				//Use xml node reader to deserialize the data-point group
				XmlNodeReader reader = new XmlNodeReader(rootGroupNode);
				DataPointGroup g = (DataPointGroup)serializer.Deserialize(reader);

				//Let the data-point entity mapper do the work
				SyncGroup mappedGroup = new SyncGroup();
				DataPointEntityMapper.UpdateGroupEntity<SyncGroup, SyncDataPoint>(mappedGroup, g, TargetLocale, true, true, context);

				RegisterGroup(mappedGroup);
			}
		}

		private void ParseEventModel(XmlSnapshotReader reader, SnapshotContext context)
		{
			if (reader.EventModelElement == null) return;

			//Get the device events
			QualifiedItemCollection<IDeviceEventDescriptor> descriptors = DeviceEventSerializer.ReadDescriptors(reader.EventModelElement);
			
			//Synchronize each descriptor
			foreach (var descriptor in descriptors)
			{
				var mappedEvent = new SyncEvent();
				EventEntityMapper.MapDeviceEventOnEntity(
					descriptor, 
					mappedEvent, 
					TargetLocale,
					context
				);

				RegisterEvent(mappedEvent);
			}
		}

		#endregion

		#region Class Member Methods

		/// <summary>
		/// Updates the current snapshot so that it reflects the data in this instance.
		/// </summary>
		public override void Update()
		{
			if (String.IsNullOrEmpty(FileName))
				throw new InvalidOperationException("Cannot update snapshot if FileName is not set");

			using (var snapshotWriter = new XmlSnapshotWriter(_deviceInfo, new FileStream(FileName, FileMode.Create), null))
			{
				CreateSnapshot(GetRootGroups(), GetEvents(), TargetLocale, snapshotWriter);
			}
		}

		private void CreateSnapshot(IEnumerable<SyncGroup> dataModel, IEnumerable<SyncEvent> eventModel, CultureInfo culture, XmlSnapshotWriter writer)
		{
			if (writer == null) throw new ArgumentNullException("writer");
			if (culture == null) throw new ArgumentNullException("culture");

			//If the model is defined
			if (dataModel != null)
			{
				List<IDataPointGroup> datapoints = new List<IDataPointGroup>();

				//Get the list
				var groups = dataModel as SyncGroup[] ?? dataModel.ToArray();
				var metaDataProvider = new SerializableDataPointMetaDataProvider(groups, culture);

				foreach (var group in groups)
				{
					if (group.IsDeleted) continue;

					DataPointGroup mappedGroup = DataPointEntityMapper.MapGroupEntity(group, culture, true, true);

					//Append the group
					datapoints.Add(mappedGroup);
				}

				//Append model to the xml-document
				writer.WriteDataModel(datapoints, metaDataProvider);
			}

			//If event model is defined
			if (eventModel != null)
			{
				List<IDeviceEventDescriptor> events = new List<IDeviceEventDescriptor>();

				//To array
				var mapEvents = eventModel as SyncEvent[] ?? eventModel.ToArray();
				foreach (var mevent in mapEvents)
				{
					if (mevent.IsDeleted) continue;

					var mapped = EventEntityMapper.MapEntityOnDeviceEvent(
						mevent, () => new DeviceEventDescriptor(), culture);

					events.Add(mapped);
				}

				writer.WriteEventModel(events,
				                       new EventDescriptionProvider(mapEvents, culture));
			}
		}

		#region Serialization classes

		private class SerializableDataPointMetaDataProvider : ISerializableDataPointMetaDataProvider
		{
			private readonly CultureInfo _targetCulture;
			private readonly Dictionary<String, DataPointEntity> _dictionary;

			/// <summary>
			/// Initializes a new instance of the <see cref="SerializableDataPointMetaDataProvider"/> class.
			/// </summary>
			/// <param name="syncGroups">Contains information about data-point.</param>
			/// <param name="targetCulture">Target language for the meta data</param>
			public SerializableDataPointMetaDataProvider(IEnumerable<SyncGroup> syncGroups, 
				CultureInfo targetCulture)
			{
				//Argument check
				if (syncGroups == null) throw new ArgumentNullException("syncGroups");
				if (targetCulture == null) throw new ArgumentNullException("targetCulture");

				//Initialize variables
				_dictionary = syncGroups.SelectMany(g => g.RecursiveList)
					.SelectMany(g => g.DataPoints)
					.ToDictionary(d => d.QualifiedName);

				_targetCulture = targetCulture;
			}

			/// <summary>
			/// Returns the description of a datapoint in a target locale
			/// </summary>
			/// <param name="descriptor">Descriptor of a data-point which should be described.</param>
			/// <returns>A localized description of the data-point.</returns>
			public String GetDataPointDescription(IDataPointDescriptor descriptor)
			{
				DataPointEntity entity;
				return _dictionary.TryGetValue(descriptor.QualifiedName, out entity) 
					? entity[_targetCulture].LocalizedDescription : String.Empty;
			}

			/// <summary>
			/// Gets a collection of related ID in different ID-spaces
			/// </summary>
			/// <param name="descriptor">Descriptor of an item which is searched.</param>
			/// <param name="deserializer">Deserializer for user-defined columns.</param>
			/// <returns>Collection of related ID-pairs</returns>
			public IEnumerable<IRelatedItem> GetRelatedItems(IDataPointDescriptor descriptor, 
				IUserDefinedColumnsDeserializer deserializer)
			{
				DataPointEntity entity;
				return _dictionary.TryGetValue(descriptor.QualifiedName, out entity)
					? entity.GetRelatedItems() : Enumerable.Empty<IRelatedItem>();
			}

			/// <summary>
			/// Gets a user columns string related to a DataPoint in synchronization
			/// </summary>
			/// <param name="descriptor">Item descriptor for which users columns are searched</param>
			/// <returns>String which represents serialized user columns</returns>
			public String GetUserColumns(IDataPointDescriptor descriptor)
			{
				DataPointEntity entity;
				return _dictionary.TryGetValue(descriptor.QualifiedName, out entity) ? 
					XmlUtil.RemoveXmlDeclaration(entity.UserDefinedColumns) : String.Empty;
			}

		}

		/// <summary>
		/// Class which provides the event descriptions for a specific culture info
		/// </summary>
		private class EventDescriptionProvider : IEventDescriptionProvider
		{
			private readonly CultureInfo _targetCulture;
			private readonly Dictionary<String, SyncEvent> _eventsDisctionary;

			/// <summary>
			/// Initializes a new instance of the <see cref="EventDescriptionProvider"/> class.
			/// </summary>
			/// <param name="events">Events which are serialized.</param>
			/// <param name="targetCulture">The target culture.</param>
			public EventDescriptionProvider(IEnumerable<SyncEvent> events, CultureInfo targetCulture)
			{
				_targetCulture = targetCulture;

				//Argument check
				if (events == null) throw new ArgumentNullException("events");
				if (targetCulture == null) throw new ArgumentNullException("targetCulture");

				//Create dictionary where events store their names
				_eventsDisctionary = events.ToDictionary(e => e.QualifiedName);
			}
		
			/// <summary>
			/// Returns the description of a particular event
			/// </summary>
			/// <param name="descriptor">Descriptor of a event which should be described.</param>
			/// <returns>A localized description of the event.</returns>
			public string GetEventDescription(IDeviceEventDescriptor descriptor)
			{
				SyncEvent entity;
				
				//Try to get the correct event entity with the correct name
				return _eventsDisctionary.TryGetValue(descriptor.QualifiedName, out entity) ? 
					entity[_targetCulture].LocalizedDescription : String.Empty;
			}
		}

		#endregion
		#endregion
	}
}
