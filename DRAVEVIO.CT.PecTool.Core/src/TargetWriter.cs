/*
 * Writes the configuration of one PEC target, looked up by key, on a worker thread. WriteInThread
 * resolves the target on the calling thread, so a bad key surfaces as a TargetInternalException
 * there. It then hands WriteInternal to the thread pool. WriteInternal calls WriteConfig and turns
 * any failure into a log entry and an error message box instead of an exception. Subclasses
 * override WriteInternal to add steps after the write.
 */
using System;
using DRAVEVIO.CT.PecTool.Core.Target;
using PECConfigurator.BL.Core.Target;
using PECConfigurator.BL.TargetConfigurationElements;
using LansaLin.DA.TargetAccessException;
using RENLEZA.Framework.Plugins.Devices;
using PECConfigurator.PecScanner.BL;
using RENLEZA.Core.Log;

namespace DRAVEVIO.CT.PecTool.Core
{
	public class TargetWriter
	{
		private readonly IReadOnlyPecTargetList _pecTargetList;

		protected IReadOnlyPecTargetList PecTargetList
		{
			get { return _pecTargetList; }
		}

		public TargetWriter(IReadOnlyPecTargetList pecsList)
		{
			if (pecsList == null)
				throw new ArgumentNullException("pecsList");

			_pecTargetList = pecsList;
		}

		public bool WriteInThread(string key)
		{
			ICombinedPecTarget combinedPecTarget;

			try
			{
				combinedPecTarget = PecTargetList[key];
			}
			catch (Exception exception)
			{
				throw new TargetInternalException("Unable to get PecTarget object with key " + key, exception);
			}

			// The returned flag comes from ThreadPoolManager; the write itself runs later on a
			// worker.
			return ThreadPoolManager.RunWorkerCommon("Write", () => WriteInternal(combinedPecTarget));
		}

		protected virtual void WriteInternal(ICombinedPecTarget combinedPecTarget)
		{
			IPecTarget pecTarget = combinedPecTarget.PecTarget;
			try {
				pecTarget.WriteConfig();
			}
			catch (Exception exception) {
				// The log entry is keyed by the target's identification, while the user sees only
				// a generic message pointing to the log.
				CTLog.Instance.Log(combinedPecTarget.PecTarget.Identification, exception);
				//because exception need to be shown to user
                System.Windows.Forms.MessageBox.Show("Store configuration error. See log for details.", "Store configuration error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
		}
	}
}
