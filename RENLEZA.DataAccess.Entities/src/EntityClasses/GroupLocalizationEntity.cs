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
	/// <summary>Entity class which represents the entity 'GroupLocalization'.</summary>
	[Serializable]
	public class GroupLocalizationEntity : CommonEntityBase, IEntityLocalization
	{
		private AppLocaleEntity _appLocale;
		private GroupEntity _parentGroup;

		public GroupLocalizationEntity() : base("GroupLocalizationEntity")
		{
			InitClassEmpty(null, null);
		}

		public GroupLocalizationEntity(IEntityFields2 fields) : base("GroupLocalizationEntity")
		{
			InitClassEmpty(null, fields);
		}

		public GroupLocalizationEntity(IValidator validator) : base("GroupLocalizationEntity")
		{
			InitClassEmpty(validator, null);
		}

		public GroupLocalizationEntity(System.Int32 localizedParentId, System.String locale) : base("GroupLocalizationEntity")
		{
			InitClassEmpty(null, null);
			this.LocalizedParentId = localizedParentId;
			this.Locale = locale;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected GroupLocalizationEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public static GroupLocalizationRelations Relations
		{
			get { return new GroupLocalizationRelations(); }
		}

		public static IPrefetchPathElement2 PrefetchPathAppLocale
		{
			get { return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(AppLocaleEntityFactory))), Relations.AppLocaleEntityUsingLocale, (int)EntityType.GroupLocalizationEntity, (int)EntityType.AppLocaleEntity, 0, null, null, null, null, "AppLocale", RelationType.ManyToOne); }
		}

		public static IPrefetchPathElement2 PrefetchPathParentGroup
		{
			get { return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(GroupEntityFactory))), Relations.GroupEntityUsingLocalizedParentId, (int)EntityType.GroupLocalizationEntity, (int)EntityType.GroupEntity, 0, null, null, null, null, "ParentGroup", RelationType.ManyToOne); }
		}

		public virtual System.Int32 LocalizedParentId
		{
			get { return (System.Int32)GetValue((int)GroupLocalizationFieldIndex.LocalizedParentId, true); }
			set { SetValue((int)GroupLocalizationFieldIndex.LocalizedParentId, value); }
		}

		public virtual System.String Locale
		{
			get { return (System.String)GetValue((int)GroupLocalizationFieldIndex.Locale, true); }
			set { SetValue((int)GroupLocalizationFieldIndex.Locale, value); }
		}

		public virtual System.String LocalizedName
		{
			get { return (System.String)GetValue((int)GroupLocalizationFieldIndex.LocalizedName, true); }
			set { SetValue((int)GroupLocalizationFieldIndex.LocalizedName, value); }
		}

		public virtual System.String LocalizedDescription
		{
			get { return (System.String)GetValue((int)GroupLocalizationFieldIndex.LocalizedDescription, true); }
			set { SetValue((int)GroupLocalizationFieldIndex.LocalizedDescription, value); }
		}

		public virtual AppLocaleEntity AppLocale
		{
			get { return _appLocale; }
			set { SetSingleRelatedEntityNavigator(value, "GroupLocalizations", "AppLocale", _appLocale, true); }
		}

		public virtual GroupEntity ParentGroup
		{
			get { return _parentGroup; }
			set { SetSingleRelatedEntityNavigator(value, "Localizations", "ParentGroup", _parentGroup, true); }
		}

		/// <summary>The group this text belongs to.</summary>
		public ILocalizableEntity ParentEntity
		{
			get { return ParentGroup; }
		}

		public CultureInfo Culture
		{
			get { return new CultureInfo(Locale); }
		}

		protected override void SetRelatedEntityProperty(string propertyName, IEntityCore entity)
		{
			switch(propertyName)
			{
				case "AppLocale": AppLocale = (AppLocaleEntity)entity; break;
				case "ParentGroup": ParentGroup = (GroupEntity)entity; break;
				default: OnSetRelatedEntityProperty(propertyName, entity); break;
			}
		}

		protected override void SetRelatedEntity(IEntityCore relatedEntity, string fieldName)
		{
			switch(fieldName)
			{
				case "AppLocale": SetupSyncAppLocale(relatedEntity); break;
				case "ParentGroup": SetupSyncParentGroup(relatedEntity); break;
			}
		}

		protected override void UnsetRelatedEntity(IEntityCore relatedEntity, string fieldName, bool signalRelatedEntityManyToOne)
		{
			switch(fieldName)
			{
				case "AppLocale": DesetupSyncAppLocale(false, true); break;
				case "ParentGroup": DesetupSyncParentGroup(false, true); break;
			}
		}

		protected override void PerformDesyncSetupFKFieldChange(int fieldIndex)
		{
			switch(fieldIndex)
			{
				case (int)GroupLocalizationFieldIndex.Locale: DesetupSyncAppLocale(true, false); break;
				case (int)GroupLocalizationFieldIndex.LocalizedParentId: DesetupSyncParentGroup(true, false); break;
			}
		}

		private void DesetupSyncAppLocale(bool signalRelatedEntity, bool resetFKFields)
		{
			PerformDesetupSyncRelatedEntity(_appLocale, OnAppLocalePropertyChanged, "AppLocale", StaticGroupLocalizationRelations.AppLocaleEntityUsingLocaleStatic, true, signalRelatedEntity, "GroupLocalizations", resetFKFields, new int[] { (int)GroupLocalizationFieldIndex.Locale });
			_appLocale = null;
		}

		private void SetupSyncAppLocale(IEntityCore relatedEntity)
		{
			if(_appLocale != relatedEntity)
			{
				DesetupSyncAppLocale(true, true);
				_appLocale = (AppLocaleEntity)relatedEntity;
				PerformSetupSyncRelatedEntity(_appLocale, OnAppLocalePropertyChanged, "AppLocale", StaticGroupLocalizationRelations.AppLocaleEntityUsingLocaleStatic, true, new string[] { });
			}
		}

		private void OnAppLocalePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
		}

		private void DesetupSyncParentGroup(bool signalRelatedEntity, bool resetFKFields)
		{
			PerformDesetupSyncRelatedEntity(_parentGroup, OnParentGroupPropertyChanged, "ParentGroup", StaticGroupLocalizationRelations.GroupEntityUsingLocalizedParentIdStatic, true, signalRelatedEntity, "Localizations", resetFKFields, new int[] { (int)GroupLocalizationFieldIndex.LocalizedParentId });
			_parentGroup = null;
		}

		private void SetupSyncParentGroup(IEntityCore relatedEntity)
		{
			if(_parentGroup != relatedEntity)
			{
				DesetupSyncParentGroup(true, true);
				_parentGroup = (GroupEntity)relatedEntity;
				PerformSetupSyncRelatedEntity(_parentGroup, OnParentGroupPropertyChanged, "ParentGroup", StaticGroupLocalizationRelations.GroupEntityUsingLocalizedParentIdStatic, true, new string[] { });
			}
		}

		private void OnParentGroupPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
		}

		protected override List<IEntity2> GetDependentRelatedEntities()
		{
			List<IEntity2> toReturn = new List<IEntity2>();
			if(_appLocale != null) toReturn.Add(_appLocale);
			if(_parentGroup != null) toReturn.Add(_parentGroup);
			return toReturn;
		}

		protected override List<IEntityRelation> GetAllRelations()
		{
			return new GroupLocalizationRelations().GetAllRelations();
		}

		protected override IEntityFactory2 CreateEntityFactory()
		{
			return EntityFactoryCache2.GetEntityFactory(typeof(GroupLocalizationEntityFactory));
		}

		protected override int LLBLGenProEntityTypeValue
		{
			get { return (int)EntityType.GroupLocalizationEntity; }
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
