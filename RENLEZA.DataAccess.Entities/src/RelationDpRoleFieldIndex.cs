namespace RENLEZA.DataAccess.Entities
{
	///<summary>Enum definition for the fields of the RelationDpRole entity. Used for indexed access to these fields</summary>
	public enum RelationDpRoleFieldIndex : int
	{
		///<summary>DpId. </summary>
		DpId,
		///<summary>RoleId. </summary>
		RoleId,
		/// <summary>Dummy value, only used internally</summary>
		AmountOfFields
	}
}
