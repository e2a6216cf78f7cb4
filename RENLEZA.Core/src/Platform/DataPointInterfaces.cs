using System.Collections.Generic;
using RENLEZA.Core.Util;

namespace RENLEZA.Core.Platform
{
  /// <summary>
  /// Handler to be registered on a data point, the subscriber will be notified of data point value updates.
  /// </summary>
  /// <param name="dataPoint"></param>
  /// <param name="valueItem"></param>
  public delegate void DataPointHandler(IDataPoint dataPoint, IDataPointValueItem valueItem);

  /// <summary>
  /// Handler for retrieving data point descriptors or storing signals on flash.
  /// </summary>
  /// <param name="descriptor"></param>
  public delegate void DescriptorHandler(IDataPointDescriptor descriptor);

  /// <summary>
  /// Handler for a value item that belongs to a given data point descriptor.
  /// </summary>
  /// <param name="descriptor"></param>
  /// <param name="valueItem"></param>
  public delegate void ValueItemHandler(IDataPointDescriptor descriptor, IDataPointValueItem valueItem);

  /// <summary>
  /// Represents a device data point that offers its current value which corresponds to its physical device counterpart.
  /// BEWARE: Values of an <see cref="IDataPoint"/> are only updated when monitored by subscribing via <see cref="IDataPoint.ValueChanged"/>!
  /// </summary>
  public interface IDataPoint
  {
    /// <summary>
    /// Gets the id of the data point.
    /// </summary>
    int DataPointId { get; }

    /// <summary>
    /// Gets the Descriptor containing the definition of this data point.
    /// </summary>
    IDataPointDescriptor Descriptor { get; }

    /// <summary>
    /// Gets or sets the current value of the device data point, these are refreshed whenever you monitor data points via Subscriptions.<br />
    /// If you read values implicitly by calling GetValues on an <see cref="IDataPoint"/>, the values matching the subscription inside the priority bracket will be refreshed implicitly.
    /// </summary>
    IDataPointValueItem CurrentValue { get; }

    /// <summary>
    /// Adds or removes a subscriber to this data point.
    /// </summary>
    event DataPointHandler ValueChanged;

    /// <summary>
    /// Sets the data point to the given value.
    /// </summary>
    /// <param name="value"></param>
    /// <remarks>
    /// Performs no null checks!
    /// </remarks>
    IDataPointValueItem SetValue(object value);

    /// <summary>
    /// Sets the data point to the given value.
    /// </summary>
    /// <param name="value"></param>
    /// <param name="timestamp"></param>
    /// <remarks>
    /// Performs no null checks!
    /// </remarks>
    IDataPointValueItem SetValue(object value, System.DateTime timestamp);

    /// <summary>
    /// Sets the data point to the given value.
    /// </summary>
    /// <param name="value"></param>
    void SetValue(IDataPointValueItem value);

    /// <summary>
    /// Formats <see cref="IDataPoint.CurrentValue"/> returning a string representation.
    /// </summary>
    /// <param name="locale"></param>
    /// <returns></returns>
    string FormatValue(TargetLocale locale);
  }

  /// <summary>
  /// Interface for describing a device data point. It only offers methods for retrieving descriptor properties.
  /// </summary>
  public interface IDataPointDescriptor : System.Xml.Serialization.IXmlSerializable, IQualifiedItem, ITaggable, IRolesRequiringResource
  {
    /// <summary>
    /// Gets the id of the data point.
    /// </summary>
    int DataPointId { get; }

    /// <summary>
    /// Gets the id of the group, this data point is a member of.
    /// The virtual root group has its id set to 0, so if this datapoint is a member of the virtual root group this field is zero.
    /// </summary>
    int GroupId { get; }

    /// <summary>
    /// Gets the name of the group this data point belongs to.
    /// </summary>
    string GroupName { get; }

    /// <summary>
    /// Gets the data point name, this is how it is displayed in the tree view structure.
    /// </summary>
    string Name { get; }

    /// <summary>
    /// Gets the unit of the physical value.
    /// </summary>
    string Unit { get; }

    /// <summary>
    /// Gets the default value prescribed by the device.
    /// </summary>
    double DefaultValue { get; }

    /// <summary>
    /// Gets the minimum value for range checking.<br />
    /// If no value can be found this returns minimum value of the specified type.
    /// </summary>
    double MinValue { get; }

    /// <summary>
    /// Gets the maximum value for range checking.<br />
    /// If no value can be found this returns maximum value of the specified type.
    /// </summary>
    double MaxValue { get; }

