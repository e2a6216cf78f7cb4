/*
 * Stops the controller application, running the stop call through
 * UpdateManager.PauseUpdatingDuring with the same target.
 */
using DRAVEVIO.CT.PecTool.Core;
using DRAVEVIO.CT.PecTool.Core.Target;

namespace FlashUtility.BL.UseCases
{
	public class StopApplicationOperation : UpdateBlockingOperation
	{
		public StopApplicationOperation(IOnlineCombinedPecTarget combinedPecTarget, UpdateManager updateManager)
			: base(combinedPecTarget, updateManager)
		{
		}

		public void StopApplication()
		{
			UpdateManager.PauseUpdatingDuring(() => PecTargetAccess.StopApplication(), PecTarget);
		}
	}
}
