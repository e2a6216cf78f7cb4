using System.Drawing;
using System.Windows.Forms;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Layouts.Labels
{
    /// <summary>
    /// Layout, který umisťuje datapoint label na zadané místo v plochám NDataView.
    /// </summary>
    public class AlignmentDataPointLabelLayoutManager : FreeDataPointLabelLayoutManager
    {
        #region fields

        private readonly ComponentAlignment componentAlignment;

        #endregion

        #region properties

        /// <summary>
        /// Získá nebo nastaví orámování layout manageru.
        /// </summary>
        public Padding Margin { get; set; }

        #endregion

        #region constructor and destructor

        /// <summary>
        /// Inicializuje instanci AlignmentDataPointLabelLayoutManager pomocí zadaného pařtu dat.
        /// </summary>
        /// <param name="componentAlignment">Umístění datapointu.</param>
        public AlignmentDataPointLabelLayoutManager(ComponentAlignment componentAlignment)
        {
            this.componentAlignment = componentAlignment;

            Margin = new Padding(0);
        }

        #endregion

        #region private methods

        /// <summary>
        /// Transformuje pozici podle zadaného flagu.
        /// </summary>
        /// <param name="flag">Flag.</param>
        /// <param name="bounds">Ohrazení.</param>
        /// <param name="position">Pozice.</param>
        private Point Transform(ComponentAlignment flag, Rectangle bounds, Point position)
        {
            Point transformed = position;
            if (ContainsFlag(flag, ComponentAlignment.Top | ComponentAlignment.Bottom))
            {
                transformed.Y = (bounds.Top + bounds.Bottom) / 2;
            }
            else
            {
                if (ContainsFlag(flag, ComponentAlignment.Top))
                    transformed.Y = bounds.Top + Margin.Top;

                if (ContainsFlag(flag, ComponentAlignment.Bottom))
                    transformed.Y = bounds.Bottom - Margin.Bottom;
            }

            if (ContainsFlag(flag, ComponentAlignment.Left | ComponentAlignment.Right))
            {
                transformed.X = (bounds.Left + bounds.Right) / 2;
            }
            else
            {
                if (ContainsFlag(flag, ComponentAlignment.Right))
                    transformed.X = bounds.Right - Margin.Right;

                if (ContainsFlag(flag, ComponentAlignment.Left))
                    transformed.X = bounds.Left + Margin.Left;
            }
            
            return transformed;
        }

        /// <summary>
        /// Kontroluje zda příznak "checkingFlag" obsahuje flag "flag".
        /// </summary>
        /// <param name="checkingFlag">Příznak.</param>
        /// <param name="flag">Flag.</param>
        /// <returns>True pokud příznak v sobě obsahuje flag.</returns>
        private static bool ContainsFlag(ComponentAlignment checkingFlag, ComponentAlignment flag)
        {
            return (checkingFlag & flag) == flag;
        }

        #endregion

        #region protected methods

        /// <summary>
        /// Vypočte lokaci pro zadaný datapoint label.
        /// </summary>
        /// <param name="dataPointLabel">Datapoint label.</param>
        /// <returns>Lokace.</returns>
        protected override Point ComputeLocation(DataPointLabel dataPointLabel)
        {
            Point location = base.ComputeLocation(dataPointLabel);
            
            Rectangle bounds = dataPointLabel.Viewport.Bounds;
            return Transform(componentAlignment, bounds, location);
        }

        #endregion
    }
}