    /// <summary>
    /// Gets whether this data point is read only, write only or both.
    /// </summary>
    DPAccess Access { get; }

    /// <summary>
    /// Gets a formatting string used for displaying the data point value, will over-ride any possibly lower level formatting strings.
    /// </summary>
    string FormattingString { get; }

    /// <summary>
    /// Gets the type the data point is represented by.
    /// </summary>
    CTDataType DataType { get; }

    /// <summary>
    /// Gets the available enumeration values of the data point.
    /// </summary>
    System.Collections.Generic.IDictionary<int, string> EnumerationValues { get; }

    /// <summary>
    /// Gets a collection container containing additional device specific data.
    /// </summary>
    RENLEZA.Core.Util.Properties.CTPropertyCollection DataPointProperties { get; }

    /// <summary>
    /// Indicates whether the data point this descriptor is based on represents an enum type.
    /// </summary>
    bool IsEnum { get; }

    /// <summary>
    /// Indicates whether the data point this descriptor is based on represents a bit field.
    /// </summary>
    bool IsBitField { get; }

    /// <summary>
    /// Retrieves the <see cref="RENLEZA.Core.Platform.DataPoints.BitDescriptor" /> collection. When <see cref="IsBitField" /> is true, this functions provides info for each bit in the datapoint's value.
    /// </summary>
    /// <returns></returns>
    RENLEZA.Core.Platform.DataPoints.BitDescriptor[] BitDescriptors { get; }

    /// <summary>
    /// Returns true descriptors defined XML otherwise false.
    /// </summary>
    bool HasBitDescriptorsDefined { get; }

    /// <summary>
    /// Returns a string representation of the given value formatted accordingly to descriptor and culture settings.<br />
    /// </summary>
    /// <param name="item">The value to be formatted.</param>
    /// <param name="locale">Invariant for string representations, UI refers to the UI culture.</param>
    /// <returns><see cref="string.Empty"/> if <paramref name="item"/> was null.<br/>Formatted string representation of the given value.</returns>
    string FormatValue(IDataPointValueItem item, TargetLocale locale);

    /// <summary>
    /// Returns a string representation of the given value formatted accordingly to descriptor and culture settings using a custom format string.
    /// </summary>
    /// <param name="item">The value to be formatted.</param>
    /// <param name="locale">Invariant for string representations, UI refers to the UI culture.</param>
    /// <param name="format">A specifier that defines how the value is to be formatted.</param>
    /// <returns><see cref="string.Empty"/> if <paramref name="item"/> was null.<br/>Formatted string representation of the given value.</returns>
    string FormatValue(IDataPointValueItem item, TargetLocale locale, string format);
  }

  /// <summary>
  /// Interface for flexible data groups of <see cref="IDataPointDescriptor"/>s.
  /// </summary>
  public interface IDataPointGroup : IQualifiedItem, ITaggable, System.Xml.Serialization.IXmlSerializable
  {
    /// <summary>
    /// Gets/Sets the GroupId for this group.
    /// </summary>
    int GroupId { get; set; }

    /// <summary>
    /// Gets or sets the name that is used by users for identifying this group.
    /// </summary>
    string GroupName { get; set; }

    /// <summary>
    /// Gets or sets a short description detailing the content of this group.
    /// </summary>
    string Description { get; set; }

    /// <summary>
    /// Gets or sets the parent group of this group, or <c>NULL</c> if this is a root group.
    /// </summary>
    IDataPointGroup ParentGroup { get; set; }

    /// <summary>
    /// Gets the direct subgroups of this group.
    /// </summary>
    RENLEZA.Core.Util.NumericallyKeyedCollection<IDataPointGroup> ChildGroups { get; }

    /// <summary>
    /// Gets the collection containing the data point descriptors.
    /// </summary>
    DataPointDescriptorCollection DataPointDescriptors { get; }

    /// <summary>
    /// Indicates whether this group has any child groups or data point descriptors.
    /// </summary>
    bool IsEmpty { get; }

    /// <summary>
    /// Event raised when a descriptor was added.
    /// </summary>
    event DescriptorHandler DataPointDescriptorAdded;
    /// <summary>
    /// Event raised when a descriptor was removed.
    /// </summary>
    event DescriptorHandler DataPointDescriptorRemoved;

