/*
 * Wraps OpcUtil.CreateRetrievedValueItem so read values can be stamped with the local machine
 * time. When UseLocalTime is false, the call passes straight through. Otherwise a substitute
 * request replaces each value item's timestamp with DateTime.Now and forwards the result to the
 * original request.
 */
using RENLEZA.Core.Devices.DataAccess;
using RENLEZA.Devices.Opc.OpcClient;

namespace RENLEZA.Devices.AC800Pec.Net.CIT
{
  internal sealed class OpcValueItemUtil
  {
    public bool UseLocalTime { get; private set; }

    public OpcValueItemUtil(bool useLocalTime)
    {
      UseLocalTime = useLocalTime;
    }

    public void CreateRetrievedValueItem(DPReadRequest request, OpcItem opcItem,
                                         ManagedItemState readResult)
    {
      if (UseLocalTime == false)
      {
        OpcUtil.CreateRetrievedValueItem(request, opcItem, readResult);
        return;
      }

      var requestWithLocalTime = new DPReadRequest(request.Descriptor, request.RequestId,
        (requestId, item, statusInfo) =>
        {
          // A null item is passed on unchanged, together with its status info.
          if (item != null)
            item = new RENLEZA.Core.Platform.DataPointValueItem(item.Value, System.DateTime.Now);
          request.SubmitValue(item, statusInfo);
        });

      OpcUtil.CreateRetrievedValueItem(requestWithLocalTime, opcItem, readResult);
    }
  }
}
