namespace RENLEZA.DataAccess.Entities
{
	///<summary>Enum definition for the fields of the DataPointLocalization entity. Used for indexed access to these fields</summary>
	public enum DataPointLocalizationFieldIndex : int
	{
		///<summary>LocalizedParentId. </summary>
		LocalizedParentId,
		///<summary>Locale. </summary>
		Locale,
		///<summary>LocalizedName. </summary>
		LocalizedName,
		///<summary>LocalizedDescription. </summary>
		LocalizedDescription,
		/// <summary>Dummy value, only used internally</summary>
		AmountOfFields
	}
}
