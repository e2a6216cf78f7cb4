/*
 * Draws every curve and every fixed X-axis marker in black, and can put their captured colors
 * back. CreateOriginalState snapshots each curve's color by curve name, plus one color for the
 * fixed markers. CreateAppliedState builds the same shape of snapshot with everything black.
 * SetState writes whichever snapshot it is given onto the chart, so the original snapshot must be
 * taken while the chart still has its own colors.
 */
namespace RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.ChartModifiers
{
    using System.Drawing;
    using System.Linq;

    using RENLEZA.Win.UI.Modules.Trending.Rendering;
    using RENLEZA.Win.UI.Modules.Trending.UI.ChartInterfaces;

    class ColorChartModifier: ChartModifier<ChartElementsColorState>
    {
        public ColorChartModifier(NAutoGraphChart chart, IChartExportSettings settings): base(chart, settings)
        {
        }

        /// <summary>
        /// A change is needed only when black-and-white drawing is requested.
        /// </summary>
        protected override bool IsDifferentFromOriginalState()
        {
            return Settings.DrawBlackAndWhite;
        }

        protected override void SetState(ChartElementsColorState state)
        {
            // Colors are looked up by curve name, so curves that share a name all receive the one
            // color stored under it.
            this.DoForEveryCurve(curveDescriptor => curveDescriptor.Color = state.CurvesColorsByName[curveDescriptor.Name]);
            foreach (var marker in Chart.XAxis.StaticMarkers)
            {
                marker.Color = state.StaticMarkersColor;
            }
        }

        protected override void CreateOriginalState()
        {  
            // Only the first fixed marker's color is kept, so on restore every fixed marker takes
            // that color. With no markers, Transparent is stored, and SetState then has no marker
            // to color.
            var staticMarker = Chart.XAxis.StaticMarkers.FirstOrDefault();
            this.OriginalState = this.CreateState(curveDescriptor => curveDescriptor.Color, staticMarker == null ? Color.Transparent : staticMarker.Color);
        }

        protected override ChartElementsColorState CreateAppliedState()
        {
            return this.CreateState(
                    curveName => Color.Black,
                        Color.Black);   
        }

        private void DoForEveryCurve(System.Action<ISeriesDescriptor> descriptorAction)
        {
            foreach (var curve in Chart.ChartAreas.SelectMany(area => area.Series))
            {
                descriptorAction(curve.Descriptor);
            }
        }

        private ChartElementsColorState CreateState(
            System.Func<ISeriesDescriptor, Color> curveColorApplier, Color staticMarkersColor)
        {
            var chartState = new ChartElementsColorState();
            // A later curve with a name already seen overwrites the earlier entry.
            this.DoForEveryCurve(curveDescriptor => chartState.CurvesColorsByName[curveDescriptor.Name] = curveColorApplier(curveDescriptor));
            chartState.StaticMarkersColor = staticMarkersColor;

            return chartState;
        }
    }
}
