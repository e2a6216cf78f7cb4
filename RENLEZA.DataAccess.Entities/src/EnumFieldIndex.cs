namespace RENLEZA.DataAccess.Entities
{
	///<summary>Enum definition for the fields of the Enum entity. Used for indexed access to these fields</summary>
	public enum EnumFieldIndex : int
	{
		///<summary>EnumId. </summary>
		EnumId,
		///<summary>Name. </summary>
		Name,
		/// <summary>Dummy value, only used internally</summary>
		AmountOfFields
	}
}
