using SD.LLBLGen.Pro.ORMSupportClasses;
using RENLEZA.DataAccess.Entities.FactoryClasses;

using RENLEZA.DataAccess.Entities;
namespace RENLEZA.DataAccess.Entities.HelperClasses
{
	/// <summary>Field Creation Class for entity AppSourceEntity</summary>
	public class AppSourceFields
	{
		/// <summary>Creates a new AppSourceFields class</summary>
		public AppSourceFields()
		{
		}
		/// <summary>Gets the EntityField2 object representing the SourceName field.</summary>
		/// <value>EntityField2 object</value>
		public static EntityField2 SourceName
		{
			get { return (EntityField2)EntityFieldFactory.Create(AppSourceFieldIndex.SourceName);}
		}
		/// <summary>Gets the EntityField2 object representing the SourceDescription field.</summary>
		/// <value>EntityField2 object</value>
		public static EntityField2 SourceDescription
		{
			get { return (EntityField2)EntityFieldFactory.Create(AppSourceFieldIndex.SourceDescription);}
		}
	}

}
