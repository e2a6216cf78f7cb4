namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1
{
    /// <summary>
    /// Holds all the necessary information to process an answer to a ReadTrendRecData Request
    /// </summary>
    internal class TrendRecDataReadRequest
    {
        private ReadTrendingRecorderDataAnswerCallbackHandler callback;
        /// <summary>
        /// Trec Data callback function
        /// </summary>
        public ReadTrendingRecorderDataAnswerCallbackHandler Callback
        {
            get { return callback; }
        }

        private uint recorderId;
        public uint RecorderId
        {
            get { return recorderId; }
        }

        private uint bufferNumber;
        public uint BufferNumber
        {
            get { return bufferNumber; }
        }

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="callback">Callback function</param>
        public TrendRecDataReadRequest(ReadTrendingRecorderDataAnswerCallbackHandler callback, uint recId, uint bufNumber)
        {
            this.callback = callback;
            this.recorderId = recId;
            this.bufferNumber = bufNumber;
        }
    }
}
