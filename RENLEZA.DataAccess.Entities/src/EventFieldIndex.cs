namespace RENLEZA.DataAccess.Entities
{
	///<summary>Enum definition for the fields of the Event entity. Used for indexed access to these fields</summary>
	public enum EventFieldIndex : int
	{
		///<summary>Id.</summary>
		Id,
		///<summary>QualifiedName. </summary>
		QualifiedName,
		///<summary>EventTypeId. </summary>
		EventTypeId,
		///<summary>SourceId. </summary>
		SourceId,
		///<summary>UserDefinedColumns. </summary>
		UserDefinedColumns,
		/// <summary>Dummy value, only used internally</summary>
		AmountOfFields
	}
}
