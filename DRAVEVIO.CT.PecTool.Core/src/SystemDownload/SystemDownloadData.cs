/*
 * Holds the result of a system download comparison. It keeps the compare-data sequence and sets
 * Equal at construction to true when every item has EqualArchive set; an empty sequence counts as
 * equal. The other flags and messages are plain settable properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PECConfigurator.BL.Core.Target;

namespace DRAVEVIO.CT.PecTool.Core.SystemDownload
{
	public class SystemDownloadData
	{
		private readonly IEnumerable<CompareData> _compareDataList;

		public bool Equal
		{
			get; set;
		}

		public bool DownloadPossible
		{
			get; set;
		}

		public bool SecureDownloadPossible
		{
			get; set;
		}

		public string WarningMsg
		{
			get; set;
		}

		public string ErrorMsg
		{
			get; set;
		}

		public IEnumerable<CompareData> CompareDataList
		{
			get { return _compareDataList; }
		}

		public SystemDownloadData(IEnumerable<CompareData> compareDataList)
		{
			if (compareDataList == null)
				throw new ArgumentNullException("compareDataList");
			_compareDataList = compareDataList;

			// Equal is computed once here from the sequence; callers may overwrite it later, and
			// it does not follow later changes to the items.
			Equal = IsDataEqual(compareDataList);
		}

		private static bool IsDataEqual(IEnumerable<CompareData> compareDataList)
		{
			return compareDataList.All(compareData => compareData.EqualArchive);
		}
	}
}
