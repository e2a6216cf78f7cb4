/*
 * Scale mode that accepts any log entries and leaves the Y axis range to the chart area. It reuses
 * the inherited setup that gives each entry its own series.
 */
using RENLEZA.Win.UI.Modules.Trending.Properties;
using RENLEZA.Win.UI.Modules.Trending.Rendering.Renderers;
using RENLEZA.Win.UI.Modules.Trending.Rendering.SeriesControllers;
using RENLEZA.Win.UI.Modules.Trending.UI.ChartInterfaces;
using RENLEZA.Win.UI.Modules.Trending.ValueProviders;
using RENLEZA.Util.Logs.LogEntries;
using RENLEZA.Util.Logs.ScalingGroups;

namespace RENLEZA.Win.UI.Modules.Trending.Rendering.ScaleModes
{
    internal class AutomaticScale : MultipleLogsScale<IIndexedLogEntriesGroup>
    {
        
        public AutomaticScale(IIndexedLogEntriesGroup group) 
            : base(group)
        {
        }

        public override string Name
        {
            get 
            { 
                return Resources.AutomaticScaleName; 
            }
        }
        
        /// <summary>
        /// Returns true for every collection, including an empty one, so this mode is always
        /// applicable.
        /// </summary>
        public override bool IsApplicableToData(LogEntryCollection entries)
        {
            return true;
        }

        public override void PrepareYAxis()
        {
            Area.SetAutomaticYAxis();
        }
    }
}
