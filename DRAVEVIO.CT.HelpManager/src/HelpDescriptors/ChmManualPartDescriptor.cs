/*
 * A help part read from the embedded resources: its resource name and the stream over its bytes.
 */
using System.IO;

namespace DRAVEVIO.CT.HelpManager.HelpDescriptors
{
	public class ChmManualPartDescriptor : IManualPartDescriptor
	{
		private readonly Stream _manualPart;

		public ChmManualPartDescriptor(string name, Stream manualPart)
		{
			Name = name;
			_manualPart = manualPart;
		}

		public string Name { get; private set; }

		public Stream GetManualPart()
		{
			return _manualPart;
		}
	}
}
