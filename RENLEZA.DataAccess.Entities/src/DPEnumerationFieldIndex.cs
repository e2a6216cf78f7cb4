namespace RENLEZA.DataAccess.Entities
{
	///<summary>Enum definition for the fields of the DPEnumeration entity. Used for indexed access to these fields</summary>
	public enum DPEnumerationFieldIndex : int
	{
		///<summary>EnumId. </summary>
		EnumId,
		///<summary>EnumIndex. </summary>
		EnumIndex,
		///<summary>Locale. </summary>
		Locale,
		///<summary>EnumName. </summary>
		EnumName,
		/// <summary>Dummy value, only used internally</summary>
		AmountOfFields
	}
}
