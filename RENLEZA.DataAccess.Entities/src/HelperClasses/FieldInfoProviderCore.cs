/*
 * Builds the ORM field metadata store for 25 entities and one typed view by feeding the LLBLGen
 * FieldInfoProviderBase. The constructor runs Init, which first sizes the store and then calls one
 * method per element. Each method links a FieldIndex enum type to an element name, then adds one
 * entry per field giving its .NET type, its key and nullability flags, its enum index and its
 * maximum length. Only after every element is registered does Init ask the base class to build the
 * final per-element structures, using the inheritance provider singleton. The element name string
 * is the shared key across these calls, so it must be spelled the same in every call for an
 * element.
 */
using System;
using SD.LLBLGen.Pro.ORMSupportClasses;
using RENLEZA.DataAccess.Entities.FactoryClasses;

namespace RENLEZA.DataAccess.Entities.HelperClasses
{
	/// <summary>Singleton implementation of the FieldInfoProviderCore</summary>
	internal class FieldInfoProviderCore : FieldInfoProviderBase
	{
		/// <summary>Initializes a new instance of the <see cref="FieldInfoProviderCore"/> class.</summary>
		internal FieldInfoProviderCore()
		{
			// Init runs inside the constructor, so an instance is fully populated before any
			// caller can query it, and there is no separate setup call to remember.
			Init();
		}

		/// <summary>Method which initializes the internal datastores</summary>
		private void Init()
		{
			// The 26 passed here equals the number of element initializers called below: 25
			// entities plus the CountChildDataPoints typed view. Adding or removing an element
			// means changing this number too.
			InitClass(26);
			// These element calls do not depend on each other, so their order here is free. All of
			// them must still come before the structure construction at the end.
			InitAppAccessRightEntityInfos();
			InitAppLocaleEntityInfos();
			InitAppSourceEntityInfos();
			InitAppTagEntityInfos();
			InitDataPointEntityInfos();
			InitDataPointLocalizationEntityInfos();
			InitDataPointTagEntityInfos();
			InitDataTypeEntityInfos();
			InitDpBitFieldEntityInfos();
			InitDpBitFieldLocalizedEntityInfos();
			InitDPEnumerationEntityInfos();
			InitEnumEntityInfos();
			InitEventEntityInfos();
			InitEventLocalizationEntityInfos();
			InitEventTagEntityInfos();
			InitEventTypeEntityInfos();
			InitGroupEntityInfos();
			InitGroupLocalizationEntityInfos();
			InitGroupTagEntityInfos();
			InitRelationDpBfRoleEntityInfos();
			InitRelationDpRoleEntityInfos();
			InitRoleEntityInfos();
			InitUnitEntityInfos();
			InitUnitLocalizationEntityInfos();
			InitUserDefinedColumnsEntityInfos();
			InitCountChildDataPointsTypedViewInfos();
			
			// This must stay the last step, because it works on everything registered above; a
			// field added after it would not be part of the built structures. Reaching
			// InheritanceInfoProviderSingleton here also runs that class's static constructor if
			// it has not yet run, which creates its shared provider.
			this.ConstructElementFieldStructures(InheritanceInfoProviderSingleton.GetInstance());
		}

		/// <summary>Inits AppAccessRightEntity's FieldInfo objects</summary>
		private void InitAppAccessRightEntityInfos()
		{
			// The AddElementFieldInfo arguments after the .NET type follow the library's order:
			// primary key, foreign key, read-only, nullable, then the FieldIndex value, maximum
			// length, scale and precision. Non-string fields pass 0 for length, and every field in
			// this file passes 0 for scale and precision. AccessId is a primary key without the
			// read-only flag, unlike AppTagEntity's Id.
			base.AddFieldIndexEnumForElementName(typeof(AppAccessRightFieldIndex), "AppAccessRightEntity");
			base.AddElementFieldInfo("AppAccessRightEntity", "AccessId", typeof(System.Int16), true, false, false, false,  (int)AppAccessRightFieldIndex.AccessId, 0, 0, 0);
			base.AddElementFieldInfo("AppAccessRightEntity", "AccessName", typeof(System.String), false, false, false, false,  (int)AppAccessRightFieldIndex.AccessName, 20, 0, 0);
		}

