/*
 * Pairs an item's definition with the server's add result, taking the id and client handle from
 * the definition and the server handle and error code from the result.
 */
using RENLEZA.Devices.Opc.OpcClient.Opc.Da;

namespace RENLEZA.Devices.Opc.OpcClient
{
	public class OpcItem
	{
		private readonly ItemDef _itemDefinition;
        private readonly ItemResult _itemResult;

		internal OpcItem ( ItemDef itemDefinition, ItemResult itemResult )
		{
			_itemDefinition = itemDefinition;
			_itemResult = itemResult;
		}

		public string ItemId
		{
			get { return _itemDefinition.ItemId; }
		}

		public int? ServerHandle
		{
			get { return _itemResult.ServerHandle; }
		}

		public int ClientHandle
		{
			get { return _itemDefinition.ClientHandle; }
		}

        public bool IsError
        {
            // Any nonzero error code counts as an error.
            get { return !Equals(_itemResult.Error, 0); }
        }

        public int Error
        {
            get { return _itemResult.Error; }
        }
	}
}
