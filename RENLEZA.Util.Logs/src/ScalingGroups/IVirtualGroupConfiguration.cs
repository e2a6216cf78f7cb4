/*
 * Defines the scale modes and the read-only configuration a virtual group exposes. That is its
 * scale mode, enabled flag and scaling settings, with change events for scale and enabled.
 */
using System;

namespace RENLEZA.Util.Logs.ScalingGroups
{
    public enum ScaleMode
    {
        Automatic,
        Logarithmic,
        UserDefined,
        Boolean,
        Bitwise,
    }

    public interface IVirtualGroupConfiguration
    {
        ScaleMode Scale { get; }

        event EventHandler ScaleChanged;

        bool Enabled { get; }

        event EventHandler EnabledChanged;

        ScalingConfiguration ScaleConfiguration { get; }
    }
}
