namespace RENLEZA.DataAccess.Entities
{
	///<summary>Enum definition for the fields of the DataType entity. Used for indexed access to these fields</summary>
	public enum DataTypeFieldIndex : int
	{
		///<summary>DatatypeId. </summary>
		DatatypeId,
		///<summary>DatatypeName. </summary>
		DatatypeName,
		/// <summary>Dummy value, only used internally</summary>
		AmountOfFields
	}
}
