/*
 * Writes analysis results to a stream as comma-separated text: first a localized header, then one
 * line per result. Each line holds the channel name, bit name, slope and time. The writer is
 * flushed but not disposed, so the caller still owns the stream and must close it.
 */
using System;
using System.Globalization;
using System.IO;
using RENLEZA.Win.UI.Modules.Trending.Properties;

namespace RENLEZA.Win.UI.Modules.Trending.BitAnalysis
{
	public class BitAnalysisResultCsvExporter
	{
		private readonly BitAnalysisResult[] _bitAnalysisResults;
		private readonly Stream _outputStream;

		public BitAnalysisResultCsvExporter(Stream outputStream, BitAnalysisResult[] bitAnalysisResults)
		{
			if (outputStream == null) throw new ArgumentNullException("outputStream");
			if (bitAnalysisResults == null) throw new ArgumentNullException("bitAnalysisResults");
			_outputStream = outputStream;
			_bitAnalysisResults = bitAnalysisResults;
		}

		public void Export()
		{
			var writer = new StreamWriter(_outputStream);
			// The header text comes from resources and is not quoted.
			var header = string.Format("{0}, {1}, {2}, {3}",
				Resources.BitAnalysisResultCsvExporter_Log_Channel_Name,
				Resources.BitAnalysisResultCsvExporter_Bit_Number,
				Resources.BitAnalysisResultCsvExporter_Change,
				Resources.BitAnalysisResultCsvExporter_Time__ms);
			writer.WriteLine(header);

			foreach (var result in _bitAnalysisResults)
			{
				// Invariant culture keeps the decimal point as '.', so 12.5 ms is written as
				// "12.5" and not "12,5", which would split into an extra column.
				var line = string.Format(CultureInfo.InvariantCulture, "{0}, {1}, {2}, {3}", Quote(result.LogChannel.Name),
					Quote(result.BitName), result.Change, result.TimeMs);
				writer.WriteLine(line);
			}

			writer.Flush();
		}

		private static string Quote(object value)
		{
			var text = Convert.ToString(value, CultureInfo.InvariantCulture);
			// Only text containing a comma, a quote or a line break is quoted. For example, a"b
			// becomes "a""b", because inner quotes are doubled.
			if (text.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0) return text;
			return "\"" + text.Replace("\"", "\"\"") + "\"";
		}
	}
}
