#pragma warning disable 1591

namespace RENLEZA.DataAccess.Entities.DatabaseSpecific {
	/// <summary>Actual implementation of the PersistenceInfoProvider, holding the element and field mappings.</summary>
	internal class PersistenceInfoProviderCore : SD.LLBLGen.Pro.ORMSupportClasses.PersistenceInfoProviderBase {
		/// <summary>
		/// Init runs inside the constructor so that every instance has all mappings registered
		/// before any caller can use it.
		/// </summary>
		internal PersistenceInfoProviderCore() {
			Init();
		}
		
		/// <summary>Method which initializes the PersistenceInfoProviderCore</summary>
		private void Init() {
			// The argument 26 equals the number of Init...Mappings calls below: 25 entities plus
			// the one typed view. Keep it in step when an element is added or removed.
			base.InitClass(26);
			// Each call below registers a different element name and reads no state left by
			// another call, so the calls do not depend on one another.
			InitAppAccessRightEntityMappings();
			InitAppLocaleEntityMappings();
			InitAppSourceEntityMappings();
			InitAppTagEntityMappings();
			InitDataPointEntityMappings();
			InitDataPointLocalizationEntityMappings();
			InitDataPointTagEntityMappings();
			InitDataTypeEntityMappings();
			InitDpBitFieldEntityMappings();
			InitDpBitFieldLocalizedEntityMappings();
			InitDPEnumerationEntityMappings();
			InitEnumEntityMappings();
			InitEventEntityMappings();
			InitEventLocalizationEntityMappings();
			InitEventTagEntityMappings();
			InitEventTypeEntityMappings();
			InitGroupEntityMappings();
			InitGroupLocalizationEntityMappings();
			InitGroupTagEntityMappings();
			InitRelationDpBfRoleEntityMappings();
			InitRelationDpRoleEntityMappings();
			InitRoleEntityMappings();
			InitUnitEntityMappings();
			InitUnitLocalizationEntityMappings();
			InitUserDefinedColumnsEntityMappings();
			InitCountChildDataPointsTypedViewMappings();
		}

		/// <summary>Inits AppAccessRightEntity's mappings</summary>
		private void InitAppAccessRightEntityMappings() {
			// The arguments are the element name, catalog, schema, target table or view name, and
			// the number of fields. The count of 2 matches the two field mappings that follow.
			base.AddElementMapping("AppAccessRightEntity", @"CTDATA", @"Default", "DP_ACCESS", 2);
			// The arguments, in order, are: element field name, source column, column-is-nullable
			// flag, database type, max length, scale, precision, identity flag, identity sequence
			// name, type converter, .NET type and field index. Non-string columns pass 0 for
			// length.
			base.AddElementFieldMapping("AppAccessRightEntity", "AccessId", "ACCESS_ID", false, "SmallInt", 0, 0, 0, false, "", null, typeof(System.Int16), 0);
			// The max length of 20 is the VarChar size, so AccessName holds at most 20 characters.
			base.AddElementFieldMapping("AppAccessRightEntity", "AccessName", "ACCESS_NAME", false, "VarChar", 20, 0, 0, false, "", null, typeof(System.String), 1);
		}

		/// <summary>Inits AppLocaleEntity's mappings</summary>
		private void InitAppLocaleEntityMappings() {
			base.AddElementMapping("AppLocaleEntity", @"CTDATA", @"Default", "APP_LOCALE", 2);
			// This key is a VarChar(10) string. Every LOCALE column in the localization mappings
			// below uses the same type and length.
			base.AddElementFieldMapping("AppLocaleEntity", "LocaleId", "LOCALE_ID", false, "VarChar", 10, 0, 0, false, "", null, typeof(System.String), 0);
			base.AddElementFieldMapping("AppLocaleEntity", "LocaleName", "LOCALE_NAME", false, "VarChar", 40, 0, 0, false, "", null, typeof(System.String), 1);
		}

