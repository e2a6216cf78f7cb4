/*
 * Lays out data point labels at the top right and scales the top and left margins with the
 * viewport size. The first viewport with positive width and height becomes the reference. On each
 * later layout with a positive size, each margin is multiplied by new size over previous size, and
 * the new size becomes the next reference. Zero-sized viewports leave both the margin and the
 * reference unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;
using DRAVEVIO.PLCRC.Common.AutoGraph.Layouts.Labels;

namespace RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.Labels
{
    public class FixAlignmentDataPointLabelLayoutManager : AlignmentDataPointLabelLayoutManager
    {
        private bool _initialized;
        private Rectangle _bounds = new Rectangle(0, 0, 0, 0);


        public FixAlignmentDataPointLabelLayoutManager(Padding margin)
            : base(ComponentAlignment.Top | ComponentAlignment.Right)
        {
            Margin = margin;
        }

        protected override void DoLayout(ICanvas measure, DataPointLabel dataPointLabel)
        {
            // Because this runs in the same call, _bounds is already positive whenever the scaling
            // below divides by it.
            if(!_initialized && dataPointLabel.Viewport.Bounds.Height > 0 && dataPointLabel.Viewport.Bounds.Width > 0)
            {
                _bounds = dataPointLabel.Viewport.Bounds;
                _initialized = true;
            }


            var bounds = dataPointLabel.Viewport.Bounds;
            if(bounds.Height > 0 && bounds.Width > 0)
            {
                // Despite its name this is the scaled margin, not a ratio: a top margin of 10 with
                // the height going from 200 to 300 gives 15.
                double hRatio = Margin.Top * (double)bounds.Height / _bounds.Height;
                if(hRatio == 0)
                {
                    // A margin of zero would stay zero under multiplication, so a zero result is
                    // replaced by 1.
                    hRatio = 1;
                }
                double wRatio = Margin.Left * (double)bounds.Width / _bounds.Width;
                if(wRatio == 0)
                {
                    wRatio = 1;
                }

                // Math.Round uses banker's rounding by default, so 2.5 becomes 2; the right and
                // bottom margins are reset to 0.
                Margin = new Padding((int)Math.Round(wRatio), (int)Math.Round(hRatio), 0, 0);
                _bounds = bounds;
            }

            base.DoLayout(measure, dataPointLabel);
        }
    }
}