    /// <summary>
    /// Event raised when a child was removed.
    /// </summary>
    event System.EventHandler<GroupEventArgs> ChildGroupRemoved;
    /// <summary>
    /// Event raised when a child was added.
    /// </summary>
    event System.EventHandler<GroupEventArgs> ChildGroupAdded;

    /// <summary>
    /// Retrieves a specific group from the <see cref="IDataPointGroup.ChildGroups">direct child groups</see> of this group. Returns <c>null</c> if the id cannot be found.
    /// </summary>
    /// <param name="groupId"></param>
    /// <returns></returns>
    IDataPointGroup GetGroup(int groupId);

    /// <summary>
    /// Returns the child group at the given index, if the index is out-of-bounds <c>null</c> is returned.
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    IDataPointGroup GetGroupAt(int index);

    /// <summary>
    /// Adds a child group to this group.
    /// </summary>
    /// <param name="group"></param>
    /// <remarks>
    /// <see cref="IDataPointGroup.GroupId"/> of <paramref name="group"/> must be qeual to <c>0</c> or unique to all other child group ids!<br />
    /// NOTE: If the <see cref="IDataPointGroup.GroupId">GroupId</see> is manually set, the chance of creating id collisions increases drastically, the internal use of group ids should not be touched. <br />
    /// </remarks>
    void AddChildGroup(IDataPointGroup group);

    /// <summary>
    /// Inserts a child group to this group at a given position.
    /// </summary>
    /// <param name="index"></param>
    /// <param name="group"></param>
    void InsertChildGroup(int index, IDataPointGroup group);

    /// <summary>
    /// Removes the child group with a given id.
    /// </summary>
    /// <param name="groupId"></param>
    void RemoveChildGroup(int groupId);

    /// <summary>
    /// Removes the child group at the given index.
    /// </summary>
    /// <param name="index"></param>
    void RemoveChildGroupAt(int index);

    /// <summary>
    /// Removes all groups that are children of this group.
    /// </summary>
    void ClearChildGroups();

    /// <summary>
    /// Determines whether this group is a direct child group of the specified parent group.
    /// </summary>
    /// <param name="parent"></param>
    /// <returns>
    /// <c>True</c> if this group has the same <see cref="IDataPointGroup.ParentGroup"/> as the specified <paramref name="parent"/>, <c>false</c> otherwise.
    /// </returns>
    bool IsChildOf(IDataPointGroup parent);

    /// <summary>
    /// Iterator that delivers the groups of this group and all child members groups, regardless of nesting level. E.g.<br />
    /// <code>
    /// foreach (var descendant in group.RecursiveList)
    ///    write(string.Format("{0}.{1}", group.GroupName, descendant.GroupName));
    /// </code>
    /// </summary>    
    IEnumerable<IDataPointGroup> RecursiveList { get; }

    /// <summary>
    /// Deserializes a group node containing group elements and data point descriptors.
    /// </summary>
    /// <param name="groupNode"></param>
    /// <returns></returns>
    IDataPointGroup ReadChildGroupFromXml(System.Xml.XmlNode groupNode);

    /// <summary>
    /// Deserializes a data point descriptor from the given reader.
    /// </summary>
    IDataPointDescriptor ReadChildDataPointFromXml(System.Xml.XmlReader reader);

    void SerializeToXml(System.Xml.XmlWriter writer, ISerializableDataPointMetaDataProvider metaDataProvider);
  }

  /// <summary>
  /// Interface for loggers for <see cref="IDataPoint"/> values.
  /// 
  /// This interface offers functionality for to rapidly and reliably log values over a time series.
  /// </summary>
  public interface IDataPointLog : System.IComparable<IDataPointLog>, System.IDisposable
  {
    /// <summary>
    /// Gets the first timestamp encountered in the log.
    /// </summary>
    System.DateTime FirstTimestamp { get; }

    /// <summary>
    /// Gets the last timestamp encountered in the log.
    /// </summary>
    System.DateTime LastTimestamp { get; }

    /// <summary>
    /// Gets the <see cref="IDataPoint"/> this log is register for logging data for.
    /// </summary>
    IDataPoint LoggedDataPoint { get; }

    /// <summary>
    /// Gets and sets the log index number for file and stream naming.
    /// </summary>
    int LogIndex { get; set; }

    /// <summary>
    /// Gets or sets the index of the most recent log entry.
    /// </summary>
    int FileNameLogIndex { get; set; }

    /// <summary>
    /// Gets the total amount of items stored in this log.
    /// </summary>
    long Count { get; }

    /// <summary>
    /// Indicates whether the log is empty.
    /// </summary>
    bool IsEmpty { get; }

