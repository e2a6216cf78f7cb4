/*
 * Root of a batch file: an XML-serializable list of commands, created empty so callers can append
 * to it.
 */
using System.Collections.Generic;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Batch.Model
{
    public class Batch
    {
        public const string BatchFileExtension = "pectoolbatch";

        public List<BatchCommand> BatchCommands { get; set; }

        public Batch()
        {
            BatchCommands = new List<BatchCommand>();
        }
    }
}
