namespace RENLEZA.DataAccess.Entities
{
	///<summary>Enum definition for the fields of the EventTag entity. Used for indexed access to these fields</summary>
	public enum EventTagFieldIndex : int
	{
		///<summary>EventId. </summary>
		EventId,
		///<summary>AppTagId. </summary>
		AppTagId,
		/// <summary>Dummy value, only used internally</summary>
		AmountOfFields
	}
}
