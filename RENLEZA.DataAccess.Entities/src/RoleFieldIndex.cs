namespace RENLEZA.DataAccess.Entities
{
	///<summary>Enum definition for the fields of the Role entity. Used for indexed access to these fields</summary>
	public enum RoleFieldIndex : int
	{
		///<summary>Id.</summary>
		Id,
		///<summary>Name. </summary>
		Name,
		/// <summary>Dummy value, only used internally</summary>
		AmountOfFields
	}
}
