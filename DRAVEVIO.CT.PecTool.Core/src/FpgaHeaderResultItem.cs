/*
 * One named comparison row. It extracts a string from each of two FPGA headers through a supplied
 * function and substitutes "Not available" for a null header.
 */
using System;
using PECConfigurator.BL.TargetConfiguration;

namespace DRAVEVIO.CT.PecTool.Core {
	internal class FpgaHeaderResultItem {
		private const string NotAvailableValue = "Not available";
		private readonly string _name;
		private readonly IFpgaHeader _header1;
		private readonly IFpgaHeader _header2;
		private readonly Func<IFpgaHeader, string> _valueRetriever;

		public string Name {
			get { return _name; }
		}

		public string Value1 {
			get { return _header1 == null ? NotAvailableValue : _valueRetriever(_header1); }
		}

		public string Value2 {
			get { return _header2 == null ? NotAvailableValue : _valueRetriever(_header2); }
		}

		/// <summary>
		/// Both values are recomputed through the retriever on each access. Two missing headers
		/// both read "Not available" and so count as matching.
		/// </summary>
		public bool ValuesMatch {
			get { return Value1 == Value2; }
		}

		public FpgaHeaderResultItem(string name, IFpgaHeader header1, IFpgaHeader header2, Func<IFpgaHeader, string> valueRetriever) {
			if (valueRetriever == null)
				throw new ArgumentNullException("valueRetriever");

			_name = name;
			_header1 = header1;
			_header2 = header2;
			_valueRetriever = valueRetriever;
		}
	}
}