		/// <summary>Inits AppSourceEntity's mappings</summary>
		private void InitAppSourceEntityMappings() {
			base.AddElementMapping("AppSourceEntity", @"CTDATA", @"Default", "APP_SOURCE", 2);
			base.AddElementFieldMapping("AppSourceEntity", "SourceName", "SOURCE_NAME", false, "VarChar", 20, 0, 0, false, "", null, typeof(System.String), 0);
			base.AddElementFieldMapping("AppSourceEntity", "SourceDescription", "SOURCE_DESCRIPTION", false, "VarChar", 200, 0, 0, false, "", null, typeof(System.String), 1);
		}

		/// <summary>Inits AppTagEntity's mappings</summary>
		private void InitAppTagEntityMappings() {
			// The count is 3, so the field indexes run from 0 to 2.
			base.AddElementMapping("AppTagEntity", @"CTDATA", @"Default", "APP_TAG", 3);
			base.AddElementFieldMapping("AppTagEntity", "TagName", "TAG_NAME", false, "VarChar", 20, 0, 0, false, "", null, typeof(System.String), 0);
			base.AddElementFieldMapping("AppTagEntity", "TagDescription", "TAG_DESCRIPTION", false, "VarChar", 200, 0, 0, false, "", null, typeof(System.String), 1);
			// Id is the identity field and takes its value from the GEN_APP_TAG sequence. It still
			// sits at index 2, because the index only records registration order and does not mark
			// the key.
			base.AddElementFieldMapping("AppTagEntity", "Id", "ID", false, "Integer", 0, 0, 0, true, "GEN_APP_TAG", null, typeof(System.Int32), 2);
		}

		/// <summary>Inits DataPointEntity's mappings</summary>
		private void InitDataPointEntityMappings() {
			// This element has 14 fields, so the field mappings below must use indexes 0 through
			// 13 with none skipped or repeated.
			base.AddElementMapping("DataPointEntity", @"CTDATA", @"Default", "DP_DATAPOINT", 14);
			// The element field name Id maps to column DATAPOINT_ID. Its identity flag is true, so
			// the value comes from sequence GEN_DATAPOINT rather than from the caller.
			base.AddElementFieldMapping("DataPointEntity", "Id", "DATAPOINT_ID", false, "Integer", 0, 0, 0, true, "GEN_DATAPOINT", null, typeof(System.Int32), 0);
			// The field name and the column name differ (ParentGroupId versus GROUP_ID). Renaming
			// either side means changing the matching string here.
			base.AddElementFieldMapping("DataPointEntity", "ParentGroupId", "GROUP_ID", false, "Integer", 0, 0, 0, false, "", null, typeof(System.Int32), 1);
			base.AddElementFieldMapping("DataPointEntity", "QualifiedName", "QUALIFIED_NAME", false, "VarChar", 400, 0, 0, false, "", null, typeof(System.String), 2);
			// The nullable flag is true for MinValue, MaxValue and DefaultValue, so these Double
			// columns may be null. Required columns, such as the hash, pass false.
			base.AddElementFieldMapping("DataPointEntity", "MinValue", "MIN_VALUE", true, "Double", 0, 0, 0, false, "", null, typeof(System.Double), 3);
			base.AddElementFieldMapping("DataPointEntity", "MaxValue", "MAX_VALUE", true, "Double", 0, 0, 0, false, "", null, typeof(System.Double), 4);
			// The column is called ACCESS, not ACCESS_ID. The SmallInt/Int16 type matches
			// AppAccessRightEntity.AccessId.
			base.AddElementFieldMapping("DataPointEntity", "AccessId", "ACCESS", false, "SmallInt", 0, 0, 0, false, "", null, typeof(System.Int16), 5);
			base.AddElementFieldMapping("DataPointEntity", "DataTypeId", "DATA_TYPE", false, "SmallInt", 0, 0, 0, false, "", null, typeof(System.Int16), 6);
			// UnitId is a nullable SmallInt of the same Int16 type as UnitEntity.UnitId, so a data
			// point may have no unit.
			base.AddElementFieldMapping("DataPointEntity", "UnitId", "DATAPOINT_UNIT", true, "SmallInt", 0, 0, 0, false, "", null, typeof(System.Int16), 7);
			base.AddElementFieldMapping("DataPointEntity", "FormatExpression", "FORMAT_EXPRESSION", false, "VarChar", 200, 0, 0, false, "", null, typeof(System.String), 8);
			base.AddElementFieldMapping("DataPointEntity", "DefaultValue", "DEFAULT_VALUE", true, "Double", 0, 0, 0, false, "", null, typeof(System.Double), 9);
			// BooleanNumericConverter sits between the entity's boolean value and the SmallInt
			// column. The .NET type given is Int16, the column-side type the converter translates
			// to and from.
			base.AddElementFieldMapping("DataPointEntity", "IsBitField", "IS_BIT_FIELD", false, "SmallInt", 0, 0, 0, false, "", new SD.LLBLGen.Pro.ORMSupportClasses.BooleanNumericConverter(), typeof(System.Int16), 10);
			base.AddElementFieldMapping("DataPointEntity", "Hash", "HASH", false, "Integer", 0, 0, 0, false, "", null, typeof(System.Int32), 11);
			// A max length of 2147483647 (int.MaxValue) is used for every Text column in this
			// class, giving these columns no practical length limit.
			base.AddElementFieldMapping("DataPointEntity", "UserDefinedColumns", "USER_DEFINED_COLUMNS", true, "Text", 2147483647, 0, 0, false, "", null, typeof(System.String), 12);
			// EnumId is nullable here but is the identity key of EnumEntity. Both use Int32.
			base.AddElementFieldMapping("DataPointEntity", "EnumId", "ENUM_ID", true, "Integer", 0, 0, 0, false, "", null, typeof(System.Int32), 13);
		}

