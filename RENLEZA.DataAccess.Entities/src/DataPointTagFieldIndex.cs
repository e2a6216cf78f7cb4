namespace RENLEZA.DataAccess.Entities
{
	///<summary>Enum definition for the fields of the DataPointTag entity. Used for indexed access to these fields</summary>
	public enum DataPointTagFieldIndex : int
	{
		///<summary>DataPointId. </summary>
		DataPointId,
		///<summary>AppTagId. </summary>
		AppTagId,
		/// <summary>Dummy value, only used internally</summary>
		AmountOfFields
	}
}
