using System;
using SD.LLBLGen.Pro.ORMSupportClasses;
using SD.LLBLGen.Pro.QuerySpec;
using RENLEZA.DataAccess.Entities.FactoryClasses;
using RENLEZA.DataAccess.Entities.HelperClasses;

using RENLEZA.DataAccess.Entities;
using RENLEZA.DataAccess.Entities.EntityClasses;
using RENLEZA.DataAccess.Entities.RelationClasses;
using RENLEZA.DataAccess.Entities.FactoryClasses;

namespace RENLEZA.DataAccess.Entities.FactoryClasses
{
	/// <summary>
	/// Singleton factory to produce queries and fields. This is potentially the preferred overload for quickly creating EntityField2 / DynamicQuery objects.
	/// </summary>
	public class QueryFactory
	{
		private int _aliasCounter;
		
		/// <summary>Creates a new IDynamicQuery object</summary>
		/// <returns>an IDynamicQuery object: DynamicQuery without an alias, and thus for a one part query.</returns>
		public DynamicQuery Create()
		{
			return Create(String.Empty);
		}
		
		/// <summary>Creates a new IDynamicQuery object, using the alias specified</summary>
		/// <param name="alias">Alias to use in the query. Can be used for self-joining</param>
		/// <returns>an IDynamicQuery object set up for the entity with the entity type Id passed in.</returns>
		public DynamicQuery Create(string alias)
		{
			return new DynamicQuery(new ElementCreator(), alias, GetNextAliasCounterValue());
		}

		/// <summary>Creates a new EntityQuery object, which can produce IQuery instances for the entityType passed in.</summary>
		/// <typeparam name="TEntity">The type of the entity of which the query has to be created</typeparam>
		/// <returns>an EntityQuery object which produces IQuery instances for the entity type passed in</returns>
		public EntityQuery<TEntity> Create<TEntity>() where TEntity:IEntityCore
		{
			return this.Create<TEntity>(String.Empty);
		}

		/// <summary>Creates a new EntityQuery object, which can produce IQuery instances for the entityType passed in.</summary>
		/// <typeparam name="TEntity">The type of the entity of which the query has to be created</typeparam>
		/// <param name="alias">Alias to use in the query. Can be used for self-joining</param>
		/// <returns>an EntityQuery object which produces IQuery instances for the entity type passed in</returns>
		public EntityQuery<TEntity> Create<TEntity>(string alias) where TEntity:IEntityCore
		{
			return new EntityQuery<TEntity>(new ElementCreator(), alias, GetNextAliasCounterValue());
		}

		/// <summary>Creates a new DynamicQuery object which represents a field with name fieldName. This can be used as a projection: e.g. SELECT projectedField FROM query.</summary>
		/// <param name="fieldName">Name of the field.</param>
		/// <returns>An instance of DynamicQuery, representing a field with name fieldName. </returns>
		public EntityField2 Field(string fieldName)
		{
			return this.Field<object>(String.Empty, fieldName);
		}

		/// <summary>Creates a new DynamicQuery object which represents a field with name fieldName. This can be used as a projection: e.g. SELECT projectedField FROM query.</summary>
		/// <param name="targetAlias">The target alias.</param>
		/// <param name="fieldName">Name of the field.</param>
		public EntityField2 Field(string targetAlias, string fieldName)
		{
			return this.Field<object>(targetAlias, fieldName);
		}

		/// <summary>Creates a new DynamicQuery object which represents a field with name fieldName of type TValue. This can be used as a projection: e.g. SELECT projectedField FROM query.</summary>
		/// <typeparam name="TValue">The type of the value."/></typeparam>
		/// <param name="fieldName">Name of the field.</param>
		/// <returns>An instance of DynamicQuery, representing a field with name fieldName. </returns>
		public EntityField2 Field<TValue>(string fieldName)
		{
			return this.Field<TValue>(String.Empty, fieldName);
		}

		/// <summary>Creates a new DynamicQuery object which represents a field with name fieldName of type TValue. This can be used as a projection: e.g. SELECT projectedField FROM query.</summary>
		/// <typeparam name="TValue">The type of the value."/></typeparam>
		/// <param name="targetAlias">The target alias, e.g. the alias of entity query or dynamic query.</param>
		/// <param name="fieldName">Name of the field.</param>
		/// <returns>An instance of DynamicQuery, representing a field with name fieldName. </returns>
		public EntityField2 Field<TValue>(string targetAlias, string fieldName)
		{
			return new EntityField2(fieldName, targetAlias, typeof(TValue));
		}

		/// <summary>Gets the next alias counter value.</summary>
		private int GetNextAliasCounterValue()
		{
			_aliasCounter++;
			return _aliasCounter;
		}
		/// <summary>Gets the AppAccessRight query construction helper object which will produce IQuery instances for the AppAccessRightEntity type.</summary>
		public EntityQuery<AppAccessRightEntity> AppAccessRight {  get { return this.Create<AppAccessRightEntity>(); } }
		
		/// <summary>Gets the AppLocale query construction helper object which will produce IQuery instances for the AppLocaleEntity type.</summary>
		public EntityQuery<AppLocaleEntity> AppLocale {  get { return this.Create<AppLocaleEntity>(); } }
		
		/// <summary>Gets the AppSource query construction helper object which will produce IQuery instances for the AppSourceEntity type.</summary>
		public EntityQuery<AppSourceEntity> AppSource {  get { return this.Create<AppSourceEntity>(); } }
		