		/// <summary>Inits DataPointLocalizationEntity's mappings</summary>
		private void InitDataPointLocalizationEntityMappings() {
			// The localization element has four fields and no identity field, so every value,
			// including the parent id, must be set by the caller.
			base.AddElementMapping("DataPointLocalizationEntity", @"CTDATA", @"Default", "DP_DATAPOINT_LOCALIZED", 4);
			// LocalizedParentId reads the DATAPOINT_ID column, the same column name that
			// DataPointEntity.Id maps to.
			base.AddElementFieldMapping("DataPointLocalizationEntity", "LocalizedParentId", "DATAPOINT_ID", false, "Integer", 0, 0, 0, false, "", null, typeof(System.Int32), 0);
			base.AddElementFieldMapping("DataPointLocalizationEntity", "Locale", "LOCALE", false, "VarChar", 10, 0, 0, false, "", null, typeof(System.String), 1);
			base.AddElementFieldMapping("DataPointLocalizationEntity", "LocalizedName", "DATAPOINT_NAME", false, "VarChar", 100, 0, 0, false, "", null, typeof(System.String), 2);
			// Unlike the bit-field Description below, LocalizedDescription is mapped as not
			// nullable.
			base.AddElementFieldMapping("DataPointLocalizationEntity", "LocalizedDescription", "DATAPOINT_DESCRIPTION", false, "Text", 2147483647, 0, 0, false, "", null, typeof(System.String), 3);
		}

		/// <summary>Inits DataPointTagEntity's mappings</summary>
		private void InitDataPointTagEntityMappings() {
			// Both fields are non-identity Int32 columns. Each row pairs a DATAPOINT_ID with an
			// APP_TAG_ID.
			base.AddElementMapping("DataPointTagEntity", @"CTDATA", @"Default", "DP_TAG", 2);
			base.AddElementFieldMapping("DataPointTagEntity", "DataPointId", "DATAPOINT_ID", false, "Integer", 0, 0, 0, false, "", null, typeof(System.Int32), 0);
			base.AddElementFieldMapping("DataPointTagEntity", "AppTagId", "APP_TAG_ID", false, "Integer", 0, 0, 0, false, "", null, typeof(System.Int32), 1);
		}

