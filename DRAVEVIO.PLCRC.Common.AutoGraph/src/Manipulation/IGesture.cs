/*
 * Decides from the gesture history whether it applies and exposes its actions.
 */
using System.Collections.Generic;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation
{
  public interface IGesture
  {
    bool CanAct(IEnumerable<GestureInfo> history);

    ActionCollection Actions { get; }
  }
}
