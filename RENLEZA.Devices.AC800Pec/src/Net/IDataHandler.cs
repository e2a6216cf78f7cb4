/*
 * Contract for reading and writing data point values, one request or a batch at a time, each call
 * returning a bool outcome.
 */
using RENLEZA.Core.Devices.DataAccess;

using System.Collections.Generic;

namespace RENLEZA.Devices.AC800Pec.Net
{
    public interface IDataHandler
    {
        bool ReadDataPointValue(DPReadRequest readRequest);

        bool ReadDataPointValues(IEnumerable<DPReadRequest> readRequests);

        bool WriteDataPointValue(DPWriteRequest writeRequest);

        bool WriteDataPointValues(IEnumerable<DPWriteRequest> writeRequests);
    }
}
