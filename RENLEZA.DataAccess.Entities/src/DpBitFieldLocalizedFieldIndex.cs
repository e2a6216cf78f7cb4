namespace RENLEZA.DataAccess.Entities
{
	///<summary>Enum definition for the fields of the DpBitFieldLocalized entity. Used for indexed access to these fields</summary>
	public enum DpBitFieldLocalizedFieldIndex : int
	{
		///<summary>Description. </summary>
		Description,
		///<summary>DpBfId. </summary>
		DpBfId,
		///<summary>FileLink. </summary>
		FileLink,
		///<summary>Locale. </summary>
		Locale,
		///<summary>Name. </summary>
		Name,
		/// <summary>Dummy value, only used internally</summary>
		AmountOfFields
	}
}
