namespace RENLEZA.DataAccess.Entities
{
	/// <summary>
	/// Enum for entity type names
	/// </summary>
	public enum EntityType : int
	{
		/// <summary>AppAccessRightEntity</summary>
		AppAccessRightEntity,
		/// <summary>AppLocaleEntity</summary>
		AppLocaleEntity,
		/// <summary>AppSourceEntity</summary>
		AppSourceEntity,
		/// <summary>AppTagEntity</summary>
		AppTagEntity,
		/// <summary>DataPointEntity</summary>
		DataPointEntity,
		/// <summary>DataPointLocalizationEntity</summary>
		DataPointLocalizationEntity,
		/// <summary>DataPointTagEntity</summary>
		DataPointTagEntity,
		/// <summary>DataTypeEntity</summary>
		DataTypeEntity,
		/// <summary>DpBitFieldEntity</summary>
		DpBitFieldEntity,
		/// <summary>DpBitFieldLocalizedEntity</summary>
		DpBitFieldLocalizedEntity,
		/// <summary>DPEnumerationEntity</summary>
		DPEnumerationEntity,
		/// <summary>EnumEntity</summary>
		EnumEntity,
		/// <summary>EventEntity</summary>
		EventEntity,
		/// <summary>EventLocalizationEntity</summary>
		EventLocalizationEntity,
		/// <summary>EventTagEntity</summary>
		EventTagEntity,
		/// <summary>EventTypeEntity</summary>
		EventTypeEntity,
		/// <summary>GroupEntity</summary>
		GroupEntity,
		/// <summary>GroupLocalizationEntity</summary>
		GroupLocalizationEntity,
		/// <summary>GroupTagEntity</summary>
		GroupTagEntity,
		/// <summary>RelationDpBfRoleEntity</summary>
		RelationDpBfRoleEntity,
		/// <summary>RelationDpRoleEntity</summary>
		RelationDpRoleEntity,
		/// <summary>RoleEntity</summary>
		RoleEntity,
		/// <summary>UnitEntity</summary>
		UnitEntity,
		/// <summary>UnitLocalizationEntity</summary>
		UnitLocalizationEntity,
		/// <summary>UserDefinedColumnsEntity</summary>
		UserDefinedColumnsEntity,
	}
}