    /// <summary>
    /// Stops the logging process, and closes the file.
    /// </summary>
    void Stop();

    /// <summary>
    /// Clears the content of the log.
    /// </summary>
    void Clear();

    /// <summary>
    /// Finds the item with the smallest timestamp-difference to the given timestamp. E.g:<br />
    /// timestamp = 2012-11-24 14:00:00.0000<br />
    /// Has no match, but finds other items with these timestamps<br />
    /// 2012-11-24 13:59:59.9300<br />
    /// 2012-11-24 14:00:00.9300<br />
    /// So the second item is returned.
    /// </summary>
    /// <param name="timestamp"></param>
    /// <returns>
    /// 
    /// </returns>
    IDataPointValueItem GetClosestMatch(System.DateTime timestamp);

    /// <summary>
    /// Gets the items nearest to the given timestamp up to a specific buffer size.
    /// </summary>
    /// <param name="timestamp"></param>
    /// <param name="maxBufferSize"></param>
    /// <returns></returns>
    Evolve.Util.IO.LogRecorder.LogBuffer<IDataPointValueItem> GetBufferedItems(System.DateTime timestamp, int maxBufferSize);

    /// <summary>
    /// Gets the items nearest to the given timestamp.
    /// </summary>
    /// <param name="range"></param>
    /// <returns>
    /// A buffer of the items matching the requested range.
    /// </returns>
    Evolve.Util.IO.LogRecorder.LogBuffer<IDataPointValueItem> GetItems(IRange<System.DateTime> range);

    /// <summary>
    /// Adds the given item to the log, creates a new data file if the currently opened one exceeds a certain file size.
    /// </summary>
    /// <param name="item"></param>
    void AddItem(IDataPointValueItem item);

    /// <summary>
    /// Adds a collection of items to the log.
    /// </summary>
    /// <param name="items"></param>
    void AddItems(System.Collections.Generic.ICollection<IDataPointValueItem> items);

    /// <summary>
    /// Exports the content of the log to a file.
    /// </summary>
    /// <param name="file"></param>
    void Export(System.IO.FileInfo file);

    /// <summary>
    /// Exports the content of the log to a fiven output stream.
    /// </summary>
    /// <param name="output"></param>
    void Export(System.IO.Stream output);
  }

  public interface IDataPointMetaDataProvider : IMetaDataProvider, ISerializableDataPointMetaDataProvider
  {
    #region Methods

    /// <summary>
    /// Gets all data point descriptors within the given group id.
    /// </summary>
    /// <param name="groupId"></param>
    /// <returns></returns>
    DataPointDescriptorCollection GetDataPoints(int groupId);

    /// <summary>
    /// Gets the correct data point descriptor from an id.
    /// </summary>
    /// <param name="dataPointId"></param>
    /// <returns></returns>
    IDataPointDescriptor GetDataPoint(int dataPointId);

    /// <summary>
    /// Gets the data point from a qualified name.
    /// </summary>
    /// <param name="qualifiedName"></param>
    /// <returns></returns>
    IDataPointDescriptor GetDataPoint(string qualifiedName);

    /// <summary>
    /// Gets the descriptors with the specified ids from this index's descriptors.
    /// If a data point id cannot be resolved, an exception is thrown.
    /// </summary>
    /// <param name="dataPointIds"></param>
    /// <param name="throw"></param>
    /// <returns></returns>
    System.Collections.Generic.IEnumerable<IDataPointDescriptor> GetDataPoints(System.Collections.Generic.IEnumerable<int> dataPointIds, bool @throw = true);

    /// <summary>
    /// Gets all data point matching the given id.
    /// </summary>
    /// <param name="groupId"></param>
    /// <returns></returns>
    IDataPointGroup GetGroup(int groupId);

    /// <summary>
    /// Gets all direct child groups of a specific parent group.
    /// </summary>
    /// <param name="parentGroupId"></param>
    /// <returns></returns>
    RENLEZA.Core.Util.NumericallyKeyedCollection<IDataPointGroup> GetChildGroups(int parentGroupId);

    /// <summary>
    /// Gets all registered data point groups.
    /// </summary>
    /// <returns></returns>
    DataPointGroupCollection GetRootGroups();

    /// <summary>
    /// Gets all registered data point groups.
    /// </summary>
    /// <returns></returns>
    DataPointGroupCollection GetGroups();

    int CountDataPoints(System.Collections.Generic.IEnumerable<int> dataPointIds);

