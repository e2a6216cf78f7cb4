using System;
using System.Collections.Generic;
using System.Linq;
using OpcRcw.Da;
using RENLEZA.Core.Platform;
using RENLEZA.Devices.Opc.OpcClient.Opc.Da;

namespace RENLEZA.Devices.Opc.OpcClient
{
    /// <summary>Builds the descriptor of a browsed OPC item in its parent group.</summary>
    public delegate IDataPointDescriptor DescriptorBuildHandler(string qualifiedName, CtItemProperties properties, IDataPointGroup parentGroup);

    /// <summary>Builds the group of a browsed OPC branch in its parent group.</summary>
    public delegate IDataPointGroup DataPointGroupBuildHandler(string qualifiedName, string localName, IDataPointGroup parentGroup);

    /// <summary>
    /// The OPC DA client of one device: its server connection, its subscription groups and the browsing of the
    /// server's address space.
    /// </summary>
    public class OpcClient : IDisposable
    {
        private readonly OpcServer _server = new OpcServer();

        public bool IsConnected { get; private set; }

        public void Connect(string hostAddress, string opcServerAddress)
        {
            _server.Connect(hostAddress, opcServerAddress);
            IsConnected = true;
        }

        public void Disconnect()
        {
            IsConnected = false;
            _server.Disconnect();
        }

        public ManagedOpcGroup AddGroup(string groupName, bool isActive, int updateRate, int groupHandleClient)
        {
            return new ManagedOpcGroup(_server.AddGroup(groupName, isActive, updateRate, groupHandleClient));
        }

        public void RemoveGroup(ManagedOpcGroup group)
        {
            _server.RemoveGroup(group.Subscription, true);
        }

        /// <summary>
        /// Browses the server's branches below the parent group's qualified name (the root when empty): every
        /// branch becomes a group, every leaf a descriptor with the properties the server validates for it.
        /// </summary>
        public void BrowseGroups(IDataPointGroup parentGroup, DescriptorBuildHandler descriptorHandler, DataPointGroupBuildHandler groupHandler)
        {
            if (!IsConnected)
            {
                return; // no server reached (none registered): nothing to browse
            }
            ManagedOpcGroup group = AddGroup("Browse " + DateTime.UtcNow.Ticks, false, 1000, 0);
            try
            {
                if (!string.IsNullOrEmpty(parentGroup.QualifiedName))
                {
                    _server.ChangeBrowsePosition(OPCBROWSEDIRECTION.OPC_BROWSE_TO, parentGroup.QualifiedName);
                }
                Browse(group.Subscription, parentGroup, descriptorHandler, groupHandler);
            }
            finally
            {
                RemoveGroup(group);
            }
        }

        private void Browse(Subscription validator, IDataPointGroup parentGroup, DescriptorBuildHandler descriptorHandler, DataPointGroupBuildHandler groupHandler)
        {
            string[] leaves = _server.BrowseOpcItemIDs(OPCBROWSETYPE.OPC_LEAF);
            if (leaves.Length > 0)
            {
                string[] itemIds = leaves.Select(leaf => _server.GetItemId(leaf)).ToArray();
                ItemResult[] results = validator.ValidateItems(itemIds.Select(id => new ItemDef(id, false, 0)).ToArray());
                for (int i = 0; i < itemIds.Length; i++)
                {
                    descriptorHandler(itemIds[i], new CtItemProperties(results[i]), parentGroup);
                }
            }
            foreach (string branch in _server.BrowseOpcItemIDs(OPCBROWSETYPE.OPC_BRANCH))
            {
                _server.ChangeBrowsePosition(OPCBROWSEDIRECTION.OPC_BROWSE_DOWN, branch);
                try
                {
                    IDataPointGroup group = groupHandler(_server.GetItemId(string.Empty), branch, parentGroup);
                    Browse(validator, group, descriptorHandler, groupHandler);
                }
                finally
                {
                    _server.ChangeBrowsePosition(OPCBROWSEDIRECTION.OPC_BROWSE_UP, string.Empty);
                }
            }
        }

        public void Dispose()
        {
            IsConnected = false;
            _server.Dispose();
        }
    }
}
