using System.Drawing;

namespace DRAVEVIO.PLCRC.Common.Forms
{
    /// <summary>
    /// When it is needed to put a control relative to a host
    /// you can use an host information, this is required when you are trying to calculate 
    /// the position in a point that can be behind a not visible part of the drawing like a panel
    /// or the header of a grid.
    /// Implementing this interface you don't need to provide all host parents, you just need to
    /// provide the current host size and offsets relative to its parent.
    /// Be aware that this function is to be called from the site that is going to have its position
    /// calculated.
    /// </summary>
    internal interface IPopupHostInfo
    {
        Size Size { get; }
        Point PointToScreen(Point relativePoint);
        int HorizontalOffset { get; }
        int VerticalOffset { get; }
    }
}
