/*
 * Wraps a SaveFileDialog whose filter list is built from snapshot writer descriptors, and maps the
 * filter entry the user picks back to its writer.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using RENLEZA.Framework.Plugins.Snapshots.SnapshotDescriptors;

namespace DRAVEVIO.CT.PecTool.WinForms.Parameters
{
    /// <summary>
    /// A save file dialog used by PEC Tool to choose the snapshot file and its format.
    /// </summary>
    internal class SaveSnapshotSaveFileDialog : System.IDisposable
    {
        private readonly SaveFileDialog _dialog;
        private readonly IList<ISnapshotWriterDescriptor> _availableWriters;

        /// <summary>
        ///  Gets or sets suggested file-path for the saved file.
        /// </summary>
        public string FileName
        {
            get { return _dialog.FileName; }
            set { _dialog.FileName = value; }
        }

        public SaveSnapshotSaveFileDialog(ISnapshotWriterDescriptor writerDescriptor)
            : this(new List<ISnapshotWriterDescriptor> { writerDescriptor})
        {
        }

        public SaveSnapshotSaveFileDialog(IEnumerable<ISnapshotWriterDescriptor> writers)
        {
            StringBuilder filter = new StringBuilder();
            // An existing list is reused and any other sequence is copied once; its order must
            // match the filter entries, which GetSelectedFormatFromDialog relies on.
            _availableWriters = writers as IList<ISnapshotWriterDescriptor> ?? writers.ToList();
            foreach (ISnapshotWriterDescriptor availWriters in _availableWriters)
            {
                // For a writer with description "Xml" and extension "xml", this appends "Xml files
                // (*.xml)|*.xml|".
                filter.Append(string.Format("{0} files (*.{1})|*.{1}|", availWriters.ExtensionDescription,
                    availWriters.Extension));
            }
            // Drops the trailing separator. At least one writer is required: with none the length
            // is 0, and this call throws, as would the index into _availableWriters below.
            filter.Remove(filter.Length - 1, 1);

            _dialog = new SaveFileDialog
            {
                RestoreDirectory = true,
                CheckPathExists = true,
                DefaultExt = "." + _availableWriters[0].Extension,
                Filter = filter.ToString()
            };
        }

        /// <summary>
        /// Shows the save file dialog.
        /// </summary>
        /// <param name="owner">The dialog's parent window.</param>
        public ISnapshotWriterDescriptor ShowDialog(IWin32Window owner)
        {
            DialogResult result = _dialog.ShowDialog(owner);

            // Cancel or close returns null, so callers must check before writing.
            if (result != DialogResult.OK)
                return null;

            return GetSelectedFormatFromDialog();
        }

        private ISnapshotWriterDescriptor GetSelectedFormatFromDialog()
        {
            // FilterIndex is 1-based, so the second filter entry, index 2, maps to
            // _availableWriters[1].
            return _availableWriters[_dialog.FilterIndex - 1];
        }

        public void Dispose()
        {
            _dialog.Dispose();
        }
    }
}