		/// <summary>Gets the AppTag query construction helper object which will produce IQuery instances for the AppTagEntity type.</summary>
		public EntityQuery<AppTagEntity> AppTag {  get { return this.Create<AppTagEntity>(); } }
		
		/// <summary>Gets the DataPoint query construction helper object which will produce IQuery instances for the DataPointEntity type.</summary>
		public EntityQuery<DataPointEntity> DataPoint {  get { return this.Create<DataPointEntity>(); } }
		
		/// <summary>Gets the DataPointLocalization query construction helper object which will produce IQuery instances for the DataPointLocalizationEntity type.</summary>
		public EntityQuery<DataPointLocalizationEntity> DataPointLocalization {  get { return this.Create<DataPointLocalizationEntity>(); } }
		
		/// <summary>Gets the DataPointTag query construction helper object which will produce IQuery instances for the DataPointTagEntity type.</summary>
		public EntityQuery<DataPointTagEntity> DataPointTag {  get { return this.Create<DataPointTagEntity>(); } }
		
		/// <summary>Gets the DataType query construction helper object which will produce IQuery instances for the DataTypeEntity type.</summary>
		public EntityQuery<DataTypeEntity> DataType {  get { return this.Create<DataTypeEntity>(); } }
		
		/// <summary>Gets the DpBitField query construction helper object which will produce IQuery instances for the DpBitFieldEntity type.</summary>
		public EntityQuery<DpBitFieldEntity> DpBitField {  get { return this.Create<DpBitFieldEntity>(); } }
		
		/// <summary>Gets the DpBitFieldLocalized query construction helper object which will produce IQuery instances for the DpBitFieldLocalizedEntity type.</summary>
		public EntityQuery<DpBitFieldLocalizedEntity> DpBitFieldLocalized {  get { return this.Create<DpBitFieldLocalizedEntity>(); } }
		
		/// <summary>Gets the DPEnumeration query construction helper object which will produce IQuery instances for the DPEnumerationEntity type.</summary>
		public EntityQuery<DPEnumerationEntity> DPEnumeration {  get { return this.Create<DPEnumerationEntity>(); } }
		
		/// <summary>Gets the Enum query construction helper object which will produce IQuery instances for the EnumEntity type.</summary>
		public EntityQuery<EnumEntity> Enum {  get { return this.Create<EnumEntity>(); } }
		
		/// <summary>Gets the Event query construction helper object which will produce IQuery instances for the EventEntity type.</summary>
		public EntityQuery<EventEntity> Event {  get { return this.Create<EventEntity>(); } }
		
		/// <summary>Gets the EventLocalization query construction helper object which will produce IQuery instances for the EventLocalizationEntity type.</summary>
		public EntityQuery<EventLocalizationEntity> EventLocalization {  get { return this.Create<EventLocalizationEntity>(); } }
		
		/// <summary>Gets the EventTag query construction helper object which will produce IQuery instances for the EventTagEntity type.</summary>
		public EntityQuery<EventTagEntity> EventTag {  get { return this.Create<EventTagEntity>(); } }
		
		/// <summary>Gets the EventType query construction helper object which will produce IQuery instances for the EventTypeEntity type.</summary>
		public EntityQuery<EventTypeEntity> EventType {  get { return this.Create<EventTypeEntity>(); } }
		
		/// <summary>Gets the Group query construction helper object which will produce IQuery instances for the GroupEntity type.</summary>
		public EntityQuery<GroupEntity> Group {  get { return this.Create<GroupEntity>(); } }
		
		/// <summary>Gets the GroupLocalization query construction helper object which will produce IQuery instances for the GroupLocalizationEntity type.</summary>
		public EntityQuery<GroupLocalizationEntity> GroupLocalization {  get { return this.Create<GroupLocalizationEntity>(); } }
		
		/// <summary>Gets the GroupTag query construction helper object which will produce IQuery instances for the GroupTagEntity type.</summary>
		public EntityQuery<GroupTagEntity> GroupTag {  get { return this.Create<GroupTagEntity>(); } }
		
		/// <summary>Gets the RelationDpBfRole query construction helper object which will produce IQuery instances for the RelationDpBfRoleEntity type.</summary>
		public EntityQuery<RelationDpBfRoleEntity> RelationDpBfRole {  get { return this.Create<RelationDpBfRoleEntity>(); } }
		
		/// <summary>Gets the RelationDpRole query construction helper object which will produce IQuery instances for the RelationDpRoleEntity type.</summary>
		public EntityQuery<RelationDpRoleEntity> RelationDpRole {  get { return this.Create<RelationDpRoleEntity>(); } }
		
		/// <summary>Gets the Role query construction helper object which will produce IQuery instances for the RoleEntity type.</summary>
		public EntityQuery<RoleEntity> Role {  get { return this.Create<RoleEntity>(); } }
		
		/// <summary>Gets the Unit query construction helper object which will produce IQuery instances for the UnitEntity type.</summary>
		public EntityQuery<UnitEntity> Unit {  get { return this.Create<UnitEntity>(); } }
		
		/// <summary>Gets the UnitLocalization query construction helper object which will produce IQuery instances for the UnitLocalizationEntity type.</summary>
		public EntityQuery<UnitLocalizationEntity> UnitLocalization {  get { return this.Create<UnitLocalizationEntity>(); } }
		
		/// <summary>Gets the UserDefinedColumns query construction helper object which will produce IQuery instances for the UserDefinedColumnsEntity type.</summary>
		public EntityQuery<UserDefinedColumnsEntity> UserDefinedColumns {  get { return this.Create<UserDefinedColumnsEntity>(); } }
	}
}
