using SD.LLBLGen.Pro.ORMSupportClasses;
using RENLEZA.DataAccess.Entities.FactoryClasses;

using RENLEZA.DataAccess.Entities;
namespace RENLEZA.DataAccess.Entities.HelperClasses
{
	/// <summary>Field Creation Class for entity AppAccessRightEntity</summary>
	public class AppAccessRightFields
	{
		/// <summary>Creates a new AppAccessRightFields class</summary>
		public AppAccessRightFields()
		{
		}
		/// <summary>Gets the EntityField2 object representing the AccessId field.</summary>
		/// <value>EntityField2 object</value>
		public static EntityField2 AccessId
		{
			get { return (EntityField2)EntityFieldFactory.Create(AppAccessRightFieldIndex.AccessId);}
		}
		/// <summary>Gets the EntityField2 object representing the AccessName field.</summary>
		/// <value>EntityField2 object</value>
		public static EntityField2 AccessName
		{
			get { return (EntityField2)EntityFieldFactory.Create(AppAccessRightFieldIndex.AccessName);}
		}
	}

}
