using System;
using RENLEZA.Core.Devices.DataAccess;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;

namespace RENLEZA.Devices.Opc.OpcClient
{
    /// <summary>Answers a read request with the state the server read for its item.</summary>
    public delegate void RetrievedItemBuildHandler(DPReadRequest request, OpcItem opcItem, ManagedItemState readResult);

    /// <summary>Answers a write request with the server's result code for its item.</summary>
    public delegate void WrittenItemBuildHandler(DPWriteRequest request, OpcItem opcItem, int result);

    /// <summary>
    /// Turns OPC read and write results into the answers of data point requests.
    /// </summary>
    public static class OpcUtil
    {
        public static void CreateRetrievedValueItem(DPReadRequest request, OpcItem opcItem, ManagedItemState readResult)
        {
            if (opcItem.IsError || readResult.IsError || readResult.IsBadQuality || readResult.Value == null)
            {
                int error = opcItem.IsError ? opcItem.Error : readResult.Error;
                request.SubmitValue(null, new DataRequestInfo(request, DataRequestStatus.Failure, string.Format("OPC 0x{0:X8}", error)));
                return;
            }
            request.SubmitValue(new DataPointValueItem(readResult.Value, readResult.TimeStamp), new DataRequestInfo(request, DataRequestStatus.Success));
        }

        public static void CreateWrittenValueItem(DPWriteRequest request, OpcItem opcItem, int result)
        {
            if (opcItem.IsError || result != 0)
            {
                int error = opcItem.IsError ? opcItem.Error : result;
                request.SubmitValue(null, new DataRequestInfo(request, DataRequestStatus.Failure, string.Format("OPC 0x{0:X8}", error)));
                return;
            }
            request.SubmitValue(new DataPointValueItem(request.DataPointValue, DateTime.Now), new DataRequestInfo(request, DataRequestStatus.Success));
        }
    }
}
