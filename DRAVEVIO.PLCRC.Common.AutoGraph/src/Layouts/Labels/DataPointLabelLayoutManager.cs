using System.Drawing;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Layouts.Labels
{
    /// <summary>
    /// Lays out a data point label: measures its text (<see cref="Size"/>) and lets the derived
    /// manager place it.
    /// </summary>
    public abstract class DataPointLabelLayoutManager : ILayoutManager
    {
        /// <summary>The size of the label's text from the last layout.</summary>
        protected Size Size { get; private set; }

        public void DoLayout(ICanvas measure, GraphComponent component)
        {
            var label = component as DataPointLabel;
            if (label == null)
                return;
            using (measure.With.AndFont(label.Font))
                Size = string.IsNullOrEmpty(label.Text)
                    ? Size.Empty
                    : Size.Ceiling(measure.MeasureString(label.Text)) + new Size(2 * label.BorderSize, 2 * label.BorderSize);
            DoLayout(measure, label);
        }

        protected abstract void DoLayout(ICanvas measure, DataPointLabel dataPointLabel);
    }
}
