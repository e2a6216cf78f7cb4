using System;

namespace DRAVEVIO.PLCRC.Common.Forms
{
	#region Using directives

	#endregion

	/// <summary>
	/// Arguments for the FilterValueChanged event
	/// </summary>
	public class FilterValueEventArgs : EventArgs
	{
		#region Properties

		/// <summary>
		/// The value the filter was changed to
		/// </summary>
		public FilterValue Value { get; private set; }

		/// <summary>
		/// Filter operator to use for filtering
		/// </summary>
		public FilterOperator Operator { get; private set; }
			
		#endregion
		
		#region Construction

		internal FilterValueEventArgs(FilterValue value, FilterOperator @operator)
		{
			Value = value;
			Operator = @operator;
		}

		#endregion
	}
}
