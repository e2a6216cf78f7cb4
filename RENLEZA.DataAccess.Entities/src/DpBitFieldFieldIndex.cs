namespace RENLEZA.DataAccess.Entities
{
	///<summary>Enum definition for the fields of the DpBitField entity. Used for indexed access to these fields</summary>
	public enum DpBitFieldFieldIndex : int
	{
		///<summary>Id.</summary>
		Id,
		///<summary>DpId. </summary>
		DpId,
		///<summary>Index. </summary>
		Index,
		/// <summary>Dummy value, only used internally</summary>
		AmountOfFields
	}
}
