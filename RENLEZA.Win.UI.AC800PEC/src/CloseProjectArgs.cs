using System.Threading;

namespace RENLEZA.Win.UI.AC800PEC {
    /// <summary>
    /// Arguments required for the run of background closing program operation.
    /// </summary>
    public class CloseProjectArgs {
        /// <summary>
        /// Handle to wiat.
        /// </summary>
        public EventWaitHandle WaitHandle {
            get { return waitHandle; }
        }
        private readonly EventWaitHandle waitHandle = new AutoResetEvent(false);
    }
}
