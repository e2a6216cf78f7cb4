using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace RENLEZA.Util.Valtatra
{
    /// <summary>
    /// Writes sampled series as a Valtatra measurement: a configuration file (.cfg) describing the
    /// channels, rate and times, and a data file (.dat) with one record per sample, ASCII or binary.
    /// Values are stored as 16-bit integers scaled per channel (value = a * stored + b).
    /// </summary>
    public class ValtatraSerializer
    {
        private const int Missing = short.MinValue;
        private const string TimeFormat = "dd/MM/yyyy,HH:mm:ss.ffffff";

        private readonly DataFileType _fileType;
        private readonly List<Series> _series = new List<Series>();

        public ValtatraSerializer(DataFileType fileType)
        {
            _fileType = fileType;
            Configuration = new ValtatraConfiguration();
        }

        public ValtatraConfiguration Configuration { get; private set; }

        public void AddSeries(string name, string unit, object[] values, DateTime firstTimestamp)
        {
            var numbers = values.Select(v => Convert.ToDouble(v, CultureInfo.InvariantCulture)).ToArray();
            _series.Add(new Series { Name = name, Unit = unit, Values = numbers, First = firstTimestamp });
        }

        public void Write(string folder, string fileNameWithoutExtension)
        {
            var interval = Math.Max(Configuration.Sampling, 1);
            var start = _series.Count > 0 ? _series.Min(s => s.First) : Configuration.TriggerTime;
            var trigger = Configuration.TriggerTime == default(DateTime) ? start : Configuration.TriggerTime;
            foreach (var s in _series)
            {
                s.Offset = (int)((s.First - start).Ticks / 10 / interval);
                var min = s.Values.DefaultIfEmpty(0).Min();
                var max = s.Values.DefaultIfEmpty(0).Max();
                s.B = (max + min) / 2;
                s.A = max > min ? (max - min) / (2.0 * short.MaxValue) : 1;
            }
            var samples = _series.Select(s => s.Offset + s.Values.Length).DefaultIfEmpty(0).Max();

            var inv = CultureInfo.InvariantCulture;
            var cfg = new StringBuilder();
            cfg.AppendLine(string.Format(inv, "{0},{1},1999", fileNameWithoutExtension, Configuration.RecordingDeviceId));
            cfg.AppendLine(string.Format(inv, "{0},{0}A,0D", _series.Count));
            for (int i = 0; i < _series.Count; i++)
            {
                var s = _series[i];
                cfg.AppendLine(string.Format(inv, "{0},{1},,,{2},{3:R},{4:R},0,{5},{6},1,1,P",
                    i + 1, s.Name, s.Unit, s.A, s.B, -short.MaxValue, short.MaxValue));
            }
            cfg.AppendLine("0");
            cfg.AppendLine("1");
            cfg.AppendLine(string.Format(inv, "{0:R},{1}", 1000000.0 / interval, samples));
            cfg.AppendLine(start.ToString(TimeFormat, inv));
            cfg.AppendLine(trigger.ToString(TimeFormat, inv));
            cfg.AppendLine(_fileType == DataFileType.Binary ? "BINARY" : "ASCII");
            cfg.AppendLine("1");
            File.WriteAllText(Path.Combine(folder, fileNameWithoutExtension + ".cfg"), cfg.ToString(), Encoding.ASCII);

            using (var stream = File.Create(Path.Combine(folder, fileNameWithoutExtension + ".dat")))
            {
                var binary = new BinaryWriter(stream);
                var text = new StreamWriter(stream, Encoding.ASCII);
                for (int n = 0; n < samples; n++)
                {
                    var stored = _series.Select(s => s.Stored(n)).ToArray();
                    var time = (long)n * interval;
                    if (_fileType == DataFileType.Binary)
                    {
                        binary.Write((uint)(n + 1));
                        binary.Write((uint)time);
                        foreach (var value in stored) binary.Write((short)value);
                    }
                    else
                    {
                        text.WriteLine(string.Join(",", new[] { n + 1L, time }.Concat(stored.Select(v => v == Missing ? 99999L : v))));
                    }
                }
                binary.Flush();
                text.Flush();
            }
        }

        private class Series
        {
            public string Name;
            public string Unit;
            public double[] Values;
            public DateTime First;
            public int Offset;
            public double A;
            public double B;

            public int Stored(int sample)
            {
                var i = sample - Offset;
                return i < 0 || i >= Values.Length ? Missing : (int)Math.Round((Values[i] - B) / A);
            }
        }
    }
}
