/*
 * Extends the plain configuration write with a check across redundant device links. After the base
 * write, it asks the link provider for (IP, link) pairs and opens a PEC target for each side. An
 * existing target from the list is wrapped; otherwise a temporary one is created and its
 * configuration read. It then compares the FPGA description and version mapped to each link.
 * Mismatches are joined into one message that is logged and shown in an error box, and a failure
 * of the check itself is logged and shown as well.
 */
using System;
using RENLEZA.Framework.Plugins.Devices;
using PECConfigurator.BL.Core;
using PECConfigurator.BL.Core.Target;
using PECConfigurator.BL.Core.Target.PecTargetFactory;
using PECConfigurator.BL.TargetConfiguration;
using PECConfigurator.BL.Validation;
using PECConfigurator.PecScanner.BL;
using LansaLin.DA.PeldaTra;
using LansaLin.DA.TargetAccessException;
using DRAVEVIO.CT.PecTool.Core.Target;
using PECConfigurator.BL.Core.Target.PecTargetReally;
using LansaLin.DA.PecSoap;
using RENLEZA.Core.Platform._Model.Devices.Services;
using RENLEZA.Core.Log;
using RENLEZA.Core.Platform;
using DRAVEVIO.CT.PecTool.Core.DeviceLinks;

namespace DRAVEVIO.CT.PecTool.Core {
	public class OnlineTargetWriter : TargetWriter {
		private readonly IIpWithLinkProvider _ipWithLinkProvider;

		public OnlineTargetWriter(IReadOnlyPecTargetList pecsList, Lazy<IDeviceRegistry> lazyDeviceRegistry, Lazy<IPecScanner> lazyPecScanner) : base(pecsList) {
			if (lazyDeviceRegistry == null)
				throw new ArgumentNullException("lazyDeviceRegistry");

			// RedundantIpWithLinksProvider is the grouping strategy here; lazyPecScanner is
			// null-checked by the provider's constructor.
			_ipWithLinkProvider = new DeviceReportingBasedIpWithLinksProvider(lazyDeviceRegistry, lazyPecScanner, new RedundantIpWithLinksProvider());
		}

