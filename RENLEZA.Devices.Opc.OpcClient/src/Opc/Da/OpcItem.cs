using System;
using RENLEZA.Core.Log;
using ServerState = OpcRcw.Da.OPCSERVERSTATE;
using Properties = RENLEZA.Devices.Opc.OpcClient.Properties.Resources;

namespace RENLEZA.Devices.Opc.OpcClient.Opc.Da
{
    internal class ItemResult
    {
        public ItemResult(int error)
        {
            Error = error;
        }

        public ItemResult(Type dataType, int accessRights, int serverHandle, int error)
            : this(error)
        {
            DataType = dataType;
            AccessRights = accessRights;
            ServerHandle = serverHandle;
        }

        public Type DataType { get; private set; }
        public int? AccessRights { get; private set; }
        public int? ServerHandle { get; private set; }
        public int Error { get; private set; }
    }

    /// <summary>
    /// Represents the data access item logical entity.
    /// </summary>
    internal class ItemDef
    {
        public ItemDef(string itemId, bool isActive, int clientHandle)
        {
            ItemId = itemId;
            IsActive = isActive;
            ClientHandle = clientHandle;
        }

        public string ItemId { get; private set; }
        public bool IsActive { get; private set; }
        public int ClientHandle { get; private set; }

        internal static OpcRcw.Da.OPCITEMDEF[] ToOpcItemDefs(ItemDef[] arr)
        {
            var defs = new OpcRcw.Da.OPCITEMDEF[arr.Length];
            for (var i = 0; i < arr.Length; i++)
            {
                defs[i].bActive = (arr[i].IsActive ? 1 : 0);
                defs[i].szItemID = arr[i].ItemId;
                defs[i].hClient = arr[i].ClientHandle;
            }
            return defs;
        }
    }

    /// <summary>
    /// Represents the operational state, vendor information, and version of the OPC server.
    /// </summary>
    internal struct ServerStatus
    {
        /// <summary>
        /// Gets or sets information about the OPC server vendor.
        /// </summary>
        /// <value>The vendor information.</value>
        public string VendorInfo { get; set; }

        /// <summary>
        /// Gets or sets the version of the OPC server.
        /// </summary>
        public string ProductVersion { get; set; }

        /// <summary>
        /// Gets or sets the operational state of the server.
        /// </summary>
        public ServerState ServerState { get; set; }

        public string StatusInfo { get; set; }

        public DateTime StartTime { get; set; }

        public DateTime CurrentTime { get; set; }

        public DateTime LastUpdateTime { get; set; }
    }
}
