using System;
using System.Globalization;
using System.IO;
using RENLEZA.Core.Util;
using Evolve.Util.IO.LogRecorder;

namespace RENLEZA.Core.Platform.LogUtils
{
    /// <summary>
    /// CONTACT specific data point log item handler
    /// </summary>
    public class DPLogItemHandler : ILogItemHandler<IDataPointValueItem>
    {
        private const string LineFormat = "{0};{1}";

        private readonly CTDataType _dataType;
        private readonly IFormatProvider _formatInfo;

        /// <summary>
        /// Instantiates a new instance of the <see cref="DPLogItemHandler"/> class.
        /// </summary>
        /// <param name="dataType">Data point type.</param>
        public DPLogItemHandler(CTDataType dataType)
        {
            _dataType = dataType;
            _formatInfo = dataType != CTDataType.DateTime ? NumberFormatInfo.InvariantInfo : DateTimeFormatInfo.InvariantInfo;
        }

        /// <summary>
        /// Reads log item data from the specified text reader.
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public IDataPointValueItem ReadItemData(TextReader reader)
        {
            return ReadItemData(reader, TimeSpan.Zero);
        }

        /// <summary>
        /// Reads log item data from the specified text reader.
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public IDataPointValueItem ReadItemData(TextReader reader, TimeSpan offset)
        {
            var sourceLine = reader.ReadLine();
            var tokens = sourceLine.Split(';');
            var value = SerializationUtil.ConvertFromString(tokens[0], _dataType, _formatInfo);
            var timestamp = new DateTime(long.Parse(tokens[1], _formatInfo));
            timestamp = timestamp.ToLocalTime();

            return new DataPointValueItem(value, timestamp + offset);
        }

        /// <summary>
        /// Writes the specified log item to the specified text writer.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="writer"></param>
        public void WriteItemData(IDataPointValueItem item, TextWriter writer)
        {
            var value = item.Value;
            var ticks = item.Timestamp.ToUniversalTime().Ticks;

            var dataString = string.Format(_formatInfo, LineFormat, value, ticks);
            writer.WriteLine(dataString);
        }

        /// <summary>
        /// Returns the candidate whose timestamp is closest to the reference item's timestamp.
        /// </summary>
        /// <param name="referenceItem"></param>
        /// <param name="lowerCandidate"></param>
        /// <param name="upperCandidate"></param>
        /// <returns></returns>
        public IDataPointValueItem GetMatchingItem(IDataPointValueItem referenceItem, IDataPointValueItem lowerCandidate, IDataPointValueItem upperCandidate)
        {
            var lowerDifference = referenceItem.Timestamp.Subtract(lowerCandidate.Timestamp);
            var upperDifference = upperCandidate.Timestamp.Subtract(referenceItem.Timestamp);

            return lowerDifference < upperDifference ? lowerCandidate : upperCandidate;
        }
    }
}
