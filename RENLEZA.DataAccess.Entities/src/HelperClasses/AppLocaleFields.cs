using SD.LLBLGen.Pro.ORMSupportClasses;
using RENLEZA.DataAccess.Entities.FactoryClasses;

using RENLEZA.DataAccess.Entities;
namespace RENLEZA.DataAccess.Entities.HelperClasses
{
	/// <summary>Field Creation Class for entity AppLocaleEntity</summary>
	public class AppLocaleFields
	{
		/// <summary>Creates a new AppLocaleFields class</summary>
		public AppLocaleFields()
		{
		}
		/// <summary>Gets the EntityField2 object representing the LocaleId field.</summary>
		/// <value>EntityField2 object</value>
		public static EntityField2 LocaleId
		{
			get { return (EntityField2)EntityFieldFactory.Create(AppLocaleFieldIndex.LocaleId);}
		}
		/// <summary>Gets the EntityField2 object representing the LocaleName field.</summary>
		/// <value>EntityField2 object</value>
		public static EntityField2 LocaleName
		{
			get { return (EntityField2)EntityFieldFactory.Create(AppLocaleFieldIndex.LocaleName);}
		}
	}

}
