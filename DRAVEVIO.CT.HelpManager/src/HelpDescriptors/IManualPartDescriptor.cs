/*
 * A named help part whose stream holds the .chm file content.
 */
using System.IO;

namespace DRAVEVIO.CT.HelpManager.HelpDescriptors
{
	public interface IManualPartDescriptor
	{
		string Name { get; }

		Stream GetManualPart();
	}
}
