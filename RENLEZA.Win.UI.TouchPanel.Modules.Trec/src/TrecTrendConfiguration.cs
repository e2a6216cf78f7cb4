/*
 * Extends the general trend configuration with references to one transient recorder and its
 * manager. Both constructors only forward the device id, plot index and optional XML settings to
 * the base class. Neither sets Recorder or Manager, so those stay null until a caller assigns them
 * after construction.
 */
using RENLEZA.Devices.Services.TransientRecorder;
using RENLEZA.Win.UI.Modules.Trending;
using System.Xml.Linq;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Trec
{
    /// <summary>
    /// Class that contains trec specific settings.
    /// </summary>
    public class TrecTrendConfiguration : TrendConfiguration
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets the Transient Recorder.
        /// </summary>
        /// <value>
        /// The recorder.
        /// </value>
        public ITransientRecorder Recorder
        {
            // Returns whatever was last assigned, with no check or lazy creation.
            get { return recorder; }
            set { recorder = value; }
        }


        /// <summary>
        /// Gets or sets the Transient Recorder Manager.
        /// </summary>
        /// <value>
        /// The manager.
        /// </value>
        public ITrecManager Manager
        {
            // Plain pass-through like Recorder; nothing here ties the manager to the recorder.
            get { return manager; }
            set { manager = value; }
        }

        #endregion

        #region Private Variables

        /// <summary>
        /// Backing fields for Recorder and Manager; this class does not fill them from the XElement
        /// passed to its constructor.
        /// </summary>
        private ITransientRecorder recorder;
        private ITrecManager manager;
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="deviceId">The id of the owner device</param>
        /// <param name="index">The index of the trend plot</param>
        public TrecTrendConfiguration(string deviceId, int index)
            : base(deviceId, index) { }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="deviceId">The id of the owner device</param>
        /// <param name="index">The index of the trend plot</param>
        /// <param name="trendSettings">Settings to initalize this instance with</param>
        public TrecTrendConfiguration(string deviceId, int index, XElement trendSettings)
            : base(deviceId, index, trendSettings) { }

        #endregion
    }
}
