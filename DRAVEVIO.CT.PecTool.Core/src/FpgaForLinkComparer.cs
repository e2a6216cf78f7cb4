/*
 * Finds, for each of two PEC targets, the FPGA header of the file mapped to a chosen link. From
 * the two headers it builds the description and version comparison items. A header is null when
 * the target or its configuration is missing, when no executed mapping command covers the link, or
 * when the mapped file is not among the compiled files.
 */
using System;
using System.Linq;
using PECConfigurator.BL.Core.Target;
using PECConfigurator.BL.TargetConfiguration;
using PECConfigurator.BL.TargetConfigurationElements;

namespace DRAVEVIO.CT.PecTool.Core {
	internal class FpgaForLinkComparer {

		public FpgaForLinkComparisonResult CompareFpgaForLink(IPecTarget selectedPec1, int selectedLink1, IPecTarget selectedPec2, int selectedLink2) {
			IFpgaHeader header1 = GetFpgaHeaderForLink(selectedPec1, selectedLink1);
			IFpgaHeader header2 = GetFpgaHeaderForLink(selectedPec2, selectedLink2);

			var descriptionItem = new FpgaHeaderResultItem("FPGA Description", header1, header2, header => header.Description);
			var versionItem = new FpgaHeaderResultItem("FPGA Version", header1, header2, header => header.Version);

			return new FpgaForLinkComparisonResult(descriptionItem, versionItem);
		}

		private static IFpgaHeader GetFpgaHeaderForLink(IPecTarget selectedPec, int selectedLink)
		{
			if (selectedPec == null || selectedPec.Configuration == null)
				return null;

			Configuration fpgaConfiguration = ((IRawConfigurationContainer) selectedPec.Configuration.FpgaConfiguration).RawConfiguration;
			var fpgaCompiledConfigurationFiles = selectedPec.Configuration.FpgaConfiguration.Files;

			// Only commands with Execute set and the file-to-link mapping routine count, and the
			// first one whose mask covers the link decides the result.
			foreach (Command cmd in fpgaConfiguration.Commands.Command.Where(cmd => cmd.Execute.Value)) {
				if (cmd.Routine.Value != "FPGA_RegisterFileToDeviceLinkMapping")
					continue;

				// The first argument is cast directly to ArgString. The second uses as, so a
				// non-integer mask simply fails the check.
				var cmdArg1 = (ArgString) cmd.Arg[0].Item;
				string filename = cmdArg1.Value.Value;
				var cmdArg2 = cmd.Arg[1].Item as ArgInt;
				// The link number selects one bit. For example, link 2 gives mask 4, and a mask
				// argument of 6 (binary 110) & 4 = 4 > 0 matches.
				var mask = (int) Math.Pow(2, selectedLink);
				if (cmdArg2 != null && ((cmdArg2.Value.Value & mask) > 0)) {
					FileEntry fileEntry;
					return (fpgaCompiledConfigurationFiles.TryGetValue(filename, out fileEntry) ? fileEntry.FpgaHeader : null);
				}
			}

			return null;
		}
	}
}
