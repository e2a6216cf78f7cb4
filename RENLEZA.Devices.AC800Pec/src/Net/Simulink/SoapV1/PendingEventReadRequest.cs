namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1
{
    /// <summary>
    /// Represents a read request
    /// </summary>
    internal class PendingEventReadRequest
    {
        private readonly GetEventListAnswerCallbackHandler callback;

        /// <summary>
        /// Gets the callback.
        /// </summary>
        /// <value>The callback.</value>
        public GetEventListAnswerCallbackHandler Callback
        {
            get { return callback; }
        }

        private readonly bool detailed;

        /// <summary>
        /// Gets a value indicating whether to read details or not.
        /// </summary>
        /// <value><c>true</c> if to read details; otherwise, <c>false</c>.</value>
        public bool ReadDetailed
        {
            get { return detailed; }
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="PendingEventReadRequest"/> class.
        /// </summary>
        /// <param name="callback">The callback.</param>
        /// <param name="detailed">if set to <c>true</c> [detailed].</param>
        public PendingEventReadRequest(GetEventListAnswerCallbackHandler callback, bool detailed)
        {
            this.callback = callback;
            this.detailed = detailed;
        }
    }
}
