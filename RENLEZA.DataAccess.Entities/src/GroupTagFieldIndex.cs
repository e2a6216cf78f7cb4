namespace RENLEZA.DataAccess.Entities
{
	///<summary>Enum definition for the fields of the GroupTag entity. Used for indexed access to these fields</summary>
	public enum GroupTagFieldIndex : int
	{
		///<summary>GroupId.</summary>
		GroupId,
		///<summary>IsImplicit. </summary>
		IsImplicit,
		///<summary>AppTagId. </summary>
		AppTagId,
		/// <summary>Dummy value, only used internally</summary>
		AmountOfFields
	}
}
