/*
 * Scale mode that limits the Y axis to the minimum and maximum stored in the group's scaling
 * configuration and shows both in its name. After Init it listens for range edits, refreshing the
 * area title and raising a parameter change. Unbind removes that listener, so the two calls belong
 * together.
 */
using System;
using System.Collections.Generic;
using RENLEZA.Win.UI.Modules.Trending.Configuration.Xml;
using RENLEZA.Win.UI.Modules.Trending.Properties;
using RENLEZA.Win.UI.Modules.Trending.UI.ChartInterfaces;
using RENLEZA.Win.UI.Modules.Trending.ValueProviders;
using RENLEZA.Core.Util;
using RENLEZA.Util.Logs.LogEntries;
using RENLEZA.Util.Logs.ScalingGroups;

namespace RENLEZA.Win.UI.Modules.Trending.Rendering.ScaleModes
{
    internal class UserDefinedScale : MultipleLogsScale<IUserDefinedMinMaxGroup>
    {
        public override string Name
        {
            get 
            { 
                // The resource format receives the current minimum and maximum, so the name
                // follows later range edits.
                return String.Format(Resources.UserDefinedScaleName, Min, Max); 
            }
        }
        
        private double Min
        {
            get { return Group.ScalingConfiguration.YAxisRange.Start; }
        }

        private double Max
        {
            get { return Group.ScalingConfiguration.YAxisRange.End; }
        }

        public UserDefinedScale(IUserDefinedMinMaxGroup group) 
            : base(group)
        {
        }

        public override void Init(TrendConfiguration configuration, IList<IDataPointValueItemsProvider> scalarValueProviders, IChartArea area)
        {
            base.Init(configuration, scalarValueProviders, area);
            // Subscribed after base initialization, so a range change can only be reported once
            // the area is set up. Each Init adds another subscription.
            Group.ScalingConfiguration.YAxisRange.Changed += YAxisRangeChanged;
        }
        
        private void YAxisRangeChanged(object sender, RangeChangedEventArgs<double> e)
        {
            OnParametersChanged();
        }

        protected override void OnParametersChanged()
        {
            // The title is refreshed before the base raises the change, so listeners see the
            // updated area.
            UpdateAreaTitle();
            base.OnParametersChanged();
        }

        public override void Unbind()
        {
            // Detached before the base unbind, so no range change is handled while the scale is
            // being torn down.
            Group.ScalingConfiguration.YAxisRange.Changed -= YAxisRangeChanged;
            base.Unbind();
        }

        public override bool IsApplicableToData(LogEntryCollection entries)
        {
            // Both bounds must be numbers; if either is NaN, the mode is not offered regardless of
            // the entries.
            return !Double.IsNaN(Min) && !Double.IsNaN(Max); 
        }

        public override void PrepareYAxis()
        {
            Area.SetLimitedAutomaticYAxis(Min, Max);
        }
    }
}
