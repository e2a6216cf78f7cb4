namespace DRAVEVIO.PLCRC.Common.Forms
{
	/// <summary>
	/// Information about a specific filter/operator	
	/// </summary>	
	public class FilterInfo 
	{
		#region Construction
	
		/// <summary>
		/// Initializes a new instance of the FilterInfo class.
		/// </summary>
		public FilterInfo(FilterOperator filterOperator, string text)
		{
			Text = text;
			Operator = filterOperator;
		}
	
		#endregion

		#region Properties

		/// <summary>
		/// Operator description
		/// </summary>
		public string Text { get; private set; }

		/// <summary>
		/// Operator
		/// </summary>
		public FilterOperator Operator { get; private set; }
	
		#endregion

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            return Text;
        }
	}
}
