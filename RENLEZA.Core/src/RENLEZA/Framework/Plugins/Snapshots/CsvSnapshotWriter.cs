using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Util;
using RENLEZA.Core.Util.Snapshots;

namespace RENLEZA.Framework.Plugins.Snapshots
{
    /// <summary>
    /// Writes data point values as comma separated values: a header line, then one line per value
    /// (id, qualified name, name, value, timestamp).
    /// </summary>
    public class CsvSnapshotWriter : ISnapshotWriter
    {
        private readonly StreamWriter _writer;
        private bool _closed;

        public CsvSnapshotWriter(Stream output)
        {
            if (output == null)
            {
                throw new ArgumentNullException("output");
            }
            _writer = new StreamWriter(output, Encoding.UTF8);
            WriteLine("Id", "Qualified name", "Name", "Value", "Timestamp");
        }

        public void Write(IEnumerable<IDataPoint> dataPoints)
        {
            foreach (var dataPoint in dataPoints)
            {
                Write(dataPoint);
            }
        }

        public void Write(IDataPoint dataPoint)
        {
            Write(dataPoint.Descriptor, dataPoint.CurrentValue);
        }

        public void Write(IDataPointDescriptor descriptor, IDataPointValueItem item)
        {
            WriteLine(descriptor.DataPointId.ToString(CultureInfo.InvariantCulture), descriptor.QualifiedName, descriptor.Name,
                      SerializationUtil.ConvertValueItem(item), DateTimeUtil.SerializeDateTime(item.Timestamp));
        }

        public void Close()
        {
            if (!_closed)
            {
                _closed = true;
                _writer.Close();
            }
        }

        public void Dispose()
        {
            Close();
        }

        private void WriteLine(params string[] fields)
        {
            for (var i = 0; i < fields.Length; i++)
            {
                var field = fields[i] ?? string.Empty;
                if (field.IndexOfAny(new[] { ',', '"', '\n', '\r' }) >= 0)
                {
                    field = "\"" + field.Replace("\"", "\"\"") + "\"";
                }
                _writer.Write(i == 0 ? field : "," + field);
            }
            _writer.WriteLine();
        }
    }
}
