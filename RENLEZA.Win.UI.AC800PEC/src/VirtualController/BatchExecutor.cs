/*
 * Reads a batch from the stream supplied at construction and, when it parses, opens a modal dialog
 * that runs the batch against the device registry. The constructor rejects any null argument with
 * ArgumentNullException. Execute throws when the stream cannot be read, shows a warning and
 * returns when the reader yields no batch, and otherwise returns only after the batch dialog
 * closes.
 */
using System;
using System.IO;
using RENLEZA.Win.UI.AC800PEC.Properties;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.TouchPanel.Modules.Batch.Model;
using RENLEZA.Win.UI.TouchPanel.Modules.Batch.UI;
using RENLEZA.Win.UI.AC800PEC.RegistryHandlers;
using DRAVEVIO.CT.PecTool.Core.Target;
using System.Diagnostics.CodeAnalysis;
using RENLEZA.Framework.Plugins.Devices;

namespace RENLEZA.Win.UI.AC800PEC.VirtualController
{
    internal class BatchExecutor
    {
        /*
		 * Fields
		 */
        private readonly Stream _inputBatchStream;
        private readonly IDialogsService _dialogsService;
        private readonly BatchReader _reader;
        private readonly IDeviceRegistry _registry;

        /*
		 * Constructor
		 */
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        public BatchExecutor(RegistryHandler<IOnlineCombinedPecTarget> registryHandler, IDeviceRegistry registry, Stream inputBatchStream, IDialogsService dialogsService)
        {
            if (registryHandler == null)
                throw new ArgumentNullException("registryHandler");

            if (registry == null)
                throw new ArgumentNullException("registry");

            if (inputBatchStream == null)
                throw new ArgumentNullException("inputBatchStream");

            if (dialogsService == null)
                throw new ArgumentNullException("dialogsService");

            _registry = registry;
            _inputBatchStream = inputBatchStream;
            _dialogsService = dialogsService;
            _reader = new BatchReader();
        }

        /*
         * Private Methods
         */

        private void ShowMessage(string message)
        {
            _dialogsService.ShowWarning(message);
        }

        /*
		 * Public Methods
		 */

        public void Execute()
        {
            // An unreadable stream goes back to the caller as an exception, while an unparsable
            // batch below only produces a warning.
            if (!_inputBatchStream.CanRead)
            {
                throw new InvalidOperationException(Resources.UnableToReadBatchFile);
            }

            Batch batch = _reader.ReadBatch(_inputBatchStream);

            // The reader reports an unusable batch by returning null; the user is warned and no
            // dialog opens.
            if (batch == null)
            {
                ShowMessage(Resources.BatchFileError);
                return;
            }

            ExecuteBatchDialog form = new ExecuteBatchDialog(batch, _registry);
            // ShowDialog is modal, so Execute returns only after the user closes the batch dialog.
            form.ShowDialog();
        }
    }
}
