using SD.LLBLGen.Pro.ORMSupportClasses;
using RENLEZA.DataAccess.Entities.FactoryClasses;

using RENLEZA.DataAccess.Entities;
namespace RENLEZA.DataAccess.Entities.HelperClasses
{
	/// <summary>Field Creation Class for entity DataPointEntity</summary>
	public class DataPointFields
	{
		/// <summary>Creates a new DataPointFields class</summary>
		public DataPointFields()
		{
		}
		/// <summary>Gets the EntityField2 object representing the Id field.</summary>
		/// <value>EntityField2 object</value>
		public static EntityField2 Id
		{
			get { return (EntityField2)EntityFieldFactory.Create(DataPointFieldIndex.Id);}
		}
		/// <summary>Gets the EntityField2 object representing the ParentGroupId field.</summary>
		/// <value>EntityField2 object</value>
		public static EntityField2 ParentGroupId
		{
			get { return (EntityField2)EntityFieldFactory.Create(DataPointFieldIndex.ParentGroupId);}
		}
		/// <summary>Gets the EntityField2 object representing the QualifiedName field.</summary>
		/// <value>EntityField2 object</value>
		public static EntityField2 QualifiedName
		{
			get { return (EntityField2)EntityFieldFactory.Create(DataPointFieldIndex.QualifiedName);}
		}
		/// <summary>Gets the EntityField2 object representing the MinValue field.</summary>
		/// <value>EntityField2 object</value>
		public static EntityField2 MinValue
		{
			get { return (EntityField2)EntityFieldFactory.Create(DataPointFieldIndex.MinValue);}
		}
		/// <summary>Gets the EntityField2 object representing the MaxValue field.</summary>
		/// <value>EntityField2 object</value>
		public static EntityField2 MaxValue
		{
			get { return (EntityField2)EntityFieldFactory.Create(DataPointFieldIndex.MaxValue);}
		}
		/// <summary>Gets the EntityField2 object representing the AccessId field.</summary>
		/// <value>EntityField2 object</value>
		public static EntityField2 AccessId
		{
			get { return (EntityField2)EntityFieldFactory.Create(DataPointFieldIndex.AccessId);}
		}
		/// <summary>Gets the EntityField2 object representing the DataTypeId field.</summary>
		/// <value>EntityField2 object</value>
		public static EntityField2 DataTypeId
		{
			get { return (EntityField2)EntityFieldFactory.Create(DataPointFieldIndex.DataTypeId);}
		}
		/// <summary>Gets the EntityField2 object representing the UnitId field.</summary>
		/// <value>EntityField2 object</value>
		public static EntityField2 UnitId
		{
			get { return (EntityField2)EntityFieldFactory.Create(DataPointFieldIndex.UnitId);}
		}
		/// <summary>Gets the EntityField2 object representing the FormatExpression field.</summary>
		/// <value>EntityField2 object</value>
		public static EntityField2 FormatExpression
		{
			get { return (EntityField2)EntityFieldFactory.Create(DataPointFieldIndex.FormatExpression);}
		}
		/// <summary>Gets the EntityField2 object representing the DefaultValue field.</summary>
		/// <value>EntityField2 object</value>
		public static EntityField2 DefaultValue
		{
			get { return (EntityField2)EntityFieldFactory.Create(DataPointFieldIndex.DefaultValue);}
		}
		/// <summary>Gets the EntityField2 object representing the IsBitField field.</summary>
		/// <value>EntityField2 object</value>
		public static EntityField2 IsBitField
		{
			get { return (EntityField2)EntityFieldFactory.Create(DataPointFieldIndex.IsBitField);}
		}
		/// <summary>Gets the EntityField2 object representing the Hash field.</summary>
		/// <value>EntityField2 object</value>
		public static EntityField2 Hash
		{
			get { return (EntityField2)EntityFieldFactory.Create(DataPointFieldIndex.Hash);}
		}
		/// <summary>Gets the EntityField2 object representing the UserDefinedColumns field.</summary>
		/// <value>EntityField2 object</value>
		public static EntityField2 UserDefinedColumns
		{
			get { return (EntityField2)EntityFieldFactory.Create(DataPointFieldIndex.UserDefinedColumns);}
		}
		/// <summary>Gets the EntityField2 object representing the EnumId field.</summary>
		/// <value>EntityField2 object</value>
		public static EntityField2 EnumId
		{
			get { return (EntityField2)EntityFieldFactory.Create(DataPointFieldIndex.EnumId);}
		}
	}

}
