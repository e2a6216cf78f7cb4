using System.IO;

namespace RENLEZA.Devices.Services.CitLog
{
    /// <summary>
    /// CsvSerializer for RENLEZA.Devices.Services.CitLog
    /// </summary>
    public class CitLogCsvSerializer
    {
        /// <summary>
        /// Serialize CitLogResponse to the stream
        /// </summary>
        /// <param name="response">The CitLogResponse to serialize</param>
        /// <param name="stream">The target stream</param>
        public void Serialize(CitLogResponse response, Stream stream)
        {
            var writer = new StreamWriter(stream);
            writer.Write(response.CitLog);
            writer.Flush();
            writer.WriteLine();
            writer.Flush();
        }
    }
}
