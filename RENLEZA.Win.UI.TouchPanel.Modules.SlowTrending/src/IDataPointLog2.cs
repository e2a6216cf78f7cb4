/*
 * Declares lookup of an integer-keyed values provider per data point id, plus a log descriptor.
 */
using RENLEZA.Util.Logs;

namespace RENLEZA.Win.UI.TouchPanel.Modules.SlowTrending
{
    internal interface IDataPointLog2
    {
        ILogValuesProvider<int> GetValuesProvider(int dataPointId);

        LogGroupInfo LogDescriptor { get; }
    }
}
