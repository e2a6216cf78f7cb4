namespace RENLEZA.DataAccess.Entities
{
	///<summary>Enum definition for the fields of the Unit entity. Used for indexed access to these fields</summary>
	public enum UnitFieldIndex : int
	{
		///<summary>UnitId.</summary>
		UnitId,
		///<summary>DefaultName. </summary>
		DefaultName,
		/// <summary>Dummy value, only used internally</summary>
		AmountOfFields
	}
}
