using SD.LLBLGen.Pro.ORMSupportClasses;
using RENLEZA.DataAccess.Entities.FactoryClasses;

using RENLEZA.DataAccess.Entities;
namespace RENLEZA.DataAccess.Entities.HelperClasses
{
	/// <summary>Field Creation Class for entity AppTagEntity</summary>
	public class AppTagFields
	{
		/// <summary>Creates a new AppTagFields class</summary>
		public AppTagFields()
		{
		}
		/// <summary>Gets the EntityField2 object representing the TagName field.</summary>
		/// <value>EntityField2 object</value>
		public static EntityField2 TagName
		{
			get { return (EntityField2)EntityFieldFactory.Create(AppTagFieldIndex.TagName);}
		}
		/// <summary>Gets the EntityField2 object representing the TagDescription field.</summary>
		/// <value>EntityField2 object</value>
		public static EntityField2 TagDescription
		{
			get { return (EntityField2)EntityFieldFactory.Create(AppTagFieldIndex.TagDescription);}
		}
		/// <summary>Gets the EntityField2 object representing the Id field.</summary>
		/// <value>EntityField2 object</value>
		public static EntityField2 Id
		{
			get { return (EntityField2)EntityFieldFactory.Create(AppTagFieldIndex.Id);}
		}
	}

}
