namespace RENLEZA.DataAccess.Entities
{
	///<summary>Enum definition for the fields of the DataPoint entity. Used for indexed access to these fields</summary>
	public enum DataPointFieldIndex : int
	{
		///<summary>Id.</summary>
		Id,
		///<summary>ParentGroupId. </summary>
		ParentGroupId,
		///<summary>QualifiedName. </summary>
		QualifiedName,
		///<summary>MinValue. </summary>
		MinValue,
		///<summary>MaxValue. </summary>
		MaxValue,
		///<summary>AccessId. </summary>
		AccessId,
		///<summary>DataTypeId. </summary>
		DataTypeId,
		///<summary>UnitId. </summary>
		UnitId,
		///<summary>FormatExpression. </summary>
		FormatExpression,
		///<summary>DefaultValue. </summary>
		DefaultValue,
		///<summary>IsBitField. </summary>
		IsBitField,
		///<summary>Hash. </summary>
		Hash,
		///<summary>UserDefinedColumns. </summary>
		UserDefinedColumns,
		///<summary>EnumId. </summary>
		EnumId,
		/// <summary>Dummy value, only used internally</summary>
		AmountOfFields
	}
}
