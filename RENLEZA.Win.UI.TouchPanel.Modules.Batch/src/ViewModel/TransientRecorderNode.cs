using System;
using RENLEZA.Devices.Services.TransientRecorder;
using RENLEZA.Win.UI.TouchPanel.Modules.Batch.Model;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Batch.ViewModel
{
    /// <summary>
    /// Represents transient recorder node.
    /// </summary>
    internal class TransientRecorderNode
    {
        #region Fields

        /// <summary>
        /// The recorder
        /// </summary>
        private readonly ITransientRecorder _recorder;

        #endregion Fields
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TransientRecorderNode" /> class.
        /// </summary>
        /// <param name="recorder">The recorder.</param>
        /// <exception cref="System.ArgumentNullException">recorder is null</exception>
        public TransientRecorderNode(ITransientRecorder recorder)
        {
            if (recorder == null)
            {
                throw new ArgumentNullException("recorder");
            }
            _recorder = recorder;
        }
        #endregion Constructors
        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether this instance is selected.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is selected; otherwise, <c>false</c>.
        /// </value>
        public bool IsSelected { get; set; }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <value>The display name.</value>
        public string DisplayName
        {
            get { return _recorder.Name; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Gets the configuration.
        /// </summary>
        public BatchTransRecConfig GetConfiguration()
        {
            return new BatchTransRecConfig(_recorder);
        }

        #endregion Methods
    }
}
