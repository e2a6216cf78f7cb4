using System.Collections.Generic;
using System.IO;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Batch.Model.BatchProject
{
    public interface IBatchProjectReader
    {
        IEnumerable<string> GetDevicesNamseFromProject(Stream input);

        bool OpenBatchProject(Stream input, string targetPath);
    }
}
