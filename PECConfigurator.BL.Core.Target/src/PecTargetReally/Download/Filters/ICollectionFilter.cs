using System.Collections.Generic;

namespace PECConfigurator.BL.Core.Target.PecTargetReally.Download.Filters
{
  /// <summary> Provides method of filtering a collection according to filter </summary>
  internal interface ICollectionFilter
  {
    IEnumerable<string> Filter(IEnumerable<string> input, IFilter filter);
  }
}
