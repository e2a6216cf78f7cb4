/*
 * Supplies query fields for CountChildDataPointsEntity, GroupId and DataPointCount, each made on
 * read by EntityFieldFactory from a CountChildDataPointsFieldIndex value.
 */
using RENLEZA.DataAccess.Entities;

namespace RENLEZA.DataAccess.Entities.HelperClasses {
	/// <summary>Field Creation Class for entity CountChildDataPointsEntity</summary>
	public class CountChildDataPointsFields
	{
		/// <summary>Creates a new CountChildDataPointsEntity.GroupId field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 GroupId 
		{
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(CountChildDataPointsFieldIndex.GroupId);}
		}
		/// <summary>Creates a new CountChildDataPointsEntity.DataPointCount field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 DataPointCount 
		{
			// DataPointCount is exposed like any other field; the getter computes no count itself
			// and only names the column for a query.
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(CountChildDataPointsFieldIndex.DataPointCount);}
		}
	}
}
