/*
 * Holds a read-only snapshot of one item's reported value, timestamp, error code and quality,
 * where quality is reduced to a bad-quality flag at construction.
 */
using System;

namespace RENLEZA.Devices.Opc.OpcClient
{
	public class ManagedItemState
	{
		internal ManagedItemState( Int32 handleClient, DateTime stamp, Object value, Int32 quality, Int32 error )
		{
			Error = error;
			HandleClient = handleClient;
			IsBadQuality = CheckIsBadQuality( quality );
			TimeStamp = stamp;
			Value = value;
		}

		public Int32 Error { get; private set; }
		public Int32 HandleClient { get; private set; }

		public Boolean IsBadQuality { get; private set; }

		public DateTime TimeStamp { get; private set; }

		public Object Value { get; private set; }

		public Boolean IsError { get { return !Equals( Error, 0 ); } }

		private static Boolean CheckIsBadQuality( Int32 quality )
		{
			// Example: quality 0x18 ORed with 0x3F stays 0x3F, so it counts as bad; 0xC0 gives
			// 0xFF, so it does not.
			return (quality | 0x03f) == 0x03f; //No bits above the Bad range (0x00 - 0x3F) are set
		}
	}
}
