/*
 * Writes a LogBufferResponse to a caller-owned stream with BinaryFormatter, leaving the stream
 * open.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace RENLEZA.Devices.Services.ReadLog
{
    public class ReadLogBinarySerializer
    {
        public void Serialize(LogBufferResponse response, Stream stream)
        {
            var binaryFormatter = new BinaryFormatter();
            binaryFormatter.Serialize(stream, response);
        }
    }
}
