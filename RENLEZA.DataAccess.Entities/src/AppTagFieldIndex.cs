namespace RENLEZA.DataAccess.Entities
{
	///<summary>Enum definition for the fields of the AppTag entity. Used for indexed access to these fields</summary>
	public enum AppTagFieldIndex : int
	{
		///<summary>TagName. </summary>
		TagName,
		///<summary>TagDescription. </summary>
		TagDescription,
		///<summary>Id.</summary>
		Id,
		/// <summary>Dummy value, only used internally</summary>
		AmountOfFields
	}
}
