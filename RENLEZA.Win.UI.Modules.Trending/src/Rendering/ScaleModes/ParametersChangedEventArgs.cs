/*
 * Event arguments with no data, used only to signal that scale parameters changed.
 */
using System;

namespace RENLEZA.Win.UI.Modules.Trending.Rendering.ScaleModes
{
    internal class ParametersChangedEventArgs : EventArgs
    {
        public ParametersChangedEventArgs() : base()
        {
        }
    }
}
