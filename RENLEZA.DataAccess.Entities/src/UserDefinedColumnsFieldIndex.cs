namespace RENLEZA.DataAccess.Entities
{
	///<summary>Enum definition for the fields of the UserDefinedColumns entity. Used for indexed access to these fields</summary>
	public enum UserDefinedColumnsFieldIndex : int
	{
		///<summary>Id.</summary>
		Id,
		///<summary>UserDefinedColumns. </summary>
		UserDefinedColumns,
		/// <summary>Dummy value, only used internally</summary>
		AmountOfFields
	}
}