		/// <summary>Inits DataTypeEntity's mappings</summary>
		private void InitDataTypeEntityMappings() {
			base.AddElementMapping("DataTypeEntity", @"CTDATA", @"Default", "DP_DATATYPE", 2);
			base.AddElementFieldMapping("DataTypeEntity", "DatatypeId", "DATATYPE_ID", false, "SmallInt", 0, 0, 0, false, "", null, typeof(System.Int16), 0);
			base.AddElementFieldMapping("DataTypeEntity", "DatatypeName", "DATATYPE_NAME", false, "VarChar", 20, 0, 0, false, "", null, typeof(System.String), 1);
		}

		/// <summary>Inits DpBitFieldEntity's mappings</summary>
		private void InitDpBitFieldEntityMappings() {
			// Three fields are registered with indexes 0 to 2.
			base.AddElementMapping("DpBitFieldEntity", @"CTDATA", @"Default", "DP_BIT_FIELD", 3);
			// The identity field comes first here and is filled from sequence GEN_DP_BF.
			base.AddElementFieldMapping("DpBitFieldEntity", "Id", "ID", false, "Integer", 0, 0, 0, true, "GEN_DP_BF", null, typeof(System.Int32), 0);
			base.AddElementFieldMapping("DpBitFieldEntity", "DpId", "DP_ID", false, "Integer", 0, 0, 0, false, "", null, typeof(System.Int32), 1);
			// Index is stored as SmallInt, so its values must fit in Int16 (-32768 to 32767).
			base.AddElementFieldMapping("DpBitFieldEntity", "Index", "INDEX", false, "SmallInt", 0, 0, 0, false, "", null, typeof(System.Int16), 2);
		}

		/// <summary>Inits DpBitFieldLocalizedEntity's mappings</summary>
		private void InitDpBitFieldLocalizedEntityMappings() {
			// Five fields are registered. The nullable Description takes index 0 and the bit-field
			// reference DpBfId takes index 1, which again shows that indexes follow registration
			// order.
			base.AddElementMapping("DpBitFieldLocalizedEntity", @"CTDATA", @"Default", "DP_BIT_FIELD_LOCALIZED", 5);
			base.AddElementFieldMapping("DpBitFieldLocalizedEntity", "Description", "DESCRIPTION", true, "Text", 2147483647, 0, 0, false, "", null, typeof(System.String), 0);
			base.AddElementFieldMapping("DpBitFieldLocalizedEntity", "DpBfId", "DP_BF_ID", false, "Integer", 0, 0, 0, false, "", null, typeof(System.Int32), 1);
			// FileLink and Description are the only nullable fields of this element. Both are
			// Text.
			base.AddElementFieldMapping("DpBitFieldLocalizedEntity", "FileLink", "FILE_LINK", true, "Text", 2147483647, 0, 0, false, "", null, typeof(System.String), 2);
			base.AddElementFieldMapping("DpBitFieldLocalizedEntity", "Locale", "LOCALE", false, "VarChar", 10, 0, 0, false, "", null, typeof(System.String), 3);
			base.AddElementFieldMapping("DpBitFieldLocalizedEntity", "Name", "NAME", false, "VarChar", 256, 0, 0, false, "", null, typeof(System.String), 4);
		}

