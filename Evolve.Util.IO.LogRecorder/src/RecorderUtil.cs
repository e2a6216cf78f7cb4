/*
 * Merges a list of log files into one export file and writes item sequences to a file or stream,
 * using an ILogItemHandler to format each item.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Evolve.Util.IO.LogRecorder
{
    public static class RecorderUtil
    {

        public static void ExportToSingleFile<T>(IList<LogFileInfo<T>> logFiles, FileInfo exportFile) where T : IComparable<T>
        {
            if (logFiles.Count == 0)
            {
                // An empty list still produces an export file, with any existing content wiped.
                File.Create(exportFile.FullName).Close();
                return;
            }
            // The first file is copied whole and replaces any earlier export; the remaining files
            // are appended to it line by line, in list order.
            logFiles[0].LogFile.CopyTo(exportFile.FullName, true);
            if (logFiles.Count == 1)
            {
                return;
            }
            List<FileInfo> restOfFiles = new List<FileInfo>();
            for (int i = 1; i < logFiles.Count; i++)
            {
                restOfFiles.Add(logFiles[i].LogFile);
            }
            using (StreamWriter output = exportFile.AppendText())
            {
                foreach (FileInfo fileInfo in restOfFiles)
                {                 

                    // FileShare.ReadWrite lets a file be read while another writer still has it
                    // open.
                    FileStream fs = fileInfo.Open(FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    using (StreamReader input = new StreamReader(fs))
                    {
                        string line;
                        while ((line = input.ReadLine()) != null)
                        {
                            // WriteLine adds the writer's newline to every line, including a final
                            // line that had none in its source file.
                            output.WriteLine(line);
                        }
                        input.Close();
                    }
                    output.Flush();
                }
                output.Flush();
                output.Close();
            }
            
        }

        public static void SerializeItems<T>(string filePath, IEnumerable<T> items, ILogItemHandler<T> itemHandler)
        {
            // FileMode.Create truncates an existing file before the items are written.
            using (var outwriter = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
            {
                SerializeItems<T>(outwriter, items, itemHandler);
            }
        }

        public static void SerializeItems<T>(Stream output, IEnumerable<T> items, ILogItemHandler<T> itemHandler)
        {
            // Disposing the StreamWriter also closes the stream passed in, so callers cannot use
            // it afterwards.
            using (StreamWriter writer = new StreamWriter(output))
            {
                foreach (var item in items)
                {
                    itemHandler.WriteItemData(item, writer);
                }
                writer.Flush();
            }
        }

    }
}
