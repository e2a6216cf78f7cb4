using SD.LLBLGen.Pro.ORMSupportClasses;
using RENLEZA.DataAccess.Entities.FactoryClasses;


namespace RENLEZA.DataAccess.Entities.HelperClasses
{
	/// <summary>InheritanceInfoProvider singleton implementation which returns always the same InheritanceInfoProvider object</summary>
	internal class InheritanceInfoProviderCore : InheritanceInfoProviderBase
	{
		/// <summary>CTor</summary>
		internal InheritanceInfoProviderCore()
			: base()
		{
			Init();
		}
		
		/// <summary>Method which initializes the hierarchies in this factory.</summary>
		private void Init()
		{
			this.BuildHierarchyInfoStore();
		}

		/// <summary>Gets the fieldinfo objects which contains the field information of the entity fields of all the fields of the entity with the name specified found in a hierarchy which contains this entity type</summary>
		/// <param name="entityName">Name of the entity.</param>
		/// <returns>IEntityFieldCore objects containing the meta-data for the entity fields with the entity specified.</returns>
		/// <remarks>This method is only usable for entities which are in a hierarchy</remarks>
		public override IEntityFieldCore[] GetEntityFields(string entityName)
		{
			return EntityFieldsFactory.CreateFields(entityName);
		}
	}
}
