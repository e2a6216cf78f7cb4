namespace RENLEZA.DataAccess.Entities
{
	///<summary>Enum definition for the fields of the AppSource entity. Used for indexed access to these fields</summary>
	public enum AppSourceFieldIndex : int
	{
		///<summary>SourceName. </summary>
		SourceName,
		///<summary>SourceDescription. </summary>
		SourceDescription,
		/// <summary>Dummy value, only used internally</summary>
		AmountOfFields
	}
}