		/// <summary>Inits AppLocaleEntity's FieldInfo objects</summary>
		private void InitAppLocaleEntityInfos()
		{
			base.AddFieldIndexEnumForElementName(typeof(AppLocaleFieldIndex), "AppLocaleEntity");
			// LocaleId is a string primary key of length 10. The Locale key fields of the
			// localization entities below use the same length of 10.
			base.AddElementFieldInfo("AppLocaleEntity", "LocaleId", typeof(System.String), true, false, false, false,  (int)AppLocaleFieldIndex.LocaleId, 10, 0, 0);
			base.AddElementFieldInfo("AppLocaleEntity", "LocaleName", typeof(System.String), false, false, false, false,  (int)AppLocaleFieldIndex.LocaleName, 40, 0, 0);
		}

		/// <summary>Inits AppSourceEntity's FieldInfo objects</summary>
		private void InitAppSourceEntityInfos()
		{
			base.AddFieldIndexEnumForElementName(typeof(AppSourceFieldIndex), "AppSourceEntity");
			base.AddElementFieldInfo("AppSourceEntity", "SourceName", typeof(System.String), true, false, false, false,  (int)AppSourceFieldIndex.SourceName, 20, 0, 0);
			base.AddElementFieldInfo("AppSourceEntity", "SourceDescription", typeof(System.String), false, false, false, false,  (int)AppSourceFieldIndex.SourceDescription, 200, 0, 0);
		}

		/// <summary>Inits AppTagEntity's FieldInfo objects</summary>
		private void InitAppTagEntityInfos()
		{
			base.AddFieldIndexEnumForElementName(typeof(AppTagFieldIndex), "AppTagEntity");
			// TagName is registered before Id even though Id is the key. Each call carries its own
			// FieldIndex value, so the order of calls need not follow the enum order.
			base.AddElementFieldInfo("AppTagEntity", "TagName", typeof(System.String), false, false, false, false,  (int)AppTagFieldIndex.TagName, 20, 0, 0);
			base.AddElementFieldInfo("AppTagEntity", "TagDescription", typeof(System.String), false, false, false, false,  (int)AppTagFieldIndex.TagDescription, 200, 0, 0);
			// Id sets both the primary-key and read-only flags. Several other keys use the same
			// pattern: the Id of DataPoint, DpBitField, Event, Role and UserDefinedColumns,
			// GroupId of Group, and UnitId of Unit.
			base.AddElementFieldInfo("AppTagEntity", "Id", typeof(System.Int32), true, false, true, false,  (int)AppTagFieldIndex.Id, 0, 0, 0);
		}

