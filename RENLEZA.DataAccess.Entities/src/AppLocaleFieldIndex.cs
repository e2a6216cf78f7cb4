namespace RENLEZA.DataAccess.Entities
{
	///<summary>Enum definition for the fields of the AppLocale entity. Used for indexed access to these fields</summary>
	public enum AppLocaleFieldIndex : int
	{
		///<summary>LocaleId. </summary>
		LocaleId,
		///<summary>LocaleName. </summary>
		LocaleName,
		/// <summary>Dummy value, only used internally</summary>
		AmountOfFields
	}
}