    #endregion Methods
  }

  /// <summary>
  /// Data point values constist of a value (object container) and a timestamp.
  /// </summary>
  public interface IDataPointValueItem : System.IComparable<IDataPointValueItem>, System.IComparable<System.DateTime>
  {
    /// <summary>
    /// Gets the value of the data point, the type depends on the <see cref="IDataPointDescriptor"/> the associated <see cref="IDataPoint"/> is based on.
    /// </summary>
    object Value { get; }

    /// <summary>
    /// Gets the timestamp of this value item.
    /// </summary>
    System.DateTime Timestamp { get; }
  }

  /// <summary>
  /// Interface provided by device specific data store implementations to manage <see cref="IDataPointDescriptor">data point instances</see>.
  /// </summary>
  public interface IMetaDataProvider
  {
    /// <summary>
    /// Gets a collection of tags associated with this meta data provider (i.e. device or device types).
    /// </summary>
    System.Collections.Generic.List<string> Tags { get; }
  }

  /// <summary>
  /// This offline service derives from  service to initialize providing methods and device data, before real connection takes place
  /// </summary>
  public interface IOfflineDeviceService : RENLEZA.Core.Platform.Devices.IDeviceService
  {
    /// <summary>
    /// Gets the title of this device service, this used to be the tab header text in the target editor supplemental area
    /// </summary>
    string Title { get; }

    /// <summary>
    /// Loads the necessary device files from a local folder and registers them in the data provider interface 
    /// </summary>
    /// <param name="rootPath">is the absolute path name to the data i.e.: SignalsOnFlash Folder</param>
    /// <returns>true if all files were found and read successfully in the given folder, false otherwise</returns>
    bool LoadRuntimeData(string rootPath);
  }

  /// <summary>
  /// Common interface to retrieve a qualified name and obtain a source id.
  /// </summary>
  public interface IQualifiedItem
  {
    /// <summary>
    /// Gets or sets the qualified (complete) name of this instance (i.e. of a data point, data point group, event, etc. etc.).
    /// </summary>
    string QualifiedName { get; set; }

    /// <summary>
    /// Gets or sets the source id (i.e. device id or an equivalently suitable id) the qualified item belongs to.
    /// </summary>
    string SourceId { get; set; }

    /// <summary>
    /// Gets a relative identifier to source like device which is built from <see cref="SourceId" /> and <see cref="QualifiedName" />).
    /// </summary>
    string QualifiedId { get; }
  }

  /// <summary>
  /// Interface to add 'related elements' to an interface which extends it.
  /// </summary>
  public interface IRelatedItem
  {
    /// <summary>
    /// Gets the name of a related item.
    /// </summary>
    string Name { get; set; }

    /// <summary>
    /// The type of related item (i.e. currently one of DataPoint or Separator).
    /// </summary>
    RelatedItemType ItemType { get; set; }
  }

  /// <summary>
  /// Interface to represent a entity that requires the resource to be delivered to a specific entity in order to use it.<br />
  /// </summary>
  public interface IRolesRequiringResource
  {
    /// <summary>
    /// Gets or sets a list or roles.
    /// </summary>
    System.Collections.Generic.ICollection<string> Roles { get; set; }

    bool HasRole(string roleName);
  }

  /// <summary>
  /// Interface providing methods to retrieve user defined meta data from a data point form or a packed column in a database.
  /// </summary>
  public interface ISerializableDataPointMetaDataProvider
  {
    /// <summary>
    /// Gets the description for the given <paramref name="dataPointDescriptor"/>.
    /// </summary>
    /// <param name="dataPointDescriptor"></param>
    /// <returns></returns>
    string GetDataPointDescription(IDataPointDescriptor dataPointDescriptor);

    /// <summary>
    /// Gets an associated collection of related items (related to the descriptor of the data point form) the descriptor of this data point form.
    /// </summary>
    /// <param name="dataPointDescriptor"></param>
    /// <returns></returns>
    System.Collections.Generic.IEnumerable<IRelatedItem> GetRelatedItems(IDataPointDescriptor dataPointDescriptor, IUserDefinedColumnsDeserializer deserializer);

    /// <summary>
    /// Gets a string container of additional user fields defined by <see cref="IDataPointDescriptor" />.
    /// </summary>
    /// <param name="dataPointDescriptor"></param>
    /// <returns></returns>
    string GetUserColumns(IDataPointDescriptor dataPointDescriptor);
  }
}