		/// <summary>Inits DataPointEntity's FieldInfo objects</summary>
		private void InitDataPointEntityInfos()
		{
			base.AddFieldIndexEnumForElementName(typeof(DataPointFieldIndex), "DataPointEntity");
			// DataPoint has one read-only Int32 key and five foreign keys. ParentGroupId, AccessId
			// and DataTypeId are required, while UnitId and EnumId are Nullable types with the
			// nullable flag set.
			base.AddElementFieldInfo("DataPointEntity", "Id", typeof(System.Int32), true, false, true, false,  (int)DataPointFieldIndex.Id, 0, 0, 0);
			base.AddElementFieldInfo("DataPointEntity", "ParentGroupId", typeof(System.Int32), false, true, false, false,  (int)DataPointFieldIndex.ParentGroupId, 0, 0, 0);
			base.AddElementFieldInfo("DataPointEntity", "QualifiedName", typeof(System.String), false, false, false, false,  (int)DataPointFieldIndex.QualifiedName, 400, 0, 0);
			// MinValue, MaxValue and DefaultValue are Nullable<Double> and are flagged nullable. A
			// field's .NET type and its nullable flag are both set in this one call, so changing
			// one without the other leaves them out of step.
			base.AddElementFieldInfo("DataPointEntity", "MinValue", typeof(System.Nullable<System.Double>), false, false, false, true,  (int)DataPointFieldIndex.MinValue, 0, 0, 0);
			base.AddElementFieldInfo("DataPointEntity", "MaxValue", typeof(System.Nullable<System.Double>), false, false, false, true,  (int)DataPointFieldIndex.MaxValue, 0, 0, 0);
			// AccessId and DataTypeId are Int16, the same type as the AccessId and DatatypeId keys
			// registered for AppAccessRightEntity and DataTypeEntity.
			base.AddElementFieldInfo("DataPointEntity", "AccessId", typeof(System.Int16), false, true, false, false,  (int)DataPointFieldIndex.AccessId, 0, 0, 0);
			base.AddElementFieldInfo("DataPointEntity", "DataTypeId", typeof(System.Int16), false, true, false, false,  (int)DataPointFieldIndex.DataTypeId, 0, 0, 0);
			base.AddElementFieldInfo("DataPointEntity", "UnitId", typeof(System.Nullable<System.Int16>), false, true, false, true,  (int)DataPointFieldIndex.UnitId, 0, 0, 0);
			base.AddElementFieldInfo("DataPointEntity", "FormatExpression", typeof(System.String), false, false, false, false,  (int)DataPointFieldIndex.FormatExpression, 200, 0, 0);
			base.AddElementFieldInfo("DataPointEntity", "DefaultValue", typeof(System.Nullable<System.Double>), false, false, false, true,  (int)DataPointFieldIndex.DefaultValue, 0, 0, 0);
			base.AddElementFieldInfo("DataPointEntity", "IsBitField", typeof(System.Boolean), false, false, false, false,  (int)DataPointFieldIndex.IsBitField, 0, 0, 0);
			base.AddElementFieldInfo("DataPointEntity", "Hash", typeof(System.Int32), false, false, false, false,  (int)DataPointFieldIndex.Hash, 0, 0, 0);
			// 2147483647 is Int32.MaxValue. It is the length given to every free-text field in
			// this file (UserDefinedColumns, LocalizedDescription, Description and FileLink)
			// instead of a fixed limit. Here the field is also nullable, while the field of the
			// same name in UserDefinedColumnsEntity is not.
			base.AddElementFieldInfo("DataPointEntity", "UserDefinedColumns", typeof(System.String), false, false, false, true,  (int)DataPointFieldIndex.UserDefinedColumns, 2147483647, 0, 0);
			base.AddElementFieldInfo("DataPointEntity", "EnumId", typeof(System.Nullable<System.Int32>), false, true, false, true,  (int)DataPointFieldIndex.EnumId, 0, 0, 0);
		}

		/// <summary>Inits DataPointLocalizationEntity's FieldInfo objects</summary>
		private void InitDataPointLocalizationEntityInfos()
		{
			base.AddFieldIndexEnumForElementName(typeof(DataPointLocalizationFieldIndex), "DataPointLocalizationEntity");
			// The key is composite: LocalizedParentId and Locale are each both primary key and
			// foreign key, so each parent and locale pair identifies one row. The Event, Group and
			// Unit localization entities use the same two-part shape, and DpBitFieldLocalized does
			// too, with DpBfId as the parent part.
			base.AddElementFieldInfo("DataPointLocalizationEntity", "LocalizedParentId", typeof(System.Int32), true, true, false, false,  (int)DataPointLocalizationFieldIndex.LocalizedParentId, 0, 0, 0);
			base.AddElementFieldInfo("DataPointLocalizationEntity", "Locale", typeof(System.String), true, true, false, false,  (int)DataPointLocalizationFieldIndex.Locale, 10, 0, 0);
			// LocalizedName lengths differ by entity: 100 here and for groups, 50 for events, and
			// 20 for units.
			base.AddElementFieldInfo("DataPointLocalizationEntity", "LocalizedName", typeof(System.String), false, false, false, false,  (int)DataPointLocalizationFieldIndex.LocalizedName, 100, 0, 0);
			base.AddElementFieldInfo("DataPointLocalizationEntity", "LocalizedDescription", typeof(System.String), false, false, false, false,  (int)DataPointLocalizationFieldIndex.LocalizedDescription, 2147483647, 0, 0);
		}

