using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.TickMaths
{
    /// <summary>
    ///     Format of ticks.
    /// </summary>
    public abstract class TickFormat
    {
        #region properties

        /// <summary>
        /// Gets or sets custom expression for tick. Format is set according to expression.
        /// </summary>
        public string CustomFormat { get; set; }

        /// <summary>
        /// Gets or sets format type
        /// </summary>
        public FormatType FormatType { get; set; }

        #endregion
        #region constructor and destructor

        /// <summary>
        ///     Inicializes instance of base tick format.
        /// </summary>
        protected TickFormat()
        {
            FormatType = FormatType.Default;
        }

        #endregion
        #region methods

        /// <summary>
        ///     Creates instance of tick computation algorithm for given axis.
        /// </summary>
        /// <param name="axis">Axis computed by instance.</param>
        /// <returns>Instance of TicksComputation.</returns>
        public abstract ITicksComputation CreateTickComputation(Axis axis);

        /// <summary>
        /// Creates format of axis
        /// </summary>
        internal abstract void ExpressionFormat(FormatType type, string format);
        #endregion
    }
}
