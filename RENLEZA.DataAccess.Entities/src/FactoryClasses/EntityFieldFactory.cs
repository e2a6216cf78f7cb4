using System;
using RENLEZA.DataAccess.Entities.HelperClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;
using RENLEZA.DataAccess.Entities;
using RENLEZA.DataAccess.Entities;

namespace RENLEZA.DataAccess.Entities.FactoryClasses
{
	/// <summary>
	/// Factory class to produce EntityField2 objects for entity fields and typedview fields.
	/// </summary>
	public static class EntityFieldFactory
	{
		/// <summary>Creates a new EntityField2 object with the information for the field of entity fieldindex.</summary>
		/// <param name="fieldIndex">Index of the field.</param>
		/// <returns>An EntityField2 object for the field of entity fieldIndex.</returns>
		public static IEntityField2 Create(Enum fieldIndex)
		{
			return new EntityField2(FieldInfoProviderSingleton.GetInstance().GetFieldInfo(fieldIndex));
		}
		
		/// <summary>Creates a new EntityField2 object with the information for the field with the name specified in fieldName, inside the object with the name Objectname</summary>
		/// <param name="objectName">Name of the object the field resides in, can be the name of an entity or a source in a typed view.</param>
		/// <param name="fieldName">Name of the field for which an EntityField2 object has to be created.</param>
		/// <returns>An EntityField2 object for the field for the object objectName with the field name fieldName.</returns>
		public static IEntityField2 Create(string objectName, string fieldName)
		{
			return new EntityField2(FieldInfoProviderSingleton.GetInstance().GetFieldInfo(objectName, fieldName));
		}
	}
}
