namespace RENLEZA.DataAccess.Entities
{
	///<summary>Enum definition for the fields of the RelationDpBfRole entity. Used for indexed access to these fields</summary>
	public enum RelationDpBfRoleFieldIndex : int
	{
		///<summary>DpBfId. </summary>
		DpBfId,
		///<summary>RoleId. </summary>
		RoleId,
		/// <summary>Dummy value, only used internally</summary>
		AmountOfFields
	}
}