		/// <summary>Inits DataPointTagEntity's FieldInfo objects</summary>
		private void InitDataPointTagEntityInfos()
		{
			base.AddFieldIndexEnumForElementName(typeof(DataPointTagFieldIndex), "DataPointTagEntity");
			// This is a pure link entity: both fields form the key, both are foreign keys, and
			// there is no other data. EventTag, RelationDpBfRole and RelationDpRole follow the
			// same pattern, while GroupTag adds one non-key field.
			base.AddElementFieldInfo("DataPointTagEntity", "DataPointId", typeof(System.Int32), true, true, false, false,  (int)DataPointTagFieldIndex.DataPointId, 0, 0, 0);
			base.AddElementFieldInfo("DataPointTagEntity", "AppTagId", typeof(System.Int32), true, true, false, false,  (int)DataPointTagFieldIndex.AppTagId, 0, 0, 0);
		}

		/// <summary>Inits DataTypeEntity's FieldInfo objects</summary>
		private void InitDataTypeEntityInfos()
		{
			base.AddFieldIndexEnumForElementName(typeof(DataTypeFieldIndex), "DataTypeEntity");
			// DatatypeId is spelled with a lower-case t here, unlike DataPointEntity's DataTypeId.
			// Both the name string and the enum member use this spelling, so any rename must
			// change both.
			base.AddElementFieldInfo("DataTypeEntity", "DatatypeId", typeof(System.Int16), true, false, false, false,  (int)DataTypeFieldIndex.DatatypeId, 0, 0, 0);
			base.AddElementFieldInfo("DataTypeEntity", "DatatypeName", typeof(System.String), false, false, false, false,  (int)DataTypeFieldIndex.DatatypeName, 20, 0, 0);
		}

		/// <summary>Inits DpBitFieldEntity's FieldInfo objects</summary>
		private void InitDpBitFieldEntityInfos()
		{
			base.AddFieldIndexEnumForElementName(typeof(DpBitFieldFieldIndex), "DpBitFieldEntity");
			// DpId is a required foreign key. Index is a plain Int16 field with no key role.
			base.AddElementFieldInfo("DpBitFieldEntity", "Id", typeof(System.Int32), true, false, true, false,  (int)DpBitFieldFieldIndex.Id, 0, 0, 0);
			base.AddElementFieldInfo("DpBitFieldEntity", "DpId", typeof(System.Int32), false, true, false, false,  (int)DpBitFieldFieldIndex.DpId, 0, 0, 0);
			base.AddElementFieldInfo("DpBitFieldEntity", "Index", typeof(System.Int16), false, false, false, false,  (int)DpBitFieldFieldIndex.Index, 0, 0, 0);
		}

		/// <summary>Inits DpBitFieldLocalizedEntity's FieldInfo objects</summary>
		private void InitDpBitFieldLocalizedEntityInfos()
		{
			base.AddFieldIndexEnumForElementName(typeof(DpBitFieldLocalizedFieldIndex), "DpBitFieldLocalizedEntity");
			// The fields are not registered in key order. DpBfId and Locale form the composite
			// key, Description and FileLink are nullable strings with length Int32.MaxValue, and
			// Name is required with length 256.
			base.AddElementFieldInfo("DpBitFieldLocalizedEntity", "Description", typeof(System.String), false, false, false, true,  (int)DpBitFieldLocalizedFieldIndex.Description, 2147483647, 0, 0);
			base.AddElementFieldInfo("DpBitFieldLocalizedEntity", "DpBfId", typeof(System.Int32), true, true, false, false,  (int)DpBitFieldLocalizedFieldIndex.DpBfId, 0, 0, 0);
			base.AddElementFieldInfo("DpBitFieldLocalizedEntity", "FileLink", typeof(System.String), false, false, false, true,  (int)DpBitFieldLocalizedFieldIndex.FileLink, 2147483647, 0, 0);
			base.AddElementFieldInfo("DpBitFieldLocalizedEntity", "Locale", typeof(System.String), true, true, false, false,  (int)DpBitFieldLocalizedFieldIndex.Locale, 10, 0, 0);
			base.AddElementFieldInfo("DpBitFieldLocalizedEntity", "Name", typeof(System.String), false, false, false, false,  (int)DpBitFieldLocalizedFieldIndex.Name, 256, 0, 0);
		}

