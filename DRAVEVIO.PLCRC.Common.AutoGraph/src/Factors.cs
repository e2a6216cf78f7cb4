namespace DRAVEVIO.PLCRC.Common.AutoGraph
{
    /// <summary>
    ///     Factors used in tick computation.
    /// </summary>
    public static class Factors
    {
        /// <summary>
        ///     Time factors.
        /// </summary>
        /// <remark>
        ///     Values are in seconds but they are converted to miliseconds before usage.
        /// </remark>
        public static readonly int[] TimeFactors = {
                                                      1, 2, 5, 10, 20, 30, 60, 2*60, 5*60, 10*60, 30*60, 3600,
                                                      7200, 14400, 21600, 43200, 86400, 172800, 345600, 604800, 1209600, 2592000, 5270400, 10540800, 15811200,
                                                      31536000, 63072000, 157680000
                                                  };

        /// <summary>
        ///     Number factors.
        /// </summary>
        public static readonly int[] NumberFactors = {1, 2, 5, 10, 20, 50};

        /// <summary>
        ///     Logarithmic factors.
        /// </summary>
        public static readonly int[] LogarithmFactors = {10};
    }
}
