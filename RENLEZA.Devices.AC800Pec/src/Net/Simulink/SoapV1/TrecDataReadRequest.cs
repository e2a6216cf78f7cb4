namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1
{
    /// <summary>
    /// Holds all the necessary information to process an answer to a ReadTrecData Request
    /// </summary>
    internal class TrecDataReadRequest
    {
        private ReadTransientRecorderDataAnswerCallbackHandler callback;
        /// <summary>
        /// Trec Data callback function
        /// </summary>
        public ReadTransientRecorderDataAnswerCallbackHandler Callback
        {
            get { return callback; }
        }

        private uint recorderId;
        public uint RecorderId
        {
            get { return recorderId; }
        }

        private uint? fileNumber;

        public uint? FileNumber
        {
            get { return fileNumber; }
        }

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="callback">Callback function</param>
        public TrecDataReadRequest(ReadTransientRecorderDataAnswerCallbackHandler callback, uint recId, uint? fileNumber)
        {
            this.callback = callback;
            this.recorderId = recId;
            this.fileNumber = fileNumber;
        }
    }
}
