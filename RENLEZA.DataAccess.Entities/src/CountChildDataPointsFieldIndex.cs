namespace RENLEZA.DataAccess.Entities
{
	///<summary>Enum definition for the fields of the CountChildDataPoints TypedView. Used for indexed access to these fields</summary>
	public enum CountChildDataPointsFieldIndex : int
	{
		///<summary>GroupId </summary>
		GroupId,
		///<summary>DataPointCount </summary>
		DataPointCount,
		/// <summary>Dummy value, only used internally</summary>
		AmountOfFields
	}
}
