using System.Collections.Generic;
using RENLEZA.Util.Logs;

namespace RENLEZA.Win.UI.Modules.Trending.BitAnalysis
{
  public interface ILogGroupInfosProvider
  {
    /// <summary>
    /// Gets the location of the log group files in file system.
    /// </summary>
    string LogGroupInfosLocation { get; }

    /// <summary>
    /// Gets all log group infos at specified location.
    /// </summary>
    /// <returns></returns>
    IEnumerable<ILogGroupInfo> GetLogGroupInfo();
  }
}