		/// <summary>Inits DPEnumerationEntity's mappings</summary>
		private void InitDPEnumerationEntityMappings() {
			// Four fields are registered, none of them identity. Locale sits between the enum
			// index and the name at index 2.
			base.AddElementMapping("DPEnumerationEntity", @"CTDATA", @"Default", "DP_ENUMERATIONS", 4);
			base.AddElementFieldMapping("DPEnumerationEntity", "EnumId", "ENUM_ID", false, "Integer", 0, 0, 0, false, "", null, typeof(System.Int32), 0);
			// The column name ENUMINDEX has no underscore, unlike the field name EnumIndex. The
			// mapping string must match the column exactly.
			base.AddElementFieldMapping("DPEnumerationEntity", "EnumIndex", "ENUMINDEX", false, "SmallInt", 0, 0, 0, false, "", null, typeof(System.Int16), 1);
			base.AddElementFieldMapping("DPEnumerationEntity", "Locale", "LOCALE", false, "VarChar", 10, 0, 0, false, "", null, typeof(System.String), 2);
			base.AddElementFieldMapping("DPEnumerationEntity", "EnumName", "ENUM_NAME", false, "VarChar", 255, 0, 0, false, "", null, typeof(System.String), 3);
		}

		/// <summary>Inits EnumEntity's mappings</summary>
		private void InitEnumEntityMappings() {
			base.AddElementMapping("EnumEntity", @"CTDATA", @"Default", "ENUM", 2);
			// EnumId is the identity field and is filled from sequence GEN_ENUM.
			base.AddElementFieldMapping("EnumEntity", "EnumId", "ENUM_ID", false, "Integer", 0, 0, 0, true, "GEN_ENUM", null, typeof(System.Int32), 0);
			base.AddElementFieldMapping("EnumEntity", "Name", "NAME", false, "VarChar", 400, 0, 0, false, "", null, typeof(System.String), 1);
		}

		/// <summary>Inits EventEntity's mappings</summary>
		private void InitEventEntityMappings() {
			// Five fields are registered. Id maps to column EVENT_ID and is filled from sequence
			// GEN_EVENT.
			base.AddElementMapping("EventEntity", @"CTDATA", @"Default", "EVENTS_EVENT", 5);
			base.AddElementFieldMapping("EventEntity", "Id", "EVENT_ID", false, "Integer", 0, 0, 0, true, "GEN_EVENT", null, typeof(System.Int32), 0);
			base.AddElementFieldMapping("EventEntity", "QualifiedName", "QUALIFIED_NAME", false, "VarChar", 400, 0, 0, false, "", null, typeof(System.String), 1);
			base.AddElementFieldMapping("EventEntity", "EventTypeId", "EVENT_TYPE", false, "SmallInt", 0, 0, 0, false, "", null, typeof(System.Int16), 2);
			// SourceId is a nullable VarChar(20) string, the same type and length as
			// AppSourceEntity.SourceName.
			base.AddElementFieldMapping("EventEntity", "SourceId", "EVENT_SOURCE", true, "VarChar", 20, 0, 0, false, "", null, typeof(System.String), 3);
			base.AddElementFieldMapping("EventEntity", "UserDefinedColumns", "USER_DEFINED_COLUMNS", true, "Text", 2147483647, 0, 0, false, "", null, typeof(System.String), 4);
		}

		/// <summary>Inits EventLocalizationEntity's mappings</summary>
		private void InitEventLocalizationEntityMappings() {
			base.AddElementMapping("EventLocalizationEntity", @"CTDATA", @"Default", "EVENTS_EVENT_LOCALIZED", 4);
			// As with data points, LocalizedParentId reads the parent's id column, here EVENT_ID.
			base.AddElementFieldMapping("EventLocalizationEntity", "LocalizedParentId", "EVENT_ID", false, "Integer", 0, 0, 0, false, "", null, typeof(System.Int32), 0);
			base.AddElementFieldMapping("EventLocalizationEntity", "Locale", "LOCALE", false, "VarChar", 10, 0, 0, false, "", null, typeof(System.String), 1);
			// Event names are limited to 50 characters, while data point and group names allow
			// 100.
			base.AddElementFieldMapping("EventLocalizationEntity", "LocalizedName", "EVENT_NAME", false, "VarChar", 50, 0, 0, false, "", null, typeof(System.String), 2);
			base.AddElementFieldMapping("EventLocalizationEntity", "LocalizedDescription", "EVENT_DESCRIPTION", false, "Text", 2147483647, 0, 0, false, "", null, typeof(System.String), 3);
		}

