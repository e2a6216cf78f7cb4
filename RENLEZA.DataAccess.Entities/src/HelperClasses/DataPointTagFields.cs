/*
 * Supplies query fields for DataPointTagEntity, whose two columns DataPointId and AppTagId each
 * come from EntityFieldFactory keyed by a DataPointTagFieldIndex value.
 */
using RENLEZA.DataAccess.Entities;

namespace RENLEZA.DataAccess.Entities.HelperClasses {
	/// <summary>Field Creation Class for entity DataPointTagEntity</summary>
	public class DataPointTagFields
	{
		/// <summary>Creates a new DataPointTagEntity.DataPointId field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 DataPointId 
		{
			// Nothing is cached: each read of this property or of AppTagId makes a fresh factory
			// call.
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(DataPointTagFieldIndex.DataPointId);}
		}
		/// <summary>Creates a new DataPointTagEntity.AppTagId field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 AppTagId 
		{
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(DataPointTagFieldIndex.AppTagId);}
		}
	}
}
