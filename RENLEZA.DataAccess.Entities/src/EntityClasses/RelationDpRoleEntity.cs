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
	/// <summary>Entity class which represents the entity 'RelationDpRole'.</summary>
	[Serializable]
	public class RelationDpRoleEntity : CommonEntityBase, IEntityRoleRelation
	{
		private DataPointEntity _dataPoint;
		private RoleEntity _role;

		public RelationDpRoleEntity() : base("RelationDpRoleEntity")
		{
			InitClassEmpty(null, null);
		}

		public RelationDpRoleEntity(IEntityFields2 fields) : base("RelationDpRoleEntity")
		{
			InitClassEmpty(null, fields);
		}

		public RelationDpRoleEntity(IValidator validator) : base("RelationDpRoleEntity")
		{
			InitClassEmpty(validator, null);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected RelationDpRoleEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public static RelationDpRoleRelations Relations
		{
			get { return new RelationDpRoleRelations(); }
		}

		public static IPrefetchPathElement2 PrefetchPathDataPoint
		{
			get { return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(DataPointEntityFactory))), Relations.DataPointEntityUsingDpId, (int)EntityType.RelationDpRoleEntity, (int)EntityType.DataPointEntity, 0, null, null, null, null, "DataPoint", RelationType.ManyToOne); }
		}

		public static IPrefetchPathElement2 PrefetchPathRole
		{
			get { return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(RoleEntityFactory))), Relations.RoleEntityUsingRoleId, (int)EntityType.RelationDpRoleEntity, (int)EntityType.RoleEntity, 0, null, null, null, null, "Role", RelationType.ManyToOne); }
		}

		public virtual System.Int32 DpId
		{
			get { return (System.Int32)GetValue((int)RelationDpRoleFieldIndex.DpId, true); }
			set { SetValue((int)RelationDpRoleFieldIndex.DpId, value); }
		}

		public virtual System.Int32 RoleId
		{
			get { return (System.Int32)GetValue((int)RelationDpRoleFieldIndex.RoleId, true); }
			set { SetValue((int)RelationDpRoleFieldIndex.RoleId, value); }
		}

		public virtual DataPointEntity DataPoint
		{
			get { return _dataPoint; }
			set { SetSingleRelatedEntityNavigator(value, "RelationDpRole", "DataPoint", _dataPoint, true); }
		}

		public virtual RoleEntity Role
		{
			get { return _role; }
			set { SetSingleRelatedEntityNavigator(value, "RelationDpRole", "Role", _role, true); }
		}


		protected override void SetRelatedEntityProperty(string propertyName, IEntityCore entity)
		{
			switch(propertyName)
			{
				case "DataPoint": DataPoint = (DataPointEntity)entity; break;
				case "Role": Role = (RoleEntity)entity; break;
				default: OnSetRelatedEntityProperty(propertyName, entity); break;
			}
		}

		protected override void SetRelatedEntity(IEntityCore relatedEntity, string fieldName)
		{
			switch(fieldName)
			{
				case "DataPoint": SetupSyncDataPoint(relatedEntity); break;
				case "Role": SetupSyncRole(relatedEntity); break;
			}
		}

		protected override void UnsetRelatedEntity(IEntityCore relatedEntity, string fieldName, bool signalRelatedEntityManyToOne)
		{
			switch(fieldName)
			{
				case "DataPoint": DesetupSyncDataPoint(false, true); break;
				case "Role": DesetupSyncRole(false, true); break;
			}
		}

		protected override void PerformDesyncSetupFKFieldChange(int fieldIndex)
		{
			switch(fieldIndex)
			{
				case (int)RelationDpRoleFieldIndex.DpId: DesetupSyncDataPoint(true, false); break;
				case (int)RelationDpRoleFieldIndex.RoleId: DesetupSyncRole(true, false); break;
			}
		}

		private void DesetupSyncDataPoint(bool signalRelatedEntity, bool resetFKFields)
		{
			PerformDesetupSyncRelatedEntity(_dataPoint, OnDataPointPropertyChanged, "DataPoint", StaticRelationDpRoleRelations.DataPointEntityUsingDpIdStatic, true, signalRelatedEntity, "RelationDpRole", resetFKFields, new int[] { (int)RelationDpRoleFieldIndex.DpId });
			_dataPoint = null;
		}

		private void SetupSyncDataPoint(IEntityCore relatedEntity)
		{
			if(_dataPoint != relatedEntity)
			{
				DesetupSyncDataPoint(true, true);
				_dataPoint = (DataPointEntity)relatedEntity;
				PerformSetupSyncRelatedEntity(_dataPoint, OnDataPointPropertyChanged, "DataPoint", StaticRelationDpRoleRelations.DataPointEntityUsingDpIdStatic, true, new string[] { });
			}
		}

		private void OnDataPointPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
		}

		private void DesetupSyncRole(bool signalRelatedEntity, bool resetFKFields)
		{
			PerformDesetupSyncRelatedEntity(_role, OnRolePropertyChanged, "Role", StaticRelationDpRoleRelations.RoleEntityUsingRoleIdStatic, true, signalRelatedEntity, "RelationDpRole", resetFKFields, new int[] { (int)RelationDpRoleFieldIndex.RoleId });
			_role = null;
		}

		private void SetupSyncRole(IEntityCore relatedEntity)
		{
			if(_role != relatedEntity)
			{
				DesetupSyncRole(true, true);
				_role = (RoleEntity)relatedEntity;
				PerformSetupSyncRelatedEntity(_role, OnRolePropertyChanged, "Role", StaticRelationDpRoleRelations.RoleEntityUsingRoleIdStatic, true, new string[] { });
			}
		}

		private void OnRolePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
		}

		protected override List<IEntity2> GetDependentRelatedEntities()
		{
			List<IEntity2> toReturn = new List<IEntity2>();
			if(_dataPoint != null) toReturn.Add(_dataPoint);
			if(_role != null) toReturn.Add(_role);
			return toReturn;
		}

		protected override List<IEntityRelation> GetAllRelations()
		{
			return new RelationDpRoleRelations().GetAllRelations();
		}

		protected override IEntityFactory2 CreateEntityFactory()
		{
			return EntityFactoryCache2.GetEntityFactory(typeof(RelationDpRoleEntityFactory));
		}

		protected override int LLBLGenProEntityTypeValue
		{
			get { return (int)EntityType.RelationDpRoleEntity; }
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