		/// <summary>Inits EventTagEntity's mappings</summary>
		private void InitEventTagEntityMappings() {
			// This is a two-column element of non-identity Int32 fields: EVENT_ID and APP_TAG_ID.
			base.AddElementMapping("EventTagEntity", @"CTDATA", @"Default", "EVENT_TAG", 2);
			base.AddElementFieldMapping("EventTagEntity", "EventId", "EVENT_ID", false, "Integer", 0, 0, 0, false, "", null, typeof(System.Int32), 0);
			base.AddElementFieldMapping("EventTagEntity", "AppTagId", "APP_TAG_ID", false, "Integer", 0, 0, 0, false, "", null, typeof(System.Int32), 1);
		}

		/// <summary>Inits EventTypeEntity's mappings</summary>
		private void InitEventTypeEntityMappings() {
			base.AddElementMapping("EventTypeEntity", @"CTDATA", @"Default", "EVENTS_EVENTTYPE", 2);
			// EventTypeId is not an identity field, so its SmallInt value must be supplied when a
			// row is created.
			base.AddElementFieldMapping("EventTypeEntity", "EventTypeId", "EVENTTYPE_ID", false, "SmallInt", 0, 0, 0, false, "", null, typeof(System.Int16), 0);
			base.AddElementFieldMapping("EventTypeEntity", "Name", "NAME", false, "VarChar", 20, 0, 0, false, "", null, typeof(System.String), 1);
		}

		/// <summary>Inits GroupEntity's mappings</summary>
		private void InitGroupEntityMappings() {
			base.AddElementMapping("GroupEntity", @"CTDATA", @"Default", "DP_GROUP", 5);
			// GroupId is the identity field and is filled from sequence GEN_DPGROUP.
			base.AddElementFieldMapping("GroupEntity", "GroupId", "GROUP_ID", false, "Integer", 0, 0, 0, true, "GEN_DPGROUP", null, typeof(System.Int32), 0);
			// ParentGroupId is nullable here, unlike the field of the same name on
			// DataPointEntity, so a group may have no parent.
			base.AddElementFieldMapping("GroupEntity", "ParentGroupId", "PARENT_GROUP_ID", true, "Integer", 0, 0, 0, false, "", null, typeof(System.Int32), 1);
			base.AddElementFieldMapping("GroupEntity", "QualifiedName", "QUALIFIED_NAME", false, "VarChar", 400, 0, 0, false, "", null, typeof(System.String), 2);
			// SourceId maps to column SOURCE_ID here, while EventEntity maps its SourceId to
			// EVENT_SOURCE.
			base.AddElementFieldMapping("GroupEntity", "SourceId", "SOURCE_ID", true, "VarChar", 20, 0, 0, false, "", null, typeof(System.String), 3);
			base.AddElementFieldMapping("GroupEntity", "UserDefinedColumns", "USER_DEFINED_COLUMNS", true, "Text", 2147483647, 0, 0, false, "", null, typeof(System.String), 4);
		}

