/*
 * A diagram label with visibility control and a description text.
 */
using RENLEZA.Framework.Plugins.UI.Presenters;

namespace RENLEZA.Win.UI.Common.Interfaces
{
    public interface IStatusLabel : IDiagramLabel, IControlVisible
    {
        string Description { get; set; }
    }
}
