namespace RENLEZA.DataAccess.Entities
{
	///<summary>Enum definition for the fields of the EventType entity. Used for indexed access to these fields</summary>
	public enum EventTypeFieldIndex : int
	{
		///<summary>EventTypeId. </summary>
		EventTypeId,
		///<summary>Name. </summary>
		Name,
		/// <summary>Dummy value, only used internally</summary>
		AmountOfFields
	}
}
