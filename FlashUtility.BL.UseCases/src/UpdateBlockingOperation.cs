/*
 * Base for operations that need an UpdateManager next to the controller target; a null manager is
 * rejected at construction.
 */
using System;
using DRAVEVIO.CT.PecTool.Core;
using DRAVEVIO.CT.PecTool.Core.Target;
using PECConfigurator.BL.Core.Target.PecTargetReally;

namespace FlashUtility.BL.UseCases
{
	public class UpdateBlockingOperation : FlashUtilityOperation
	{
		private readonly UpdateManager _updateManager;
		protected UpdateManager UpdateManager
		{
			get
			{
				return _updateManager;
			}
		}
		
		protected IFtpPecTarget PecTarget
		{
			get
			{
				// The combined target's PecTarget is cast on every access; another type throws
				// InvalidCastException.
				return ((IFtpPecTarget)CombinedPecTarget.PecTarget);
			}
		}

		public UpdateBlockingOperation(IOnlineCombinedPecTarget combinedPecTarget, UpdateManager updateManager)
			: base(combinedPecTarget)
		{
			if (updateManager == null)
			{
				throw new ArgumentNullException("updateManager");
			}

			_updateManager = updateManager;
		}
	}
}