		/// <summary>Inits DPEnumerationEntity's FieldInfo objects</summary>
		private void InitDPEnumerationEntityInfos()
		{
			base.AddFieldIndexEnumForElementName(typeof(DPEnumerationFieldIndex), "DPEnumerationEntity");
			// The key has three parts. EnumId and Locale are also foreign keys, while EnumIndex is
			// a key part with no foreign-key flag.
			base.AddElementFieldInfo("DPEnumerationEntity", "EnumId", typeof(System.Int32), true, true, false, false,  (int)DPEnumerationFieldIndex.EnumId, 0, 0, 0);
			base.AddElementFieldInfo("DPEnumerationEntity", "EnumIndex", typeof(System.Int16), true, false, false, false,  (int)DPEnumerationFieldIndex.EnumIndex, 0, 0, 0);
			base.AddElementFieldInfo("DPEnumerationEntity", "Locale", typeof(System.String), true, true, false, false,  (int)DPEnumerationFieldIndex.Locale, 10, 0, 0);
			base.AddElementFieldInfo("DPEnumerationEntity", "EnumName", typeof(System.String), false, false, false, false,  (int)DPEnumerationFieldIndex.EnumName, 255, 0, 0);
		}

		/// <summary>Inits EnumEntity's FieldInfo objects</summary>
		private void InitEnumEntityInfos()
		{
			base.AddFieldIndexEnumForElementName(typeof(EnumFieldIndex), "EnumEntity");
			// EnumId is a primary key without the read-only flag. DataPointEntity's nullable
			// EnumId and this key are both Int32.
			base.AddElementFieldInfo("EnumEntity", "EnumId", typeof(System.Int32), true, false, false, false,  (int)EnumFieldIndex.EnumId, 0, 0, 0);
			base.AddElementFieldInfo("EnumEntity", "Name", typeof(System.String), false, false, false, false,  (int)EnumFieldIndex.Name, 400, 0, 0);
		}

		/// <summary>Inits EventEntity's FieldInfo objects</summary>
		private void InitEventEntityInfos()
		{
			base.AddFieldIndexEnumForElementName(typeof(EventFieldIndex), "EventEntity");
			// Event repeats DataPoint's pattern of a read-only Int32 Id and a QualifiedName of 400
			// characters.
			base.AddElementFieldInfo("EventEntity", "Id", typeof(System.Int32), true, false, true, false,  (int)EventFieldIndex.Id, 0, 0, 0);
			base.AddElementFieldInfo("EventEntity", "QualifiedName", typeof(System.String), false, false, false, false,  (int)EventFieldIndex.QualifiedName, 400, 0, 0);
			// EventTypeId is an Int16 foreign key, the same type as EventTypeEntity's key.
			base.AddElementFieldInfo("EventEntity", "EventTypeId", typeof(System.Int16), false, true, false, false,  (int)EventFieldIndex.EventTypeId, 0, 0, 0);
			// SourceId is a string foreign key flagged nullable. Its length of 20 equals that of
			// AppSourceEntity's SourceName key, and GroupEntity's SourceId is registered the same
			// way.
			base.AddElementFieldInfo("EventEntity", "SourceId", typeof(System.String), false, true, false, true,  (int)EventFieldIndex.SourceId, 20, 0, 0);
			base.AddElementFieldInfo("EventEntity", "UserDefinedColumns", typeof(System.String), false, false, false, true,  (int)EventFieldIndex.UserDefinedColumns, 2147483647, 0, 0);
		}

