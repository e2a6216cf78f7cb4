/*
 * Supplies query fields for DpBitFieldEntity: Id, DpId and Index, each built on every read by
 * EntityFieldFactory from a DpBitFieldFieldIndex value and cast to EntityField2.
 */
using System;
using RENLEZA.DataAccess.Entities;

namespace RENLEZA.DataAccess.Entities.HelperClasses {

	/// <summary>Field Creation Class for entity DpBitFieldEntity</summary>
	public class DpBitFieldFields
	{
		/// <summary>Creates a new DpBitFieldEntity.Id field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 Id 
		{
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(DpBitFieldFieldIndex.Id);}
		}
		/// <summary>Creates a new DpBitFieldEntity.DpId field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 DpId 
		{
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(DpBitFieldFieldIndex.DpId);}
		}
		/// <summary>Creates a new DpBitFieldEntity.Index field instance</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.EntityField2 Index 
		{
			// The property name Index matches the enum member DpBitFieldFieldIndex.Index and is
			// not an indexer of the class; callers write DpBitFieldFields.Index.
			get { return (SD.LLBLGen.Pro.ORMSupportClasses.EntityField2)RENLEZA.DataAccess.Entities.FactoryClasses.EntityFieldFactory.Create(DpBitFieldFieldIndex.Index);}
		}
	}
}
