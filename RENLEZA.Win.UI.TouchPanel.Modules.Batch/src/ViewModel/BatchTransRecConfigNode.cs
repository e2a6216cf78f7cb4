using System;
using DRAVEVIO.CT.WPF.Common;
using RENLEZA.Win.UI.TouchPanel.Modules.Batch.Model;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Batch.ViewModel
{
    /// <summary>
    /// Represents the batch operation view node.
    /// </summary>
    public class BatchTransRecConfigNode
    {
        /// <summary>
        /// The configuration
        /// </summary>
        private readonly BatchTransRecConfig _config;

        /// <summary>
        /// The is correct
        /// </summary>
        private readonly ObjectProperty<bool> _isCorrect = new ObjectProperty<bool>();

        /// <summary>
        /// The message
        /// </summary>
        private readonly ObjectProperty<string> _message = new ObjectProperty<string>();

        /// <summary>
        /// Initializes a new instance of the <see cref="BatchTransRecConfigNode" /> class.
        /// </summary>
        /// <param name="config">The configuration.</param>
        /// <exception cref="System.ArgumentNullException">config is null</exception>
        public BatchTransRecConfigNode(BatchTransRecConfig config)
        {
            if (config == null)
            {
                throw new ArgumentNullException("config");
            }
            _config = config;
        }

        /// <summary>
        /// Gets the id.
        /// </summary>
        /// <value>The id.</value>
        public int Id
        {
            get { return _config.RecorderId; }
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return _config.Name; }
        }

        /// <summary>
        /// Gets the is correct.
        /// </summary>
        /// <value>The is correct.</value>
        public ObjectProperty<bool> IsCorrect
        {
            get { return _isCorrect; }
        }

        /// <summary>
        /// Gets the message.
        /// </summary>
        /// <value>The message.</value>
        public ObjectProperty<string> Message
        {
            get { return _message; }
        }

        /// <summary>
        /// Gets the configuration.
        /// </summary>
        /// <value>The configuration.</value>
        public BatchTransRecConfig Configuration
        {
            get { return _config; }
        }
    }
}
