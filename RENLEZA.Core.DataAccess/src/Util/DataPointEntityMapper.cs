/*
 * Converts between persisted data point and group entities and their runtime descriptor and group
 * objects, in both directions. The read side copies scalar fields and turns nullable default,
 * minimum and maximum values into plain values. It resolves the localized name, unit and group
 * name, and collects bit field descriptors and enumeration values whose locale string matches. One
 * overload family uses whatever single localization the entity holds, via Single or
 * SingleOrDefault; the other selects by CultureInfo and rejects an entity that has no matching
 * localization. The write side copies descriptors back onto entities, letting SnapshotContext get
 * or create shared tags, roles and units, and storing NaN as null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.DataPoints;
using RENLEZA.DataAccess.Entities.HelperClasses;
using RENLEZA.DataAccess.Entities.EntityClasses;
using RENLEZA.DataAccess.Entities.FactoryClasses;

namespace RENLEZA.Core.DataAccess.Util
{
	/// <summary>
	/// Provides conversion services between data point <see cref="TEntity:RENLEZA.DataAccess.Entities.EntityClasses" />
	/// and their corresponding .NET runtime value representations. 
	/// </summary>
	public static class DataPointEntityMapper
	{
		/// <summary>
		/// Maps each entity in enumeration order through the two-argument MapDataPointEntity; an
		/// empty sequence yields an empty collection, and a null element throws from the inner
		/// call.
		/// </summary>
		public static DataPointDescriptorCollection MapDataPointEntities(IEnumerable<DataPointEntity> entities, Func<DataPointDescriptor> builder)
		{
			if (entities == null) throw new ArgumentNullException("entities");

			if (builder == null)
			{
				builder = CreateDefaultDataPointDescriptor;
			}

			var instances = new DataPointDescriptorCollection();
			foreach (var entity in entities)
			{
				instances.Add(MapDataPointEntity(entity, builder));
			}
			return instances;
		}

		/// <summary>
		/// Expects exactly one loaded localization: Single throws InvalidOperationException when
		/// there are none or several, and that localization's Locale then filters the bit fields
		/// and enumeration values.
		/// </summary>
		public static DataPointDescriptor MapDataPointEntity(DataPointEntity entity, Func<DataPointDescriptor> builder)
		{
			if (entity == null) throw new ArgumentNullException("entity");

			if (builder == null)
			{
				builder = CreateDefaultDataPointDescriptor;
			}

			var instance = builder();
			instance.DataPointId = entity.Hash;
			// C# enum casts do not validate, so an unknown AccessId or DataTypeId becomes an
			// undefined DPAccess or CTDataType value rather than an error.
			instance.Access = (DPAccess) entity.AccessId;
			instance.DataType = (CTDataType) entity.DataTypeId;
			instance.FormattingString = entity.FormatExpression;
			instance.GroupId = entity.ParentGroupId;
			// The enum flag comes from the presence of a related Enum entity, not from a stored
			// column.
			instance.IsEnum = entity.Enum != null;
			instance.IsBitField = entity.IsBitField;
			instance.Roles = entity.Roles.Select(r => r.Name).ToArray();

			// Null values are skipped, so the descriptor keeps whatever the builder set; the write
			// side stores NaN as null, so an absent value round-trips that way.
			if (entity.DefaultValue != null)
			{
				instance.DefaultValue = entity.DefaultValue.Value;
			}

			if (entity.MaxValue != null)
			{
				instance.MaxValue = entity.MaxValue.Value;
			}

			if (entity.MinValue != null)
			{
				instance.MinValue = entity.MinValue.Value;
			}

			instance.QualifiedName = entity.QualifiedName;

			DataPointLocalizationEntity localization = entity.Localizations.Single();
			instance.Name = localization.LocalizedName;

			foreach (var tag in entity.Tags)
			{
				instance.AddTag(tag.AppTag.TagName);
			}

			if (entity.Unit != null)
			{
				// SingleOrDefault falls back to the unit's DefaultName when no localization is
				// loaded, but throws if more than one is.
				UnitLocalizationEntity unitLocalization = entity.Unit.Localizations.SingleOrDefault();
				instance.Unit = unitLocalization == null ? entity.Unit.DefaultName : unitLocalization.LocalizedName;
			}

			GroupEntity parentGroup = entity.ParentGroup;
			if (parentGroup != null)
			{
				instance.SourceId = parentGroup.SourceId;

				GroupLocalizationEntity groupLocalization = parentGroup.Localizations.SingleOrDefault();
				// With no group localization, the group's QualifiedName is used as its display
				// name.
				instance.GroupName = groupLocalization == null ? parentGroup.QualifiedName : groupLocalization.LocalizedName;
			}

			instance.BitDescriptors = GetBitFieldDescriptors(entity, localization.Locale);
			instance.EnumerationValues = GetEnumerationValues(entity.Enumerations, localization.Locale); 
			
			return instance;
		}

		public static DataPointDescriptor MapDataPointEntity(DataPointEntity entity)
		{
			// The lambda makes T infer as DataPointDescriptor, so this calls the culture-selecting
			// generic overload with the invariant culture, which throws
			// ArgumentOutOfRangeException if no localization matches it.
			return MapDataPointEntity(entity, () => new DataPointDescriptor(), CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Looks up the localization before calling the builder, so a missing culture throws
		/// ArgumentOutOfRangeException without creating an instance.
		/// </summary>
		public static T MapDataPointEntity<T>(DataPointEntity entity, Func<T> builder, CultureInfo culture) where T : DataPointDescriptor
		{
			if (entity == null) throw new ArgumentNullException("entity");
			if (builder == null) throw new ArgumentNullException("builder");
			if (culture == null) throw new ArgumentNullException("culture");

			DataPointLocalizationEntity localization = entity.TryGetLocalizedContent(culture);
			if (localization == null) throw new ArgumentOutOfRangeException("culture");

			var instance = builder();
			instance.DataPointId = entity.Hash;
			instance.Access = (DPAccess) entity.AccessId;
			instance.DataType = (CTDataType) entity.DataTypeId;
			instance.FormattingString = entity.FormatExpression;
			instance.GroupId = entity.ParentGroupId;
			instance.IsEnum = entity.Enum != null;
			instance.IsBitField = entity.IsBitField;
			// Role names are read from ReletedRoles here, whereas the non-culture overload reads
			// Roles.
			instance.Roles = entity.ReletedRoles.Select(r => r.Name).ToArray();

			if (entity.DefaultValue != null)
			{
				instance.DefaultValue = entity.DefaultValue.Value;
			}

			if (entity.MaxValue != null)
			{
				instance.MaxValue = entity.MaxValue.Value;
			}

			if (entity.MinValue != null)
			{
				instance.MinValue = entity.MinValue.Value;
			}

			instance.QualifiedName = entity.QualifiedName;
			instance.Name = localization.LocalizedName;

			foreach (var tag in entity.Tags)
			{
				instance.AddTag(tag.AppTag.TagName);
			}

			// A unit is set only for data points not marked deleted, using the culture's unit
			// localization or else DefaultName.
			if (entity.Unit != null && !entity.IsDeleted)
			{
                UnitLocalizationEntity unitLocalization = entity.Unit.TryGetLocalizedContent(culture);
				instance.Unit = unitLocalization == null ? entity.Unit.DefaultName : unitLocalization.LocalizedName;
			}

			GroupEntity parentGroup = entity.ParentGroup;
			if (parentGroup != null)
			{
				instance.SourceId = parentGroup.SourceId;
				GroupLocalizationEntity groupLocalization = parentGroup.TryGetLocalizedContent(culture);
				instance.GroupName = groupLocalization == null ? parentGroup.QualifiedName : groupLocalization.LocalizedName;
			}

			// Bit fields and enumerations are filtered by culture.Name, for example "de-DE",
			// compared as plain strings with the stored Locale.
			instance.BitDescriptors = GetBitFieldDescriptors(entity, culture.Name);
			instance.EnumerationValues = GetEnumerationValues(entity.Enumerations, culture.Name);

			return instance;
		}

		/// <summary>
		/// Returns null, not an empty dictionary, when there is no enumeration collection or no
		/// entry for the culture; two entries with the same EnumIndex in one locale make
		/// Dictionary.Add throw ArgumentException.
		/// </summary>
		private static IDictionary<int, string> GetEnumerationValues(EntityCollection<DPEnumerationEntity> entityEnumerations, string cultureName)
		{
			Dictionary<int, string> enumerationValues = null;

			if (entityEnumerations == null)
				return enumerationValues;

			// The Where query is lazy, so Count() and the foreach below each enumerate the
			// collection.
			IEnumerable<DPEnumerationEntity> localeEnumerationEntities = entityEnumerations.Where(entity => entity.Locale == cultureName);

			if (localeEnumerationEntities == null || localeEnumerationEntities.Count() == 0)
				return enumerationValues;

			enumerationValues = new Dictionary<int, string>();

			foreach (DPEnumerationEntity enumerationEntity in localeEnumerationEntities)
			{
				enumerationValues.Add(enumerationEntity.EnumIndex, enumerationEntity.EnumName);
			}

			return enumerationValues;	
		}

		/// <summary>
		/// Adds one descriptor per localized row whose Locale matches, so a bit field without such
		/// a row is omitted and one with two matching rows appears twice with the same Index; the
		/// result is an array, empty when nothing matches.
		/// </summary>
		private static BitDescriptor[] GetBitFieldDescriptors(DataPointEntity entity, string cultureName)
		{
			var descriptors = new List<BitDescriptor>();

			foreach (var dbBitField in entity.DpBitFields)
			{
				var localBitFields = dbBitField.DpBitFieldsLocalized;
				foreach (var localBitField in localBitFields.Where(a => a.Locale == cultureName))
				{
					DpBitFieldEntity dp = dbBitField;
					descriptors.Add(new BitDescriptor()
					{
						Name = localBitField.Name,
						Description = localBitField.Description,
						FileLink = localBitField.FileLink,
						Index = dp.Index,
						Roles = dp.ReletedRoles.Select(r => r.Name).ToList(),
					});
				}
			}

			return descriptors.ToArray();
		}

		/// <summary>
		/// Only context is null-checked; the copied values overwrite the entity's own fields, and
		/// related tags, roles and units come from context so that equal names resolve through one
		/// shared lookup.
		/// </summary>
		public static void UpdateDataPointEntity(DataPointEntity targetEntity, IDataPointDescriptor sourceDescriptor, CultureInfo targetCulture, SnapshotContext context)
		{
			if (context == null) throw new ArgumentNullException("context");

			targetEntity.Hash = sourceDescriptor.DataPointId;
			// Access and DataType are narrowed to short to fit the entity's id columns.
			targetEntity.AccessId = (short) sourceDescriptor.Access;
			targetEntity.DataTypeId = (short) sourceDescriptor.DataType;
			targetEntity.FormatExpression = sourceDescriptor.FormattingString;
			// Replaces the entity's Enum with a fresh EnumEntity, or null, before
			// SetEnumerationEntities fills it.
			targetEntity.Enum = sourceDescriptor.IsEnum ? new EnumEntity() : null;
			targetEntity.IsBitField = sourceDescriptor.IsBitField;

			// Tags are cleared first so that they reflect only the descriptor's current tags.
			targetEntity.Tags.Clear();
			foreach (string tag in sourceDescriptor.Tags)
			{
				AppTagEntity appTag = context.GetOrCreateAppTag(tag);
				var dataPointTag = new DataPointTagEntity
				{
                    DataPoint = targetEntity,
					AppTag = appTag
				};
			}

			
			// Unlike Tags, existing roles are not cleared here; each role name is resolved through
			// context and passed to AddRole.
			foreach (string roleName in sourceDescriptor.Roles) 
			{
				RoleEntity role = context.GetOrCreateRole(roleName);
				targetEntity.AddRole(role);
			}

			// NaN marks "no value" on the descriptor and is stored as null; for example, a
			// MinValue of NaN clears the column while 0.5 stores 0.5.
			if (double.IsNaN(sourceDescriptor.DefaultValue))
			{
				targetEntity.DefaultValue = null;
			}
			else
			{
				targetEntity.DefaultValue = sourceDescriptor.DefaultValue;
			}

			if (double.IsNaN(sourceDescriptor.MinValue))
			{
				targetEntity.MinValue = null;
			}
			else
			{
				targetEntity.MinValue = sourceDescriptor.MinValue;
			}

			if (double.IsNaN(sourceDescriptor.MaxValue))
			{
				targetEntity.MaxValue = null;
			}
			else
			{
				targetEntity.MaxValue = sourceDescriptor.MaxValue;
			}

			targetEntity.ParentGroupId = sourceDescriptor.GroupId;
			targetEntity.QualifiedName = sourceDescriptor.QualifiedName;

			// Only the localization for targetCulture is created or updated; other cultures keep
			// their rows.
			UpdateDataPointLocalization(targetEntity, sourceDescriptor, targetCulture);
			targetEntity.Unit = context.GetOrCreateUnit(sourceDescriptor.Unit, targetCulture);

			// Runs last because it reuses the Enum set above and names a newly created EnumEntity
			// after the QualifiedName just assigned.
			SetEnumerationEntities(targetEntity, sourceDescriptor);
		}

		/// <summary>
		/// With no enumeration values it returns at once, leaving Enum as UpdateDataPointEntity set
		/// it.
		/// </summary>
		private static void SetEnumerationEntities(DataPointEntity targetEntity, IDataPointDescriptor sourceDescriptor)
		{
			if (sourceDescriptor.EnumerationValues == null || sourceDescriptor.EnumerationValues.Count == 0)
				return;

			// An EnumEntity is created here when values exist but IsEnum was false, so the entity
			// still gets an Enum to attach them to.
			if (targetEntity.Enum == null)
			{
				targetEntity.Enum = new EnumEntity()
				{
					Name = targetEntity.QualifiedName
				};
			}

			targetEntity.Enum.DPEnumeration.Clear();

			foreach (var value in sourceDescriptor.EnumerationValues)
			{
				DPEnumerationEntity enumEnt = new DPEnumerationEntity()
					{
						Enum = targetEntity.Enum,
						EnumName = value.Value,
						EnumIndex = Convert.ToInt16(value.Key)
					};

				targetEntity.Enumerations.Add(enumEnt);
			}
		}

		/// <summary>
		/// Finds the localization for the culture or creates one keyed by DataPointId and culture
		/// name; only the localized name is written.
		/// </summary>
		private static void UpdateDataPointLocalization(DataPointEntity entity, IDataPointDescriptor descriptor, CultureInfo targetCulture)
		{
			if (entity == null) throw new ArgumentNullException("entity");
			if (descriptor == null) throw new ArgumentNullException("descriptor");
			if (targetCulture == null) throw new ArgumentNullException("targetCulture");

			DataPointLocalizationEntity localization = entity.TryGetLocalizedContent(targetCulture);

			if (localization == null)
			{
				localization = new DataPointLocalizationEntity(descriptor.DataPointId, targetCulture.Name);
				entity.Localizations.Add(localization);
			}

			localization.LocalizedName = descriptor.Name;
		}

		internal static DataPointGroup CreateDefaultGroup()
		{
			return new DataPointGroup();
		}

		internal static DataPointDescriptor CreateDefaultDataPointDescriptor()
		{
			return new DataPointDescriptor();
		}

		/// <summary>
		/// Non-culture group mapping: a missing localization gives empty name and description,
		/// several throw, data points are mapped through the two-argument overload including
		/// deleted ones, and children reuse the same builders and flags.
		/// </summary>
		public static DataPointGroup MapGroupEntity(GroupEntity entity, Func<DataPointGroup> groupBuilder, Func<DataPointDescriptor> dataPointBuilder, bool includeDataPoints, bool recursive)
		{
			if (entity == null) throw new ArgumentNullException("entity");

			if (groupBuilder == null) groupBuilder = CreateDefaultGroup;
			if (dataPointBuilder == null) dataPointBuilder = CreateDefaultDataPointDescriptor;

			var instance = groupBuilder();
			instance.GroupId = entity.GroupId;

			GroupLocalizationEntity localization = entity.Localizations.SingleOrDefault();
			instance.GroupName = localization == null ? string.Empty : localization.LocalizedName;
			instance.Description = localization == null ? string.Empty : localization.LocalizedDescription;
			instance.QualifiedName = entity.QualifiedName;
			instance.SourceId = entity.SourceId;

			foreach (GroupTagEntity tag in entity.Tags)
			{
				instance.AddTag(tag.AppTag.TagName);
			}

			if (includeDataPoints)
			{
				foreach (var dataPoint in entity.DataPoints)
				{
					instance.DataPointDescriptors.Add(MapDataPointEntity(dataPoint, dataPointBuilder));
				}
			}

			if (recursive)
			{
				foreach (var child in entity.ChildGroups)
				{
					instance.AddChildGroup(MapGroupEntity(child, groupBuilder, dataPointBuilder, includeDataPoints, true));
				}
			}

			return instance;
		}

		/// <summary>
		/// Uses the default descriptor factory with DataPointGroup as the group type, delegating to
		/// the generic culture-selecting overload.
		/// </summary>
		public static DataPointGroup MapGroupEntity(GroupEntity entity, CultureInfo culture, bool includeDataPoints, bool recursive)
		{
			return MapGroupEntity<DataPointGroup, DataPointDescriptor>(entity, culture, includeDataPoints, recursive, CreateDefaultDataPointDescriptor);
		}

		/// <summary>
		/// Requires a group localization for the culture and throws ArgumentOutOfRangeException
		/// otherwise; groups are created with new() while data points come from func.
		/// </summary>
		public static TGroup MapGroupEntity<TGroup, TDataPoint>(GroupEntity entity, CultureInfo culture, bool includeDataPoints, bool recursive, Func<TDataPoint> func)
			where TGroup : DataPointGroup, new()
			where TDataPoint : DataPointDescriptor, new()
		{
			if (entity == null) throw new ArgumentNullException("entity");
			if (culture == null) throw new ArgumentNullException("culture");
            
			GroupLocalizationEntity localization = entity.TryGetLocalizedContent(culture);
			if (localization == null) throw new ArgumentOutOfRangeException("culture");

			var instance = new TGroup();
			instance.GroupId = entity.GroupId;
			instance.QualifiedName = entity.QualifiedName;
			instance.SourceId = entity.SourceId;

			foreach (var tag in entity.Tags)
			{
				instance.AddTag(tag.AppTag.TagName);
			}

			instance.GroupName = localization.LocalizedName;
			instance.Description = localization.LocalizedDescription;

			if (includeDataPoints)
			{
				foreach (var dataPoint in entity.DataPoints)
				{
					// Deleted data points are left out, unlike the non-culture group overload.
					if(!dataPoint.IsDeleted)
						instance.DataPointDescriptors.Add(MapDataPointEntity(dataPoint, func, culture));
				}
			}

			if (recursive)
			{
				foreach (var child in entity.ChildGroups)
				{
					// Each child must also have a localization for the culture, or the exception
					// propagates and the whole mapping fails.
					instance.AddChildGroup(MapGroupEntity<TGroup, TDataPoint>(child, culture, includeDataPoints, true, func));
				}
			}

			return instance;
		}

		/// <summary>
		/// Writes a group tree back onto entities; with includeDataPoints the data point collection
		/// is rebuilt from descriptors, and with recursive each child group becomes a new TG entity
		/// that is appended to ChildGroups.
		/// </summary>
		public static void UpdateGroupEntity<TG, TDP>(TG entity, IDataPointGroup group, CultureInfo targetLocale, bool includeDataPoints, bool recursive, SnapshotContext context)
			where TG : GroupEntity, new()
			where TDP : DataPointEntity, new()
		{
		    entity.GroupId = group.GroupId;
			entity.QualifiedName = group.QualifiedName;
			entity.SourceId = group.SourceId;

			entity.Tags.Clear();
			foreach (string tag in group.Tags)
			{
				// Tag entities come from context, so the same tag name on many groups resolves
				// through one lookup.
				AppTagEntity appTag = context.GetOrCreateAppTag(tag);
				var groupTag = new GroupTagEntity
				{
					Group = entity,
					AppTag = appTag
				};
				entity.Tags.Add(groupTag);
			}

			entity.ParentGroupId = group.ParentGroup == null
			                       	? null
									: (int?) group.ParentGroup.GroupId;

			UpdateGroupLocalization(entity, group, targetLocale);

			if (includeDataPoints)
			{
				// Existing data point entities are removed and new TDP entities are built from the
				// descriptors rather than matched to existing rows.
				entity.DataPoints.Clear();
				foreach (var descriptor in group.DataPointDescriptors)
				{
					var dataPointEntity = new TDP();
					UpdateDataPointEntity(dataPointEntity, descriptor, targetLocale, context);
					entity.DataPoints.Add(dataPointEntity);
				}
			}

			if(recursive)
			{
				foreach (var childGroup in group.ChildGroups)
				{
					// Each child group gets a fresh TG entity, filled recursively with the same
					// locale, flags and context.
					var childGroupEntity = new TG();
					UpdateGroupEntity<TG, TDP>(childGroupEntity, childGroup, targetLocale, includeDataPoints, true, context);
					entity.ChildGroups.Add(childGroupEntity);
				}
			}
		}

		/// <summary>
		/// Find-or-create by culture; a new localization is keyed by the group's GroupId and the
		/// culture name.
		/// </summary>
		private static void UpdateGroupLocalization(GroupEntity entity, IDataPointGroup group, CultureInfo targetCulture)
		{
			GroupLocalizationEntity localization = entity.TryGetLocalizedContent(targetCulture);
			if (localization == null)
			{
				localization = new GroupLocalizationEntity(group.GroupId, targetCulture.Name);
				entity.Localizations.Add(localization);
			}
			UpdateGroupLocalization(localization, group);
		}

		/// <summary>
		/// Overwrites both the localized name and the description from the group.
		/// </summary>
		private static void UpdateGroupLocalization(GroupLocalizationEntity entity, IDataPointGroup group)
		{
			entity.LocalizedName = group.GroupName;
			entity.LocalizedDescription = group.Description;
		}
	}
}
