using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.Serialization;
using RENLEZA.DataAccess.Entities.FactoryClasses;
using RENLEZA.DataAccess.Entities.HelperClasses;
using RENLEZA.DataAccess.Entities.RelationClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace RENLEZA.DataAccess.Entities.EntityClasses
{
	/// <summary>Entity class which represents the entity 'RelationDpBfRole'.</summary>
	[Serializable]
	public class RelationDpBfRoleEntity : CommonEntityBase, IEntityRoleRelation
	{
		private DpBitFieldEntity _dpBitField;
		private RoleEntity _role;

		public RelationDpBfRoleEntity() : base("RelationDpBfRoleEntity")
		{
			InitClassEmpty(null, null);
		}

		public RelationDpBfRoleEntity(IEntityFields2 fields) : base("RelationDpBfRoleEntity")
		{
			InitClassEmpty(null, fields);
		}

		public RelationDpBfRoleEntity(IValidator validator) : base("RelationDpBfRoleEntity")
		{
			InitClassEmpty(validator, null);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected RelationDpBfRoleEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public static RelationDpBfRoleRelations Relations
		{
			get { return new RelationDpBfRoleRelations(); }
		}

		public static IPrefetchPathElement2 PrefetchPathDpBitField
		{
			get { return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(DpBitFieldEntityFactory))), Relations.DpBitFieldEntityUsingDpBfId, (int)EntityType.RelationDpBfRoleEntity, (int)EntityType.DpBitFieldEntity, 0, null, null, null, null, "DpBitField", RelationType.ManyToOne); }
		}

		public static IPrefetchPathElement2 PrefetchPathRole
		{
			get { return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(RoleEntityFactory))), Relations.RoleEntityUsingRoleId, (int)EntityType.RelationDpBfRoleEntity, (int)EntityType.RoleEntity, 0, null, null, null, null, "Role", RelationType.ManyToOne); }
		}

		public virtual System.Int32 DpBfId
		{
			get { return (System.Int32)GetValue((int)RelationDpBfRoleFieldIndex.DpBfId, true); }
			set { SetValue((int)RelationDpBfRoleFieldIndex.DpBfId, value); }
		}

		public virtual System.Int32 RoleId
		{
			get { return (System.Int32)GetValue((int)RelationDpBfRoleFieldIndex.RoleId, true); }
			set { SetValue((int)RelationDpBfRoleFieldIndex.RoleId, value); }
		}

		public virtual DpBitFieldEntity DpBitField
		{
			get { return _dpBitField; }
			set { SetSingleRelatedEntityNavigator(value, "RelationDpBfRoles", "DpBitField", _dpBitField, true); }
		}

		public virtual RoleEntity Role
		{
			get { return _role; }
			set { SetSingleRelatedEntityNavigator(value, "RelationDpBfRole", "Role", _role, true); }
		}


		protected override void SetRelatedEntityProperty(string propertyName, IEntityCore entity)
		{
			switch(propertyName)
			{
				case "DpBitField": DpBitField = (DpBitFieldEntity)entity; break;
				case "Role": Role = (RoleEntity)entity; break;
				default: OnSetRelatedEntityProperty(propertyName, entity); break;
			}
		}

		protected override void SetRelatedEntity(IEntityCore relatedEntity, string fieldName)
		{
			switch(fieldName)
			{
				case "DpBitField": SetupSyncDpBitField(relatedEntity); break;
				case "Role": SetupSyncRole(relatedEntity); break;
			}
		}

		protected override void UnsetRelatedEntity(IEntityCore relatedEntity, string fieldName, bool signalRelatedEntityManyToOne)
		{
			switch(fieldName)
			{
				case "DpBitField": DesetupSyncDpBitField(false, true); break;
				case "Role": DesetupSyncRole(false, true); break;
			}
		}

		protected override void PerformDesyncSetupFKFieldChange(int fieldIndex)
		{
			switch(fieldIndex)
			{
				case (int)RelationDpBfRoleFieldIndex.DpBfId: DesetupSyncDpBitField(true, false); break;
				case (int)RelationDpBfRoleFieldIndex.RoleId: DesetupSyncRole(true, false); break;
			}
		}

		private void DesetupSyncDpBitField(bool signalRelatedEntity, bool resetFKFields)
		{
			PerformDesetupSyncRelatedEntity(_dpBitField, OnDpBitFieldPropertyChanged, "DpBitField", StaticRelationDpBfRoleRelations.DpBitFieldEntityUsingDpBfIdStatic, true, signalRelatedEntity, "RelationDpBfRoles", resetFKFields, new int[] { (int)RelationDpBfRoleFieldIndex.DpBfId });
			_dpBitField = null;
		}

		private void SetupSyncDpBitField(IEntityCore relatedEntity)
		{
			if(_dpBitField != relatedEntity)
			{
				DesetupSyncDpBitField(true, true);
				_dpBitField = (DpBitFieldEntity)relatedEntity;
				PerformSetupSyncRelatedEntity(_dpBitField, OnDpBitFieldPropertyChanged, "DpBitField", StaticRelationDpBfRoleRelations.DpBitFieldEntityUsingDpBfIdStatic, true, new string[] { });
			}
		}

		private void OnDpBitFieldPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
		}

		private void DesetupSyncRole(bool signalRelatedEntity, bool resetFKFields)
		{
			PerformDesetupSyncRelatedEntity(_role, OnRolePropertyChanged, "Role", StaticRelationDpBfRoleRelations.RoleEntityUsingRoleIdStatic, true, signalRelatedEntity, "RelationDpBfRole", resetFKFields, new int[] { (int)RelationDpBfRoleFieldIndex.RoleId });
			_role = null;
		}

		private void SetupSyncRole(IEntityCore relatedEntity)
		{
			if(_role != relatedEntity)
			{
				DesetupSyncRole(true, true);
				_role = (RoleEntity)relatedEntity;
				PerformSetupSyncRelatedEntity(_role, OnRolePropertyChanged, "Role", StaticRelationDpBfRoleRelations.RoleEntityUsingRoleIdStatic, true, new string[] { });
			}
		}

		private void OnRolePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
		}

		protected override List<IEntity2> GetDependentRelatedEntities()
		{
			List<IEntity2> toReturn = new List<IEntity2>();
			if(_dpBitField != null) toReturn.Add(_dpBitField);
			if(_role != null) toReturn.Add(_role);
			return toReturn;
		}

		protected override List<IEntityRelation> GetAllRelations()
		{
			return new RelationDpBfRoleRelations().GetAllRelations();
		}

		protected override IEntityFactory2 CreateEntityFactory()
		{
			return EntityFactoryCache2.GetEntityFactory(typeof(RelationDpBfRoleEntityFactory));
		}

		protected override int LLBLGenProEntityTypeValue
		{
			get { return (int)EntityType.RelationDpBfRoleEntity; }
		}

		private void InitClassEmpty(IValidator validator, IEntityFields2 fields)
		{
			OnInitializing();
			Fields = fields ?? CreateFields();
			Validator = validator;
			PerformDependencyInjection();
			OnInitClassMembersComplete();
			OnInitialized();
		}
	}
}
