/*
 * An indexed log entries group that also carries its own ScalingConfiguration.
 */
using RENLEZA.Util.Logs.ScalingGroups;

namespace RENLEZA.Win.UI.Modules.Trending.Rendering.ScaleModes
{
  internal interface IUserDefinedMinMaxGroup : IIndexedLogEntriesGroup
  {
    ScalingConfiguration ScalingConfiguration { get; }
  }
}
