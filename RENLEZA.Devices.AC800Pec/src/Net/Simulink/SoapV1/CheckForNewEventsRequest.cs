namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1
{
    /// <summary>
    /// Holds all the necessary information to process an answer to a CheckForNewEvents Request
    /// </summary>
    internal class CheckForNewEventsRequest
    {
        private NewEventsAvailableAnswerCallbackHandler callback;
        public NewEventsAvailableAnswerCallbackHandler Callback
        {
            get { return callback; }
        }

        private uint lastEntry;
        public uint LastEntry
        {
            get {return lastEntry;}
        }

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="callback">Callback function</param>
        public CheckForNewEventsRequest(NewEventsAvailableAnswerCallbackHandler callback,
            uint lastEntry)
        {
            this.callback = callback;
            this.lastEntry = lastEntry;
        }
    }
}
