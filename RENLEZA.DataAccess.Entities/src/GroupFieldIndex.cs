namespace RENLEZA.DataAccess.Entities
{
	///<summary>Enum definition for the fields of the Group entity. Used for indexed access to these fields</summary>
	public enum GroupFieldIndex : int
	{
		///<summary>GroupId.</summary>
		GroupId,
		///<summary>ParentGroupId. </summary>
		ParentGroupId,
		///<summary>QualifiedName. </summary>
		QualifiedName,
		///<summary>SourceId. </summary>
		SourceId,
		///<summary>UserDefinedColumns. </summary>
		UserDefinedColumns,
		/// <summary>Dummy value, only used internally</summary>
		AmountOfFields
	}
}
