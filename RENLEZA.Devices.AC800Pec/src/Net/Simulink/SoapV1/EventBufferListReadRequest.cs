namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1
{
    /// <summary>
    /// Holds all the necessary information to process an answer to a ReadEventBuffer Request
    /// </summary>
    internal class EventBufferListReadRequest
    {
        private ReadEventBufferAnswerCallbackHandler callback;
        /// <summary>
        /// Read event buffer callback function
        /// </summary>
        public ReadEventBufferAnswerCallbackHandler Callback
        {
            get { return callback; }
        }

        private uint lastEventCounter;
        public uint LastEventCounter
        {
            get { return lastEventCounter; }
        }

        private bool detailed;
        public bool ReadDetailed
        {
            get { return detailed; }
        }

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="callback">Callback function</param>
        public EventBufferListReadRequest(ReadEventBufferAnswerCallbackHandler callback, 
            uint lastEventCounter, bool detailed)
        {
            this.callback = callback;
            this.lastEventCounter = lastEventCounter;
            this.detailed = detailed;
        }
    }
}