		/// <summary>Inits EventLocalizationEntity's FieldInfo objects</summary>
		private void InitEventLocalizationEntityInfos()
		{
			base.AddFieldIndexEnumForElementName(typeof(EventLocalizationFieldIndex), "EventLocalizationEntity");
			base.AddElementFieldInfo("EventLocalizationEntity", "LocalizedParentId", typeof(System.Int32), true, true, false, false,  (int)EventLocalizationFieldIndex.LocalizedParentId, 0, 0, 0);
			base.AddElementFieldInfo("EventLocalizationEntity", "Locale", typeof(System.String), true, true, false, false,  (int)EventLocalizationFieldIndex.Locale, 10, 0, 0);
			base.AddElementFieldInfo("EventLocalizationEntity", "LocalizedName", typeof(System.String), false, false, false, false,  (int)EventLocalizationFieldIndex.LocalizedName, 50, 0, 0);
			base.AddElementFieldInfo("EventLocalizationEntity", "LocalizedDescription", typeof(System.String), false, false, false, false,  (int)EventLocalizationFieldIndex.LocalizedDescription, 2147483647, 0, 0);
		}

		/// <summary>Inits EventTagEntity's FieldInfo objects</summary>
		private void InitEventTagEntityInfos()
		{
			base.AddFieldIndexEnumForElementName(typeof(EventTagFieldIndex), "EventTagEntity");
			base.AddElementFieldInfo("EventTagEntity", "EventId", typeof(System.Int32), true, true, false, false,  (int)EventTagFieldIndex.EventId, 0, 0, 0);
			base.AddElementFieldInfo("EventTagEntity", "AppTagId", typeof(System.Int32), true, true, false, false,  (int)EventTagFieldIndex.AppTagId, 0, 0, 0);
		}

		/// <summary>Inits EventTypeEntity's FieldInfo objects</summary>
		private void InitEventTypeEntityInfos()
		{
			base.AddFieldIndexEnumForElementName(typeof(EventTypeFieldIndex), "EventTypeEntity");
			base.AddElementFieldInfo("EventTypeEntity", "EventTypeId", typeof(System.Int16), true, false, false, false,  (int)EventTypeFieldIndex.EventTypeId, 0, 0, 0);
			base.AddElementFieldInfo("EventTypeEntity", "Name", typeof(System.String), false, false, false, false,  (int)EventTypeFieldIndex.Name, 20, 0, 0);
		}

		/// <summary>Inits GroupEntity's FieldInfo objects</summary>
		private void InitGroupEntityInfos()
		{
			base.AddFieldIndexEnumForElementName(typeof(GroupFieldIndex), "GroupEntity");
			// GroupId is the read-only key. ParentGroupId is a Nullable<Int32> foreign key with
			// the nullable flag set, unlike DataPointEntity's required Int32 ParentGroupId.
			base.AddElementFieldInfo("GroupEntity", "GroupId", typeof(System.Int32), true, false, true, false,  (int)GroupFieldIndex.GroupId, 0, 0, 0);
			base.AddElementFieldInfo("GroupEntity", "ParentGroupId", typeof(System.Nullable<System.Int32>), false, true, false, true,  (int)GroupFieldIndex.ParentGroupId, 0, 0, 0);
			base.AddElementFieldInfo("GroupEntity", "QualifiedName", typeof(System.String), false, false, false, false,  (int)GroupFieldIndex.QualifiedName, 400, 0, 0);
			base.AddElementFieldInfo("GroupEntity", "SourceId", typeof(System.String), false, true, false, true,  (int)GroupFieldIndex.SourceId, 20, 0, 0);
			base.AddElementFieldInfo("GroupEntity", "UserDefinedColumns", typeof(System.String), false, false, false, true,  (int)GroupFieldIndex.UserDefinedColumns, 2147483647, 0, 0);
		}

