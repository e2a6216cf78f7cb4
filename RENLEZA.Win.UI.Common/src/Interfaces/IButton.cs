/*
 * A button whose enabled and visible state can be set and which raises Click.
 */
using System;

namespace RENLEZA.Win.UI.Common.Interfaces
{
    public interface IButton
    {
        bool Enabled { get; set; }

        bool Visible { get; set; }

        event EventHandler Click;
    }
}
