using System;
using System.Collections.Generic;
using SD.LLBLGen.Pro.ORMSupportClasses;
using RENLEZA.DataAccess.Entities.FactoryClasses;

using RENLEZA.DataAccess.Entities;
namespace RENLEZA.DataAccess.Entities.FactoryClasses
{
	/// <summary>Class which is used to obtain the IEntityFactory2 instance of an entity defined in this namespace.</summary>
	[Serializable]
	public static class EntityFactoryFactory
	{
		private static Dictionary<Type, IEntityFactory2> _factoryPerType;

		/// <summary>Initializes the <see cref="EntityFactoryFactory"/> class.</summary>
		static EntityFactoryFactory()
		{
			_factoryPerType = new Dictionary<Type, IEntityFactory2>();
			foreach(int i in Enum.GetValues(typeof(RENLEZA.DataAccess.Entities.EntityType)))
			{
				IEntity2 entityToCreateFactoryOf = GeneralEntityFactory.Create((RENLEZA.DataAccess.Entities.EntityType)i);
				_factoryPerType.Add(entityToCreateFactoryOf.GetType(), entityToCreateFactoryOf.GetEntityFactory());
			}
		}
		
		/// <summary>Gets the IEntityFactory2 instance for the entity of type typeOfEntity. If not found, returns null</summary>
		/// <param name="typeOfEntity">the type of the entity for which to retrieve the IEntityFactory2 instance</param>
		/// <returns>the IEntityFactory2 for the requested type or null if not found.</returns>
		public static IEntityFactory2 GetFactory(Type typeOfEntity)
		{
			IEntityFactory2 toReturn = null;
			_factoryPerType.TryGetValue(typeOfEntity, out toReturn);
			return toReturn;
		}
		
		/// <summary>Gets the IEntityFactory2 instance for the entity of the value entityTypeValue. If not found, returns null</summary>
		/// <param name="typeOfEntity">the value of the enum which indicates the type of the entity for which to retrieve the IEntityFactory2 instance</param>
		/// <returns>the IEntityFactory2 for the requested type or null if not found.</returns>
		public static IEntityFactory2 GetFactory(EntityType typeOfEntity)
		{
			return EntityFactoryFactory.GetFactory(GeneralEntityFactory.Create(typeOfEntity).GetType());
		}
	}
}