		/// <summary>Inits GroupLocalizationEntity's FieldInfo objects</summary>
		private void InitGroupLocalizationEntityInfos()
		{
			base.AddFieldIndexEnumForElementName(typeof(GroupLocalizationFieldIndex), "GroupLocalizationEntity");
			base.AddElementFieldInfo("GroupLocalizationEntity", "LocalizedParentId", typeof(System.Int32), true, true, false, false,  (int)GroupLocalizationFieldIndex.LocalizedParentId, 0, 0, 0);
			base.AddElementFieldInfo("GroupLocalizationEntity", "Locale", typeof(System.String), true, true, false, false,  (int)GroupLocalizationFieldIndex.Locale, 10, 0, 0);
			base.AddElementFieldInfo("GroupLocalizationEntity", "LocalizedName", typeof(System.String), false, false, false, false,  (int)GroupLocalizationFieldIndex.LocalizedName, 100, 0, 0);
			base.AddElementFieldInfo("GroupLocalizationEntity", "LocalizedDescription", typeof(System.String), false, false, false, false,  (int)GroupLocalizationFieldIndex.LocalizedDescription, 2147483647, 0, 0);
		}

		/// <summary>Inits GroupTagEntity's FieldInfo objects</summary>
		private void InitGroupTagEntityInfos()
		{
			base.AddFieldIndexEnumForElementName(typeof(GroupTagFieldIndex), "GroupTagEntity");
			base.AddElementFieldInfo("GroupTagEntity", "GroupId", typeof(System.Int32), true, true, false, false,  (int)GroupTagFieldIndex.GroupId, 0, 0, 0);
			// IsImplicit sits between the two key fields in call order. It is neither a key nor
			// flagged nullable.
			base.AddElementFieldInfo("GroupTagEntity", "IsImplicit", typeof(System.Boolean), false, false, false, false,  (int)GroupTagFieldIndex.IsImplicit, 0, 0, 0);
			base.AddElementFieldInfo("GroupTagEntity", "AppTagId", typeof(System.Int32), true, true, false, false,  (int)GroupTagFieldIndex.AppTagId, 0, 0, 0);
		}

		/// <summary>Inits RelationDpBfRoleEntity's FieldInfo objects</summary>
		private void InitRelationDpBfRoleEntityInfos()
		{
			base.AddFieldIndexEnumForElementName(typeof(RelationDpBfRoleFieldIndex), "RelationDpBfRoleEntity");
			base.AddElementFieldInfo("RelationDpBfRoleEntity", "DpBfId", typeof(System.Int32), true, true, false, false,  (int)RelationDpBfRoleFieldIndex.DpBfId, 0, 0, 0);
			// RoleId here and in RelationDpRoleEntity is Int32, the type of RoleEntity's Id.
			base.AddElementFieldInfo("RelationDpBfRoleEntity", "RoleId", typeof(System.Int32), true, true, false, false,  (int)RelationDpBfRoleFieldIndex.RoleId, 0, 0, 0);
		}

		/// <summary>Inits RelationDpRoleEntity's FieldInfo objects</summary>
		private void InitRelationDpRoleEntityInfos()
		{
			base.AddFieldIndexEnumForElementName(typeof(RelationDpRoleFieldIndex), "RelationDpRoleEntity");
			base.AddElementFieldInfo("RelationDpRoleEntity", "DpId", typeof(System.Int32), true, true, false, false,  (int)RelationDpRoleFieldIndex.DpId, 0, 0, 0);
			base.AddElementFieldInfo("RelationDpRoleEntity", "RoleId", typeof(System.Int32), true, true, false, false,  (int)RelationDpRoleFieldIndex.RoleId, 0, 0, 0);
		}

