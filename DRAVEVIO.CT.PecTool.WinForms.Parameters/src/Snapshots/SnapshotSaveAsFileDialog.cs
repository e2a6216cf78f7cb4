/*
 * Wraps a SaveFileDialog set up from the path of an existing snapshot: same folder, same base
 * name, and a filter limited to that file's extension. The caller shows it, reads FileName, and
 * disposes it.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace DRAVEVIO.CT.PecTool.WinForms.Parameters.Snapshots
{
    public class SnapshotSaveAsFileDialog : IDisposable
    {
        private readonly SaveFileDialog _dialog;

        public string FileName { get { return _dialog.FileName; }}

        public SnapshotSaveAsFileDialog(string currentFileName)
        {
            var directory = Path.GetDirectoryName(currentFileName);
            var name = Path.GetFileNameWithoutExtension(currentFileName);
            var extension = Path.GetExtension(currentFileName);
            // For "data\run1.snp" the directory is "data", the name is "run1" and the filter
            // becomes "Snapshot files (*.snp)|*.snp".
            var filter = String.Format("Snapshot files (*{0})|*{0}", extension);

            _dialog = new SaveFileDialog { InitialDirectory =  directory, FileName = name, RestoreDirectory = true, CheckPathExists = true, DefaultExt = extension, Filter = filter };
        }

        public DialogResult ShowDialog(IWin32Window owner)
        {
            return _dialog.ShowDialog(owner);
        }

        public void Dispose()
        {
            if (_dialog != null) _dialog.Dispose();
        }
    }
}
