/*
 * Holds a controller IP address and a device link number; one side of a pair that is checked for
 * redundant links.
 */
namespace DRAVEVIO.CT.PecTool.Core.DeviceLinks
{
	internal class IpWithLink
	{
		private readonly string _ipAddress;
		private readonly int _link;

		public string IpAddress
		{
			get { return _ipAddress; }
		}

		public int Link
		{
			get { return _link; }
		}

		public IpWithLink(string ipAddress, int link)
		{
			_ipAddress = ipAddress;
			_link = link;
		}
	}
}