		/// <summary>Inits RoleEntity's FieldInfo objects</summary>
		private void InitRoleEntityInfos()
		{
			base.AddFieldIndexEnumForElementName(typeof(RoleFieldIndex), "RoleEntity");
			base.AddElementFieldInfo("RoleEntity", "Id", typeof(System.Int32), true, false, true, false,  (int)RoleFieldIndex.Id, 0, 0, 0);
			base.AddElementFieldInfo("RoleEntity", "Name", typeof(System.String), false, false, false, false,  (int)RoleFieldIndex.Name, 128, 0, 0);
		}

		/// <summary>Inits UnitEntity's FieldInfo objects</summary>
		private void InitUnitEntityInfos()
		{
			base.AddFieldIndexEnumForElementName(typeof(UnitFieldIndex), "UnitEntity");
			// UnitId is an Int16 read-only key, whereas the other read-only keys in this file are
			// Int32.
			base.AddElementFieldInfo("UnitEntity", "UnitId", typeof(System.Int16), true, false, true, false,  (int)UnitFieldIndex.UnitId, 0, 0, 0);
			base.AddElementFieldInfo("UnitEntity", "DefaultName", typeof(System.String), false, false, false, false,  (int)UnitFieldIndex.DefaultName, 20, 0, 0);
		}

		/// <summary>Inits UnitLocalizationEntity's FieldInfo objects</summary>
		private void InitUnitLocalizationEntityInfos()
		{
			base.AddFieldIndexEnumForElementName(typeof(UnitLocalizationFieldIndex), "UnitLocalizationEntity");
			// LocalizedParentId is Int16 here, in line with UnitEntity's Int16 key, whereas the
			// other localization entities use Int32.
			base.AddElementFieldInfo("UnitLocalizationEntity", "LocalizedParentId", typeof(System.Int16), true, true, false, false,  (int)UnitLocalizationFieldIndex.LocalizedParentId, 0, 0, 0);
			base.AddElementFieldInfo("UnitLocalizationEntity", "Locale", typeof(System.String), true, true, false, false,  (int)UnitLocalizationFieldIndex.Locale, 10, 0, 0);
			base.AddElementFieldInfo("UnitLocalizationEntity", "LocalizedName", typeof(System.String), false, false, false, false,  (int)UnitLocalizationFieldIndex.LocalizedName, 20, 0, 0);
		}

		/// <summary>Inits UserDefinedColumnsEntity's FieldInfo objects</summary>
		private void InitUserDefinedColumnsEntityInfos()
		{
			base.AddFieldIndexEnumForElementName(typeof(UserDefinedColumnsFieldIndex), "UserDefinedColumnsEntity");
			// Unlike the UserDefinedColumns fields of DataPoint, Event and Group, this one is not
			// flagged nullable.
			base.AddElementFieldInfo("UserDefinedColumnsEntity", "Id", typeof(System.Int32), true, false, true, false,  (int)UserDefinedColumnsFieldIndex.Id, 0, 0, 0);
			base.AddElementFieldInfo("UserDefinedColumnsEntity", "UserDefinedColumns", typeof(System.String), false, false, false, false,  (int)UserDefinedColumnsFieldIndex.UserDefinedColumns, 2147483647, 0, 0);
		}

		/// <summary>Inits CountChildDataPointsTypedView's FieldInfo objects</summary>
		private void InitCountChildDataPointsTypedViewInfos()
		{
			base.AddFieldIndexEnumForElementName(typeof(CountChildDataPointsFieldIndex), "CountChildDataPointsTypedView");
			// The typed view has no primary-key or foreign-key fields. Both of its Int32 fields
			// carry only the read-only flag.
			base.AddElementFieldInfo("CountChildDataPointsTypedView", "GroupId", typeof(System.Int32), false, false, true, false,  (int)CountChildDataPointsFieldIndex.GroupId, 0, 0, 0);
			base.AddElementFieldInfo("CountChildDataPointsTypedView", "DataPointCount", typeof(System.Int32), false, false, true, false,  (int)CountChildDataPointsFieldIndex.DataPointCount, 0, 0, 0);
		}
	}
}
