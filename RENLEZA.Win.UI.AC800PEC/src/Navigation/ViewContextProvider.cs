using DRAVEVIO.CT.PecTool.Core.Target;
using RENLEZA.Core.Log;

namespace RENLEZA.Win.UI.AC800PEC.Navigation
{
	/// <summary>
	/// A handler that is called when a view is about to show.
	/// </summary>
	/// <param name="combinedPecTarget">The view's combinedPecTarget.</param>
	/// <param name="validationErrorString">String to be set to give feedback to user as to why the view cannot be loaded. If empty, view can be loaded.</param>
	/// <returns>True if view can be loaded, otherwise false.</returns>
	internal delegate bool ValidateConfigViewHandler(ICombinedPecTarget combinedPecTarget, ref string validationErrorString);
}
