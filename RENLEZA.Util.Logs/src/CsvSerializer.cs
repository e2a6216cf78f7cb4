/*
 * Writes a log group to a semicolon-separated text file. It merges each entry's time-ordered
 * buffered values into rows keyed by timestamp. SerializeSafely replaces any existing group file
 * and calls WriteTitle, which both loads one buffer per entry and writes the header. It then
 * repeatedly picks the earliest pending timestamp across all buffers and emits one row per
 * distinct timestamp, leaving columns empty where that entry has no value at that instant.
 */
using System;
using System.IO;
using RENLEZA.Core.Platform;
using RENLEZA.Util.Logs.LogEntries;
using Evolve.Util.IO.LogRecorder;

namespace RENLEZA.Util.Logs
{
    public class CsvSerializer : GroupFileUsingSerializer
    {
      protected override void SerializeSafely(LogGroupInfo groupInfo)
        {
            // The three arrays are parallel and indexed by entry position: the loaded buffer, the
            // read cursor into it (starting at 0, set to -1 once the buffer is used up), and the
            // timestamp at that cursor.
            LogBuffer<IDataPointValueItem>[] logArray = new LogBuffer<IDataPointValueItem>[groupInfo.LogEntries.Count];
            int[] iList = new int[groupInfo.LogEntries.Count];
            DateTime[] timestampList = new DateTime[groupInfo.LogEntries.Count];

            FileInfo file = new FileInfo(groupInfo.GroupFile.FullName);
            if (file.Exists) { file.Delete(); }
            

            using(StreamWriter streamWriter = file.CreateText())
            {
                // This call must come before the merge loop, because WriteTitle is what fills
                // logArray; until then every slot is null.
                WriteTitle(streamWriter, logArray, groupInfo);
                bool allEntriesWritten = false;
                while (!allEntriesWritten)
                {
                        DateTime minTimestamp = DateTime.MaxValue; 
                        // First pass: refresh the timestamp under each live cursor and track the
                        // earliest one. An empty buffer is marked finished with MaxValue, so it
                        // can never win the minimum.
                        for (int j = 0; j < groupInfo.LogEntries.Count; j++)
                        {
                            LogBuffer<IDataPointValueItem> logBuffer = logArray[j];
                            int iValue = iList[j];
                            if (iValue != -1)
                            {
                                if (logBuffer.Count != 0)
                                {
                                    timestampList[j] = logBuffer[iValue].Timestamp;
                                }
                                else
                                {
                                    iList[j] = -1;
                                    timestampList[j] = DateTime.MaxValue;
                                }
                                if (timestampList[j] < minTimestamp)
                                {
                                    minTimestamp = timestampList[j];
                                }
                            }
                        }
                        string rowEnt = FormatTimestampDate(minTimestamp) + ";";
                        rowEnt = rowEnt + FormatTimestampTime(minTimestamp) + ";";
                        // Second pass builds the row. Each column whose current timestamp equals
                        // the minimum contributes its value and advances; the others stay empty
                        // between separators. Example with A at t1,t3 and B at t1,t2: the rows end
                        // in a1;b1, then ;b2, then a3; once B is finished.
                        for (int j = 0; j < groupInfo.LogEntries.Count; j++)
                        {
                            if (timestampList[j] == minTimestamp)
                            {
                                int iValue = iList[j];
                                LogBuffer<IDataPointValueItem> logBuffer = logArray[j];
                                if (logBuffer.Count != 0 && iValue != -1)
                                {
                                    rowEnt = rowEnt + logBuffer[iValue].Value;
                                }
                                // Reaching the last index marks the column finished, so the first
                                // pass skips it from then on.
                                if (iValue == logBuffer.Count - 1 || iValue == logBuffer.Count)
                                {
                                    iList[j] = -1;
                                    timestampList[j] = DateTime.MaxValue;
                                }
                                else
                                {
                                    iList[j] = iValue + 1;
                                }
                                if (j < groupInfo.LogEntries.Count - 1)
                                {
                                    rowEnt = rowEnt + ";";
                                }
                            }
                            else if (j < groupInfo.LogEntries.Count - 1)
                            {
                                rowEnt = rowEnt + ";";
                            }
                        }
                        // A minimum still at MaxValue means no column had data left, so no row is
                        // written.
                        if (minTimestamp != DateTime.MaxValue)
                        {
                            streamWriter.WriteLine(rowEnt);
                        }
                        // The loop ends only once every cursor is -1.
                        allEntriesWritten = true;
                        for (int j = 0; j < groupInfo.LogEntries.Count; j++)
                        {
                            allEntriesWritten = (allEntriesWritten && iList[j] == -1);
                        }
                }
                streamWriter.Close();


            }
           
        }

        /// <summary>
        /// Loads each entry's items starting at the group's first timestamp and builds the header
        /// from data point names. The 64-bit item count is capped at int.MaxValue because the
        /// buffer size parameter is an int.
        /// </summary>
        private static void WriteTitle(StreamWriter writer, LogBuffer<IDataPointValueItem>[] logArray, LogGroupInfo groupInfo)
        {
            string rowEnt = "date;time;";
            int i=0;
            foreach (LogEntry entry in groupInfo.LogEntries)
            {
                int count = int.MaxValue;
                if (entry.ItemCount < int.MaxValue)
                {
                    count = (int)entry.ItemCount;
                }

                logArray[i] =
                    groupInfo.Data[entry.Index].GetBufferedItems(groupInfo.GetFirstTimestamp(), count);

                rowEnt = rowEnt + entry.DataPoint.Name + ";";
                i++;
            }

            // Drops the trailing separator so the header has no empty last column; with no entries
            // this leaves date;time.
            writer.WriteLine(rowEnt.Substring(0, rowEnt.Length - 1));
        }

        private static string FormatTimestampTime(DateTime timestamp)
        {
            // 24-hour time with seven fractional digits, which is the full tick resolution of
            // DateTime.
            return timestamp.ToString("HH:mm:ss.fffffff");
        }

        private static string FormatTimestampDate(DateTime timestamp)
        {
            return timestamp.ToString("dd.MM.yyyy");
        }

    }
}
