namespace RENLEZA.DataAccess.Entities
{
	/// <summary>
	/// Enum for typed view types
	/// </summary>
	public enum TypedViewType : int
	{
		/// <summary>CountChildDataPointsTypedView</summary>
		CountChildDataPointsTypedView,
	}
}
