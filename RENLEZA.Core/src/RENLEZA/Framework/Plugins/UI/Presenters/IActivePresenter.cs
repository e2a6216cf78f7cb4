using System;

namespace RENLEZA.Framework.Plugins.UI.Presenters
{
    /// <summary>
    /// A presenter that is active (its view shown and fed) or not, and tells when this changes.
    /// </summary>
    public interface IActivePresenter
    {
        bool IsActive { get; }

        event EventHandler IsActiveChanged;
    }
}
