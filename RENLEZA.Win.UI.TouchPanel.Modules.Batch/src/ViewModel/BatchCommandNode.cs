using System;
using System.Collections.Generic;
using DRAVEVIO.CT.WPF.Common;
using RENLEZA.Win.UI.TouchPanel.Modules.Batch.Model;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Batch.ViewModel
{
    /// <summary>
    /// Represents view node for single command.
    /// </summary>
    public class BatchCommandNode
    {
        #region Fields

        private readonly BatchCommand _command;
        private readonly IList<BatchTransRecConfigNode> _configNodes = new List<BatchTransRecConfigNode>();
        private readonly ObjectProperty<bool> _isCorrect = new ObjectProperty<bool>();
        private readonly ObjectProperty<string> _message;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BatchCommandNode" /> class.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <exception cref="System.ArgumentNullException">command is null</exception>
        public BatchCommandNode(BatchCommand command)
        {
            if (command == null)
            {
                throw new ArgumentNullException("command");
            }
            _command = command;
            _message = new ObjectProperty<string>();
            Init();
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the device id.
        /// </summary>
        /// <value>The device id.</value>
        public string DeviceId
        {
            get { return _command.DeviceId; }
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
        /// Gets the configuration nodes.
        /// </summary>
        /// <value>The configuration nodes.</value>
        public IList<BatchTransRecConfigNode> ConfigNodes
        {
            get { return _configNodes; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Creates the configuration nodes.
        /// </summary>
        private void Init()
        {

            foreach (BatchTransRecConfig configuration in _command.TrecConfigurations)
            {
                _configNodes.Add(new BatchTransRecConfigNode(configuration));
            }
        }

        #endregion Methods
    }
}
