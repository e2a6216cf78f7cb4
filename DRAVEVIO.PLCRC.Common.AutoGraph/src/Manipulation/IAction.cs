/*
 * Action contract that receives the gesture history through two calls, Acting and Act.
 */
using System.Collections.Generic;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation
{
  public interface IAction
  {
    void Acting(IEnumerable<GestureInfo> history);

    void Act(IEnumerable<GestureInfo> history);
  }
}
