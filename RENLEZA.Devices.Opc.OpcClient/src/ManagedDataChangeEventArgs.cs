/*
 * Carries one data change: the client group handle and the reported item states, set only by
 * internal construction.
 */
using System;

namespace RENLEZA.Devices.Opc.OpcClient
{
	public class ManagedDataChangeEventArgs : EventArgs
	{
		public Int32 GroupHandleClient { get; private set; }
		public ManagedItemState[] Items { get; private set; }

		internal ManagedDataChangeEventArgs ( Int32 groupHandleClient, ManagedItemState[] items )
		{
			this.GroupHandleClient = groupHandleClient; 
			this.Items = items;
		}
	}
}
