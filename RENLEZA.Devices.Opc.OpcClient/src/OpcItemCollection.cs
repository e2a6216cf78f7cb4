/*
 * Holds OpcItem objects keyed by ItemId; adding a duplicate id throws.
 */
using System.Collections.ObjectModel;

namespace RENLEZA.Devices.Opc.OpcClient
{
	public class OpcItemCollection : KeyedCollection<string, OpcItem>
	{
		protected override string GetKeyForItem ( OpcItem item )
		{
			return item.ItemId;
		}
	}
}
