namespace RENLEZA.DataAccess.Entities
{
	///<summary>Enum definition for the fields of the AppAccessRight entity. Used for indexed access to these fields</summary>
	public enum AppAccessRightFieldIndex : int
	{
		///<summary>AccessId. </summary>
		AccessId,
		///<summary>AccessName. </summary>
		AccessName,
		/// <summary>Dummy value, only used internally</summary>
		AmountOfFields
	}
}
