using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Runtime.Serialization;
using RENLEZA.DataAccess.Entities;
using RENLEZA.DataAccess.Entities.FactoryClasses;
using RENLEZA.DataAccess.Entities.HelperClasses;
using RENLEZA.DataAccess.Entities.RelationClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace RENLEZA.DataAccess.Entities.TypedViewClasses
{
	/// <summary>Typed DataTable for the TypedView 'CountChildDataPoints'</summary>
	[Serializable, ToolboxItem(true), DesignTimeVisible(true), DesignerCategory("Code")]
	public class CountChildDataPointsTypedView : TypedViewBase<CountChildDataPointsRow>, ITypedView2, IOwnedDataSerializable
	{
		#region Class Constants
		private const int AmountOfFields = 2;
		#endregion
		
		/// <summary>DataColumn for the field GroupId.</summary>
		private DataColumn _columnGroupId;
		/// <summary>DataColumn for the field DataPointCount.</summary>
		private DataColumn _columnDataPointCount;
		private static Hashtable	_customProperties;
		private static Hashtable	_fieldsCustomProperties;
		private IEntityFields2 _fields;

		#region Class Constructors

		/// <summary>Static CTor for setting up custom property hashtables. Is executed before the first instance of this type is used.</summary>
		static CountChildDataPointsTypedView()
		{
			SetupCustomPropertyHashtables();
		}
		
		/// <summary>CTor. Creates a new typed TypedView instance</summary>
		public CountChildDataPointsTypedView() : base("CountChildDataPoints")
		{
			InitClass();
		}
		
		/// <summary>CTor</summary>
		/// <param name="info">serialization info</param>
		/// <param name="context">serialization context</param>
		protected CountChildDataPointsTypedView(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			if(SerializationHelper.Optimization == SerializationOptimization.None)
			{
				this.InitMembers();
			}
		}
		#endregion

		#region Class Property Declarations
		/// <summary>Returns the IEntityFields2 implementation which belong to this typed view, it represents the underlying entity query object to use when querying this typed directly.</summary>
		public virtual IEntityFields2 GetFieldsInfo()
		{
			return _fields;
		}

		/// <summary>Factory to create new, empty CountChildDataPointsRow objects.</summary>
		/// <returns>A new, empty CountChildDataPointsRow object.</returns>
		protected override DataRow NewRowFromBuilder(DataRowBuilder rowBuilder) { return new CountChildDataPointsRow(rowBuilder); }
		/// <summary>Creates hashtables for custom properties and for custom field properties.</summary>
		private static void SetupCustomPropertyHashtables()
		{
			_customProperties = new Hashtable();
			_fieldsCustomProperties = new Hashtable();
			Hashtable fieldHashtable;

			fieldHashtable = new Hashtable();
			fieldHashtable.Add("Description", @"");
			_fieldsCustomProperties.Add("GroupId", fieldHashtable);
			fieldHashtable = new Hashtable();
			fieldHashtable.Add("Description", @"");
			_fieldsCustomProperties.Add("DataPointCount", fieldHashtable);
		}

		/// <summary>Initialize the datastructures.</summary>
		protected override void InitClass()
		{
			base.TableName = "CountChildDataPoints";
			_columnGroupId = GeneralUtils.CreateTypedDataTableColumn("GroupId", "GroupId", typeof(int), base.Columns);
			_columnDataPointCount = GeneralUtils.CreateTypedDataTableColumn("DataPointCount", "DataPointCount", typeof(int), base.Columns);
			_fields = EntityFieldsFactory.CreateTypedViewEntityFieldsObject(TypedViewType.CountChildDataPointsTypedView);
			OnInitialized();
		}

		/// <summary>Initializes the members, after a clone action.</summary>
		private void InitMembers()
		{
			_columnGroupId = base.Columns["GroupId"];
			_columnDataPointCount = base.Columns["DataPointCount"];
			_fields = EntityFieldsFactory.CreateTypedViewEntityFieldsObject(TypedViewType.CountChildDataPointsTypedView);
		}
		#endregion

		#region Clone method
		/// <summary> Clones this instance as a new TypedViewBase instance.</summary>
		/// <returns>A clone of this instance</returns>
		public override DataTable Clone()
		{
			CountChildDataPointsTypedView cloneToReturn = (CountChildDataPointsTypedView)base.Clone();
			cloneToReturn.InitMembers();
			return cloneToReturn;
		}
		
		/// <summary>Creates a new instance of the DataTable class.</summary>
		/// <returns>A new instance of a DataTable class.</returns>
		protected override DataTable CreateInstance()
		{
			return new CountChildDataPointsTypedView();
		}
		#endregion

		/// <summary>Returns the custom properties hashtable</summary>
		public static Hashtable CustomProperties { get { return _customProperties; } }
		/// <summary>Returns the custom properties hashtable, for the instance (readonly)</summary>
		[Browsable(false)]
		public virtual Hashtable CustomPropertiesOfType { get { return CustomProperties; } }
		/// <summary>Returns the custom field properties hashtable</summary>
		public static Hashtable FieldsCustomProperties { get { return _fieldsCustomProperties; } }
		/// <summary>Returns the custom field properties hashtable, for the instance (readonly)</summary>
		[Browsable(false)]
		public virtual Hashtable FieldsCustomPropertiesOfType { get { return FieldsCustomProperties; } }

		#region Included Typed View code
		/// <summary>Gets the column with name 'GroupId'.</summary>
		internal DataColumn GroupIdColumn { get { return _columnGroupId; } }

		/// <summary>Gets the column with name 'DataPointCount'.</summary>
		internal DataColumn DataPointCountColumn { get { return _columnDataPointCount; } }
		#endregion

		#region ITypedView2 Members
	    int ITypedView2.Count { get { return base.Count; } }
		#endregion
	}

	/// <summary>
	/// Represents a strong typed row of the typed view 'CountChildDataPoints'
	/// </summary>
	public class CountChildDataPointsRow : DataRow
	{
		
		private CountChildDataPointsTypedView	_parent;

		#region Class Property Declarations
		/// <summary>TypedView field definition for the field 'GroupId'. </summary>
		public int GroupId 
		{ 
			get { if(!this.IsGroupIdNull()) { return (int)this[_parent.GroupIdColumn]; } else { return (int)RENLEZA.DataAccess.Entities.HelperClasses.TypeDefaultValue.GetDefaultValue(typeof(int)); }}
			set	{ this[_parent.GroupIdColumn] = value; }
		}
		
		/// <summary>Returns true if field GroupId is NULL, false otherwise.</summary>
		public System.Boolean IsGroupIdNull()
		{
			return IsNull(_parent.GroupIdColumn);
		}
		
		/// <summary>Sets field GroupId to null, there is no setter available for the Is/SetNull methods, they're created for Linq support. </summary>
		public void SetGroupIdNull()
		{
			this[_parent.GroupIdColumn] = System.Convert.DBNull;
		}
		
		/// <summary>TypedView field definition for the field 'DataPointCount'. </summary>
		public int DataPointCount 
		{ 
			get { if(!this.IsDataPointCountNull()) { return (int)this[_parent.DataPointCountColumn]; } else { return (int)RENLEZA.DataAccess.Entities.HelperClasses.TypeDefaultValue.GetDefaultValue(typeof(int)); }}
			set	{ this[_parent.DataPointCountColumn] = value; }
		}
		
		/// <summary>Returns true if field DataPointCount is NULL, false otherwise.</summary>
		public System.Boolean IsDataPointCountNull()
		{
			return IsNull(_parent.DataPointCountColumn);
		}
		
		/// <summary>Sets field DataPointCount to null, there is no setter available for the Is/SetNull methods, they're created for Linq support. </summary>
		public void SetDataPointCountNull()
		{
			this[_parent.DataPointCountColumn] = System.Convert.DBNull;
		}
		#endregion

		#region Constructor

		/// <summary>
		/// Creates a new typed row of type CountChildDataPointsRow
		/// </summary>
		/// <param name="rowBuilder">Provides functionality to create new DataRow instances.</param>
		protected internal CountChildDataPointsRow(DataRowBuilder rowBuilder) : base(rowBuilder)
		{
			this._parent = (CountChildDataPointsTypedView)this.Table;
		}

		#endregion
	}
}
