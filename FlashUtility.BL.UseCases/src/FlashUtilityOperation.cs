/*
 * Base for operations on a connected controller, holding the combined target and exposing its FTP
 * access. A null target is rejected at construction.
 */
using System;
using DRAVEVIO.CT.PecTool.Core.Target;
using LansaLin.DA.PeldaTra;

namespace FlashUtility.BL.UseCases
{
	public abstract class FlashUtilityOperation
	{
		private readonly IOnlineCombinedPecTarget _combinedPecTarget;

		protected FtpPecTarget PecTargetAccess
		{
			get
			{
				// Cast again on each access; a TargetAccess of another type throws
				// InvalidCastException.
				return (FtpPecTarget)CombinedPecTarget.PecTarget.TargetAccess;
			}
		}

		protected IOnlineCombinedPecTarget CombinedPecTarget
		{
			get
			{
				return _combinedPecTarget;
			}
		}

		protected FlashUtilityOperation(IOnlineCombinedPecTarget combinedPecTarget)
		{
			if (combinedPecTarget == null)
			{
				throw new ArgumentNullException("combinedPecTarget");
			}

			_combinedPecTarget = combinedPecTarget;
		}
	}
}
