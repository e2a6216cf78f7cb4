/*
 * Base of the layout engines that place the parts of a filter header control.
 */
using System.Windows.Forms.Layout;

namespace DRAVEVIO.PLCRC.Common.Forms
{
    internal abstract class FilterHeaderControlLayoutEngine : LayoutEngine
    {
    }
}
