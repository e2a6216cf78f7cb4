/*
 * Writes only the LogBuffer text and one newline to the stream; the timestamp and addresses are
 * left out.
 */
using System.IO;

namespace RENLEZA.Devices.Services.ReadLog
{
    public class ReadLogCsvSerializer
    {
        public void Serialize(LogBufferResponse response, Stream stream)
        {
            var streamWriter = new StreamWriter(stream);
            streamWriter.Write(response.LogBuffer);
            streamWriter.WriteLine();
            // The writer buffers text, so Flush is what moves it into the stream before the caller
            // closes it.
            streamWriter.Flush();
        }
    }
}
