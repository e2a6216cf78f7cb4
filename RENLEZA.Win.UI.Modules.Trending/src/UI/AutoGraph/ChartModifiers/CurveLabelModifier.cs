/*
 * Applies the curve label style chosen in the export settings and undoes it by removing the label
 * style. The original state is always the Unknown value, which SetState treats as a request to
 * remove the style rather than set one.
 */
namespace RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.ChartModifiers
{
    using RENLEZA.Win.UI.Modules.Trending.Rendering;

    public class CurveLabelModifier : ChartModifier<LabelStyle>
    {
        public CurveLabelModifier(NAutoGraphChart chart, IChartExportSettings settings)
            : base(chart, settings)
        {
        }

        protected override bool IsDifferentFromOriginalState()
        {
            // Always reports a change, whatever the settings hold.
            return true;
        }

        protected override void SetState(LabelStyle state)
        {
            if (state == LabelStyle.Unknown)
            {
                Chart.RemoveLabelStyle();
            }
            else
            {
                Chart.SetLabelStyle(state);
            }
        }

        protected override LabelStyle CreateAppliedState()
        {
            return Settings.LabelsStyle;
        }

        protected override void CreateOriginalState()
        {
            this.OriginalState = LabelStyle.Unknown;
        }
    }
}
