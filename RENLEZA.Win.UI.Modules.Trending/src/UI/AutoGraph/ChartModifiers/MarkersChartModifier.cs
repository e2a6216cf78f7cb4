/*
 * Gives curves point markers for export and can restore the markers they had. CreateAppliedState
 * picks a marker style for each curve. CreateOriginalState records each curve's default marker
 * style, but only if markers were shown. SetState assigns the style stored under each curve's
 * name.
 */
namespace RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.ChartModifiers
{
    using System.Linq;

    using DRAVEVIO.PLCRC.Common.AutoGraph;
    using DRAVEVIO.PLCRC.Common.AutoGraph.Drawing;

    using RENLEZA.Win.UI.Modules.Trending.Rendering;

    class MarkersChartModifier: ChartModifier<MarkersState>
    {
        public MarkersChartModifier(NAutoGraphChart chart, IChartExportSettings settings)
            :base(chart, settings)
        {
        }

        protected override bool IsDifferentFromOriginalState()
        {
            // Work is also needed when markers are already shown but not requested, because the
            // applied state then clears them.
            return this.Settings.DrawMarkers || this.MarkersAreShownOriginally;
        }

        protected override void SetState(MarkersState state)
        {
            foreach (var curve in Chart.ChartAreasInternal.SelectMany(area => area.SeriesInternal))
            {
                ICurveStyle markerStyle;
                // A curve whose name is missing from the state gets null, which removes its
                // marker. The empty original state recorded when markers were hidden therefore
                // clears them all.
                curve.CurrentMarkerStyle = state.MarkerStylesByCurveName.TryGetValue(curve.Descriptor.Name, out markerStyle) ? markerStyle : null;
            }
        }

        private bool MarkersAreShownOriginally
        {
            get
            {
                return Chart.ChartAreasInternal
                .SelectMany(area => area.SeriesInternal).Any(curve => curve.Descriptor.ShowMarkers);
            }
        }

        protected override void CreateOriginalState()
        {
            // Each curve records its default marker style only if it showed markers originally.
            bool wasShown = this.MarkersAreShownOriginally;
            this.OriginalState  = new MarkersState();
            if (!wasShown)
            {
                return;
            }

            foreach (var curve in Chart.ChartAreasInternal.SelectMany(area => area.SeriesInternal))
            {
                if (curve.Descriptor.ShowMarkers)
                {
                    this.OriginalState.MarkerStylesByCurveName[curve.Descriptor.Name] = curve.DefaultMarkerStyle;
                }
            }
        }

        protected override MarkersState CreateAppliedState()
        {
            var styles = new[] { CurveStyles.TrianglePoints, CurveStyles.SquarePoints, CurveStyles.CrossPoints };
            MarkersState markersConfig = new MarkersState();
            foreach (var area in Chart.ChartAreasInternal)
            {
                int i = 0;
                foreach (var curve in area.SeriesInternal)
                {
                    // Styles cycle through triangle, square and cross, restarting in each area.
                    // For example, the fourth curve in an area (i = 3) gets 3 % 3 = 0, the
                    // triangle.
                    var markerStyle = styles[i++ % styles.Length];
                    markersConfig.MarkerStylesByCurveName[curve.Descriptor.Name] =
                        Settings.DrawMarkers && curve.VisibleCount <= 20 ? markerStyle: null;
                }
            }

            return markersConfig;
        }

    }
}
