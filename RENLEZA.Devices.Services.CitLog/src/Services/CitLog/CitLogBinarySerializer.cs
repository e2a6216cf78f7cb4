using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace RENLEZA.Devices.Services.CitLog
{
    /// <summary>
    /// The BinarySerializer
    /// </summary>
    public class CitLogBinarySerializer
    {
        /// <summary>
        /// Serializes the specified response.
        /// </summary>
        /// <param name="response">The response.</param>
        /// <param name="stream">The stream.</param>
        public void Serialize(CitLogResponse response, Stream stream)
        {
            BinaryFormatter Binary = new BinaryFormatter();
            Binary.Serialize(stream, response);
        }
    }
}
