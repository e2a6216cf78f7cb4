using System;

namespace RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.Labels
{
    /// <summary>
    /// A label added to or removed from the chart: its annotation, what it is attached to
    /// (area, series or data point), the signal and the point's timestamp.
    /// </summary>
    public class LabelEventArgs : EventArgs
    {
        public LabelParent Parent { get; set; }

        public Annotation Annontation { get; set; }

        public string SignalId { get; set; }

        public DateTime PointTimeStamp { get; set; }
    }
}
