/*
 * Holds the FPGA description and FPGA version comparison items for one pair of links; the
 * constructor rejects null for either.
 */
using System;

namespace DRAVEVIO.CT.PecTool.Core {
	internal class FpgaForLinkComparisonResult {
		private readonly FpgaHeaderResultItem _descriptionItem;
		private readonly FpgaHeaderResultItem _versionItem;

		public FpgaHeaderResultItem DescriptionComparisonResult {
			get { return _descriptionItem; }
		}

		public FpgaHeaderResultItem VersionComparisonResult {
			get { return _versionItem; }
		}

		public FpgaForLinkComparisonResult(FpgaHeaderResultItem descriptionItem, FpgaHeaderResultItem versionItem) {
			if (descriptionItem == null)
				throw new ArgumentNullException("descriptionItem");
			if (versionItem == null)
				throw new ArgumentNullException("versionItem");

			_descriptionItem = descriptionItem;
			_versionItem = versionItem;
		}
	}
}
