/*
 * Scale mode that draws each log entry as its own series on a logarithmic Y axis. It is offered
 * only when every entry's minimum is a positive number.
 */
using System.Linq;
using RENLEZA.Win.UI.Modules.Trending.Properties;
using RENLEZA.Win.UI.Modules.Trending.Rendering.Renderers;
using RENLEZA.Win.UI.Modules.Trending.Rendering.SeriesControllers;
using RENLEZA.Win.UI.Modules.Trending.UI.ChartInterfaces;
using RENLEZA.Win.UI.Modules.Trending.ValueProviders;
using RENLEZA.Util.Logs.LogEntries;
using RENLEZA.Util.Logs.ScalingGroups;

namespace RENLEZA.Win.UI.Modules.Trending.Rendering.ScaleModes
{
    internal class LogarythmicScale : MultipleLogsScale<IIndexedLogEntriesGroup>
    {
        public override string Name
        {
            get 
            { 
                return Resources.LogarythmicScaleName; 
            }
        }

        public LogarythmicScale(IIndexedLogEntriesGroup group) 
            : base(group)
        {
        }

        public override bool IsApplicableToData(LogEntryCollection entries)
        {
            // An entry whose minimum is NaN, 0 or negative (such as -1) rules the mode out,
            // because a logarithmic axis cannot show it. An empty collection passes.
            return !entries.Any(entry => double.IsNaN(entry.DataPoint.MinValue) || entry.DataPoint.MinValue <= 0); 
        }

        public override void PrepareYAxis()
        {
            Area.SetLogarythmicYAxis();
        }
    }
}
