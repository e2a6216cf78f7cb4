/*
 * Supplies query fields for DataTypeEntity's DatatypeId and DatatypeName, each created on demand
 * by EntityFieldFactory from a DataTypeFieldIndex value and cast to EntityField2.
 */
using RENLEZA.DataAccess.Entities;

namespace RENLEZA.DataAccess.Entities.HelperClasses {
	/// <summary>Field Creation Class for entity DataTypeEntity</summary>
	public class DataTypeFields
	{
		/// <summary>Creates a new DataTypeEntity.DatatypeId field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 DatatypeId 
		{
			// Both getters follow the same pattern, so a new column needs a matching
			// DataTypeFieldIndex member and one more property of this shape.
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(DataTypeFieldIndex.DatatypeId);}
		}
		/// <summary>Creates a new DataTypeEntity.DatatypeName field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 DatatypeName 
		{
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(DataTypeFieldIndex.DatatypeName);}
		}
	}
}