		/// <summary>Inits GroupLocalizationEntity's mappings</summary>
		private void InitGroupLocalizationEntityMappings() {
			base.AddElementMapping("GroupLocalizationEntity", @"CTDATA", @"Default", "DP_GROUP_LOCALIZED", 4);
			// LocalizedParentId reads the GROUP_ID column.
			base.AddElementFieldMapping("GroupLocalizationEntity", "LocalizedParentId", "GROUP_ID", false, "Integer", 0, 0, 0, false, "", null, typeof(System.Int32), 0);
			base.AddElementFieldMapping("GroupLocalizationEntity", "Locale", "LOCALE", false, "VarChar", 10, 0, 0, false, "", null, typeof(System.String), 1);
			base.AddElementFieldMapping("GroupLocalizationEntity", "LocalizedName", "GROUP_NAME", false, "VarChar", 100, 0, 0, false, "", null, typeof(System.String), 2);
			base.AddElementFieldMapping("GroupLocalizationEntity", "LocalizedDescription", "GROUP_DESCRIPTION", false, "Text", 2147483647, 0, 0, false, "", null, typeof(System.String), 3);
		}

		/// <summary>Inits GroupTagEntity's mappings</summary>
		private void InitGroupTagEntityMappings() {
			// Three fields are registered: the group reference, the implicit flag and the tag
			// reference.
			base.AddElementMapping("GroupTagEntity", @"CTDATA", @"Default", "GROUP_TAG", 3);
			base.AddElementFieldMapping("GroupTagEntity", "GroupId", "GROUP_ID", false, "Integer", 0, 0, 0, false, "", null, typeof(System.Int32), 0);
			// IsImplicit uses BooleanNumericConverter over a SmallInt column, as IsBitField does
			// on DataPointEntity.
			base.AddElementFieldMapping("GroupTagEntity", "IsImplicit", "IMPLICIT", false, "SmallInt", 0, 0, 0, false, "", new SD.LLBLGen.Pro.ORMSupportClasses.BooleanNumericConverter(), typeof(System.Int16), 1);
			base.AddElementFieldMapping("GroupTagEntity", "AppTagId", "APP_TAG_ID", false, "Integer", 0, 0, 0, false, "", null, typeof(System.Int32), 2);
		}

		/// <summary>Inits RelationDpBfRoleEntity's mappings</summary>
		private void InitRelationDpBfRoleEntityMappings() {
			// This two-column element holds a DP_BF_ID and a ROLE_ID, both non-identity Int32.
			base.AddElementMapping("RelationDpBfRoleEntity", @"CTDATA", @"Default", "RELATION_DP_BF_ROLE", 2);
			base.AddElementFieldMapping("RelationDpBfRoleEntity", "DpBfId", "DP_BF_ID", false, "Integer", 0, 0, 0, false, "", null, typeof(System.Int32), 0);
			base.AddElementFieldMapping("RelationDpBfRoleEntity", "RoleId", "ROLE_ID", false, "Integer", 0, 0, 0, false, "", null, typeof(System.Int32), 1);
		}

		/// <summary>Inits RelationDpRoleEntity's mappings</summary>
		private void InitRelationDpRoleEntityMappings() {
			// This is a two-column element of non-identity Int32 fields: DP_ID and ROLE_ID.
			base.AddElementMapping("RelationDpRoleEntity", @"CTDATA", @"Default", "RELATION_DP_ROLE", 2);
			base.AddElementFieldMapping("RelationDpRoleEntity", "DpId", "DP_ID", false, "Integer", 0, 0, 0, false, "", null, typeof(System.Int32), 0);
			base.AddElementFieldMapping("RelationDpRoleEntity", "RoleId", "ROLE_ID", false, "Integer", 0, 0, 0, false, "", null, typeof(System.Int32), 1);
		}

		/// <summary>Inits RoleEntity's mappings</summary>
		private void InitRoleEntityMappings() {
			base.AddElementMapping("RoleEntity", @"CTDATA", @"Default", "ROLE", 2);
			// Id is the identity field and is filled from sequence GEN_ROLE. Role names allow up
			// to 128 characters.
			base.AddElementFieldMapping("RoleEntity", "Id", "ID", false, "Integer", 0, 0, 0, true, "GEN_ROLE", null, typeof(System.Int32), 0);
			base.AddElementFieldMapping("RoleEntity", "Name", "NAME", false, "VarChar", 128, 0, 0, false, "", null, typeof(System.String), 1);
		}

