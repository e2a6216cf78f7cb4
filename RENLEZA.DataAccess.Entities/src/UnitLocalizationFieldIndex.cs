namespace RENLEZA.DataAccess.Entities
{
	///<summary>Enum definition for the fields of the UnitLocalization entity. Used for indexed access to these fields</summary>
	public enum UnitLocalizationFieldIndex : int
	{
		///<summary>LocalizedParentId. </summary>
		LocalizedParentId,
		///<summary>Locale. </summary>
		Locale,
		///<summary>LocalizedName. </summary>
		LocalizedName,
		/// <summary>Dummy value, only used internally</summary>
		AmountOfFields
	}
}
