using System.Drawing;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;
using DRAVEVIO.PLCRC.Common.AutoGraph.Curves;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Layouts.Labels
{
    /// <summary>
    /// Layout, který umisťuje datapoint label na zadané místo v plochám NDataView.
    /// </summary>
    public class FixedDataPointLabelLayoutManager : DataPointLabelLayoutManager
    {
        #region fields

        private readonly Point location;

        #endregion

        #region constructor and destructor

        /// <summary>
        /// Inicializuje instanci FixedDataPointLabelLayoutManager pomocí zadaného pařtu dat.
        /// </summary>
        /// <param name="location">Pozice.</param>
        public FixedDataPointLabelLayoutManager(Point location)
        {
            this.location = location;
        }

        #endregion

        #region protected methods

        /// <summary>
        /// Provede layout pro daný datapoint label.
        /// </summary>
        /// <param name="measure">Layoutovatelný prvek.</param>
        /// <param name="dataPointLabel">Daný datapoint label.</param>
        protected override void DoLayout(ICanvas measure, DataPointLabel dataPointLabel)
        {
            dataPointLabel.Bounds = new Rectangle(location, Size);

            Axes.Transformation transformationX = dataPointLabel.Viewport.XTransformation;
            Axes.Transformation transformationY = dataPointLabel.Viewport.YTransformation;
            dataPointLabel.Position = new DataPoint(transformationX.PixelToValue(location.X), transformationY.PixelToValue(location.Y));
        }

        #endregion
    }
}