		protected override void WriteInternal(ICombinedPecTarget combinedPecTarget) {
			// The base write catches its own exceptions, so the redundancy check runs even when
			// the write failed.
			base.WriteInternal(combinedPecTarget);

			try {
				// A null message means every pair matched or there were no pairs.
				string msg = CheckRedundantDeviceLinks();
				if (msg != null) {
					System.Windows.Forms.MessageBox.Show(msg, "FPGA mismatch for redundant DeviceLinks", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				}
			} catch (Exception exception) {
				CTLog.Instance.Log(exception);
				//because exception need to be shown to user
				System.Windows.Forms.MessageBox.Show(exception.Message, "Redundant DeviceLinks check failed");
			}
		}

		/// <summary>
		/// Returns null when all pairs match, otherwise one text block per mismatched pair appended
		/// in order.
		/// </summary>
		private string CheckRedundantDeviceLinks() {
			var allPairs = _ipWithLinkProvider.GetAllPairs();

			string result = null;
			foreach (Tuple<IpWithLink, IpWithLink> pair in allPairs) {
				IpWithLink ipWithLink1 = pair.Item1;
				IpWithLink ipWithLink2 = pair.Item2;

				// The result can be null if the target could not be opened. A null target yields
				// "Not available" values, so one null side shows as a mismatch, while two null
				// sides compare as equal.
				IPecTarget pecTarget1 = GetProxyOrCreateTemporary(ipWithLink1.IpAddress);
				// ReSharper disable once ConvertToUsingStatement
				using (pecTarget1)
				{
					IPecTarget pecTarget2 = GetProxyOrCreateTemporary(ipWithLink2.IpAddress);
					using (pecTarget2)
					{
						var fpgaForLinkComparer = new FpgaForLinkComparer();
						FpgaForLinkComparisonResult comparisonResult = fpgaForLinkComparer.CompareFpgaForLink(pecTarget1, ipWithLink1.Link, pecTarget2, ipWithLink2.Link);

						// A pair is reported when either the description or the version differs.
						if (comparisonResult.DescriptionComparisonResult.ValuesMatch && comparisonResult.VersionComparisonResult.ValuesMatch)
							continue;

						string errorMsg = "Different IO Device FPGAs on redundant Device Links detected.\n"
										  + "Controller \"" + ipWithLink1.IpAddress + "\", link \"" + ipWithLink1.Link + "\"\n"
										  + "Controller \"" + ipWithLink2.IpAddress + "\", link \"" + ipWithLink2.Link + "\"\n"
										  + "\n"
										  + CreateMessageForResultItem(comparisonResult.DescriptionComparisonResult) + "\n"
										  + CreateMessageForResultItem(comparisonResult.VersionComparisonResult) + "\n"
										  + "\nPlease ensure that all FPGA configurations for redundant Device Links are equal!\n\n";

						// Appending to a null string yields just the appended text, so the first
						// mismatch starts the message.
						result += errorMsg;
					}
				}
			}

			if (result != null)
				CTLog.Instance.Log(result);

			return result;
		}

		private static string CreateMessageForResultItem(FpgaHeaderResultItem item) {
			// Example output: "Different FPGA Version: 1.2 <-> 1.3" for a mismatch, or "FPGA
			// Version: 1.2 <-> 1.2" when equal.
			string prefix = item.ValuesMatch ? "" : "Different ";
			string resultMsg = string.Format("{0}{1}: {2} <-> {3}", prefix, item.Name, item.Value1, item.Value2);

			return resultMsg;
		}

		/// <summary>
		/// Any exception from the list lookup is taken to mean the address is not in the list, and
		/// a temporary target is built instead.
		/// </summary>
		private IPecTarget GetProxyOrCreateTemporary(string identification) {
			try {
				return new UndisposablePecTarget(PecTargetList[identification].PecTarget);
			} catch (Exception) {
				// This is in reality a temporary and should be disposed.
				IPecTarget tempIPecTarget = null;
				try {
					tempIPecTarget = PecTargetFactory.CreateFullFtpPecTarget(identification);
					// The target is opened and its configuration read so that Configuration is
					// populated before the FPGA headers are looked up.
					tempIPecTarget.Open();
					tempIPecTarget.ReadConfig();
					return tempIPecTarget;
				}
				catch (TargetException targetException) {
					CTLog.Instance.Log(identification, targetException);
					if (tempIPecTarget != null)
						tempIPecTarget.Dispose();
					return null;
				}
			}
		}

		/// <summary>
		/// Forwards every member to the wrapped target except Dispose, which is empty, so a target
		/// owned by the list survives the using blocks above.
		/// </summary>
		private class UndisposablePecTarget : IPecTarget {
			private readonly IPecTarget _pecTarget;

			public string Identification {
				get { return _pecTarget.Identification; }
			}

			public State State {
				get { return _pecTarget.State; }
				set { _pecTarget.State = value; }
			}

			public OnlineStatus OnlineStatus {
				get { return _pecTarget.OnlineStatus; }
			}

			public SyncStatus SyncStatus {
				get { return _pecTarget.SyncStatus; }
			}

			public ErrorStatus ErrorStatus {
				get { return _pecTarget.ErrorStatus; }
				set { _pecTarget.ErrorStatus = value; }
			}

			public TargetType Type {
				get { return _pecTarget.Type; }
			}

			public IPecConfiguration Configuration {
				get { return _pecTarget.Configuration; }
			}

			public IPecTargetAccess TargetAccess {
				get { return _pecTarget.TargetAccess; }
			}

			public global::RENLEZA.Core.Platform._Model.Devices.Services.IServiceProvider ServicesProvider {
				get { return _pecTarget.ServicesProvider; }
			}

			public bool IsOpen {
				get { return _pecTarget.IsOpen; }
			}

			public Exception Exception {
				get { return _pecTarget.Exception; }
				set { _pecTarget.Exception = value; }
			}

			public IValidator Validator {
				get { return _pecTarget.Validator; }
			}

			public bool RebootFlag {
				get { return _pecTarget.RebootFlag; }
				set { _pecTarget.RebootFlag = value; }
			}

			public bool LockUpdateFlag {
				get { return _pecTarget.LockUpdateFlag; }
				set { _pecTarget.LockUpdateFlag = value; }
			}

			public event PecTargetEventHandler PecTargetEvent {
				add { _pecTarget.PecTargetEvent += value; }
				remove { _pecTarget.PecTargetEvent -= value; }
			}

			public UndisposablePecTarget(IPecTarget pecTarget) {
				if (pecTarget == null)
					throw new ArgumentNullException("pecTarget");
				_pecTarget = pecTarget;
			}

			public void Dispose() {
			}

			public void Open() {
				_pecTarget.Open();
			}

			public void ReadConfig() {
				_pecTarget.ReadConfig();
			}

			public void Update(bool forced) {
				_pecTarget.Update(forced);
			}

			public void WriteConfig() {
				_pecTarget.WriteConfig();
			}

			public void AddFpgaFile(string sourceFile, string destFile, bool compressFile) {
				_pecTarget.AddFpgaFile(sourceFile, destFile, compressFile);
			}

			public void RemoveFile(string filename) {
				_pecTarget.RemoveFile(filename);
			}

			public PecDeviceLinkStatusEntry[] CheckUpdateStatus() {
				return _pecTarget.CheckUpdateStatus();
			}
		}
	}
}