		/// <summary>Inits UnitEntity's mappings</summary>
		private void InitUnitEntityMappings() {
			base.AddElementMapping("UnitEntity", @"CTDATA", @"Default", "DP_UNIT", 2);
			// UnitId is a SmallInt identity filled from GEN_UNIT, so generated values must stay
			// within the Int16 range.
			base.AddElementFieldMapping("UnitEntity", "UnitId", "UNIT_ID", false, "SmallInt", 0, 0, 0, true, "GEN_UNIT", null, typeof(System.Int16), 0);
			base.AddElementFieldMapping("UnitEntity", "DefaultName", "DEFAULT_NAME", false, "VarChar", 20, 0, 0, false, "", null, typeof(System.String), 1);
		}

		/// <summary>Inits UnitLocalizationEntity's mappings</summary>
		private void InitUnitLocalizationEntityMappings() {
			base.AddElementMapping("UnitLocalizationEntity", @"CTDATA", @"Default", "DP_UNIT_LOCALIZED", 3);
			// LocalizedParentId reads UNIT_ID and uses Int16, matching UnitEntity.UnitId.
			base.AddElementFieldMapping("UnitLocalizationEntity", "LocalizedParentId", "UNIT_ID", false, "SmallInt", 0, 0, 0, false, "", null, typeof(System.Int16), 0);
			base.AddElementFieldMapping("UnitLocalizationEntity", "Locale", "LOCALE", false, "VarChar", 10, 0, 0, false, "", null, typeof(System.String), 1);
			// Localized unit names are limited to 20 characters, the same as
			// UnitEntity.DefaultName.
			base.AddElementFieldMapping("UnitLocalizationEntity", "LocalizedName", "UNIT_NAME", false, "VarChar", 20, 0, 0, false, "", null, typeof(System.String), 2);
		}

		/// <summary>Inits UserDefinedColumnsEntity's mappings</summary>
		private void InitUserDefinedColumnsEntityMappings() {
			base.AddElementMapping("UserDefinedColumnsEntity", @"CTDATA", @"Default", "USER_DEFINED_COLUMNS", 2);
			// Id is not an identity field here, so callers must provide it.
			base.AddElementFieldMapping("UserDefinedColumnsEntity", "Id", "ID", false, "Integer", 0, 0, 0, false, "", null, typeof(System.Int32), 0);
			// The field name UserDefinedColumns maps to column COLUMN_DEFINITION, not to a column
			// of the same name as in the other elements.
			base.AddElementFieldMapping("UserDefinedColumnsEntity", "UserDefinedColumns", "COLUMN_DEFINITION", false, "Text", 2147483647, 0, 0, false, "", null, typeof(System.String), 1);
		}

		/// <summary>Inits CountChildDataPointsTypedView's mappings</summary>
		private void InitCountChildDataPointsTypedViewMappings() {
			// The typed view is registered through the same calls as the entities. Its target is
			// VDP_COUNT_CHILDDATAPOINTS, and it declares 2 fields.
			base.AddElementMapping("CountChildDataPointsTypedView", @"CTDATA", @"Default", "VDP_COUNT_CHILDDATAPOINTS", 2);
			// Neither view field is an identity, and no sequence name is given.
			base.AddElementFieldMapping("CountChildDataPointsTypedView", "GroupId", "GROUP_ID", false, "Integer", 0, 0, 0, false, string.Empty, null, typeof(System.Int32), 0);
			// DataPointCount reads the DATAPOINTS column and is mapped as a non-nullable Int32.
			base.AddElementFieldMapping("CountChildDataPointsTypedView", "DataPointCount", "DATAPOINTS", false, "Integer", 0, 0, 0, false, string.Empty, null, typeof(System.Int32), 1);
		}
	}
}

#pragma warning restore 1591
