using System;
using System.Collections.Generic;
using RENLEZA.DataAccess.Entities.HelperClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;

using RENLEZA.DataAccess.Entities;
using RENLEZA.DataAccess.Entities;
namespace RENLEZA.DataAccess.Entities.FactoryClasses
{
	/// <summary>Factory class for IEntityFields2 objects.</summary>
	public static class EntityFieldsFactory
	{
		private static readonly Dictionary<EntityType, string> _entityTypeNamesCache;

		///<summary>CTor</summary>
		static EntityFieldsFactory()
		{
			_entityTypeNamesCache = new Dictionary<EntityType, string>();
			foreach(EntityType entityTypeValue in Enum.GetValues(typeof(EntityType)))
			{
				_entityTypeNamesCache.Add(entityTypeValue, Enum.GetName(typeof(EntityType), entityTypeValue));
			}
		}


		/// <summary>Creates an IEntityFields2 object for the entity fields of entity with type relatedEntityType</summary>
		/// <param name="relatedEntityType">EntityType of the entity to create the fields object for.</param>
		/// <returns>The IEntityFields2 object for the entity fields of the requested entity</returns>
		public static IEntityFields2 CreateEntityFieldsObject(EntityType relatedEntityType)
		{
			return FieldInfoProviderSingleton.GetInstance().GetEntityFields(InheritanceInfoProviderSingleton.GetInstance(), _entityTypeNamesCache[relatedEntityType]);
		}

		/// <summary>Creates an IEntityFields2 object for an entity, specified by its name</summary>
		/// <param name="entityName">Name of the entity for which the entity fields have to be created.</param>
		/// <returns>The array of IEntityFieldCore objects for the entity fields of the requested entity</returns>
		internal static IEntityFieldCore[] CreateFields(string entityName)
		{
			return FieldInfoProviderSingleton.GetInstance().GetEntityFieldsArray(entityName);
		}


				
		/// <summary>Creates an IEntityFields2 object for the typed view fields of typedview with type relatedTypedViewType</summary>
		/// <param name="relatedTypedViewType">TypedViewType of the typeview to create the fields object for.</param>
		/// <returns>The IEntityFields2 object for the typed view fields of the requested typed view</returns>
		public static IEntityFields2 CreateTypedViewEntityFieldsObject(TypedViewType relatedTypedViewType)
		{
			IEntityFields2 toReturn = null;
			switch(relatedTypedViewType)
			{
				case TypedViewType.CountChildDataPointsTypedView:
					toReturn = CreateCountChildDataPointsTypedViewEntityFields();
					break;
				default:
					break;
			}
			return toReturn;
		}
		
		private static IEntityFields2 CreateCountChildDataPointsTypedViewEntityFields()
		{
			IEntityFields2 fields = new EntityFields2(2, null, FieldInfoProviderSingleton.GetInstance().GetFieldIndexes("CountChildDataPointsTypedView"));
			for(int i = 0; i < 2; i++)
			{
				fields[i] = EntityFieldFactory.Create((CountChildDataPointsFieldIndex)i);
			}
			return fields;
		}
	}
}
