/*
 * Turns an EntityType value into a new, empty entity object by picking that type's own factory and
 * asking it to build one. EntityFactoryFactory calls Create once per EntityType value when it
 * starts, and reads the runtime type of each result to fill its type-to-factory map.
 * EntityFactoryFactory.GetFactory(EntityType) also calls it, creating a throwaway entity just to
 * find that type. So each enum value needs a matching case here for those lookups to work.
 */
using System;
using SD.LLBLGen.Pro.ORMSupportClasses;
using SD.LLBLGen.Pro.LinqSupportClasses;
using SD.LLBLGen.Pro.QuerySpec;
using RENLEZA.DataAccess.Entities.FactoryClasses;
using RENLEZA.DataAccess.Entities.HelperClasses;

using RENLEZA.DataAccess.Entities;
namespace RENLEZA.DataAccess.Entities.FactoryClasses
{
	/// <summary>Factory class for IEntity2 instances of the type specified by the parameter entityTypeToCreate</summary>
	[Serializable]
	public class GeneralEntityFactory
	{
		/// <summary>Creates a new IEntity2 instance for the type specified by the parameter entityTypeToCreate</summary>
		/// <param name="entityTypeToCreate">Type of the entity to create</param>
		/// <returns>Requested IEntity2 object</returns>
		public static IEntity2 Create(EntityType entityTypeToCreate)
		{
			// Stays null when no case below matches, which is what makes the method return null
			// for an unknown value.
			IEntityFactory2 factoryToUse = null;
			// Each call builds a new factory object rather than reusing one, so the cost is one
			// factory and one entity per call. Adding a value to EntityType without a case here
			// would give EntityFactoryFactory's static constructor a null entity, and it calls
			// GetType() on that result.
			switch(entityTypeToCreate)
			{
				case EntityType.AppAccessRightEntity:
					factoryToUse = new AppAccessRightEntityFactory();
					break;
				case EntityType.AppLocaleEntity:
					factoryToUse = new AppLocaleEntityFactory();
					break;
				case EntityType.AppSourceEntity:
					factoryToUse = new AppSourceEntityFactory();
					break;
				case EntityType.AppTagEntity:
					factoryToUse = new AppTagEntityFactory();
					break;
				case EntityType.DataPointEntity:
					factoryToUse = new DataPointEntityFactory();
					break;
				case EntityType.DataPointLocalizationEntity:
					factoryToUse = new DataPointLocalizationEntityFactory();
					break;
				case EntityType.DataPointTagEntity:
					factoryToUse = new DataPointTagEntityFactory();
					break;
				case EntityType.DataTypeEntity:
					factoryToUse = new DataTypeEntityFactory();
					break;
				case EntityType.DpBitFieldEntity:
					factoryToUse = new DpBitFieldEntityFactory();
					break;
				case EntityType.DpBitFieldLocalizedEntity:
					factoryToUse = new DpBitFieldLocalizedEntityFactory();
					break;
				case EntityType.DPEnumerationEntity:
					factoryToUse = new DPEnumerationEntityFactory();
					break;
				case EntityType.EnumEntity:
					factoryToUse = new EnumEntityFactory();
					break;
				case EntityType.EventEntity:
					factoryToUse = new EventEntityFactory();
					break;
				case EntityType.EventLocalizationEntity:
					factoryToUse = new EventLocalizationEntityFactory();
					break;
				case EntityType.EventTagEntity:
					factoryToUse = new EventTagEntityFactory();
					break;
				case EntityType.EventTypeEntity:
					factoryToUse = new EventTypeEntityFactory();
					break;
				case EntityType.GroupEntity:
					factoryToUse = new GroupEntityFactory();
					break;
				case EntityType.GroupLocalizationEntity:
					factoryToUse = new GroupLocalizationEntityFactory();
					break;
				case EntityType.GroupTagEntity:
					factoryToUse = new GroupTagEntityFactory();
					break;
				case EntityType.RelationDpBfRoleEntity:
					factoryToUse = new RelationDpBfRoleEntityFactory();
					break;
				case EntityType.RelationDpRoleEntity:
					factoryToUse = new RelationDpRoleEntityFactory();
					break;
				case EntityType.RoleEntity:
					factoryToUse = new RoleEntityFactory();
					break;
				case EntityType.UnitEntity:
					factoryToUse = new UnitEntityFactory();
					break;
				case EntityType.UnitLocalizationEntity:
					factoryToUse = new UnitLocalizationEntityFactory();
					break;
				case EntityType.UserDefinedColumnsEntity:
					factoryToUse = new UserDefinedColumnsEntityFactory();
					break;
			}
			IEntity2 toReturn = null;
			// An integer cast to EntityType outside the listed cases falls through the switch and
			// gets null here instead of an exception.
			if(factoryToUse!=null)
			{
				// The chosen factory creates the new entity instance that is handed back to the
				// caller.
				toReturn = factoryToUse.Create();
			}
			return toReturn;
		}
	}
}
