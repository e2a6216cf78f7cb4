using System.Collections.ObjectModel;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation
{
    public class ActionCollection : Collection<IAction>
    {
    }
}
