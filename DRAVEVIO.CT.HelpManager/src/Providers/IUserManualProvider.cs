/*
 * Supplies the help parts that should exist in the help folder.
 */
using System.Collections.Generic;
using DRAVEVIO.CT.HelpManager.HelpDescriptors;

namespace DRAVEVIO.CT.HelpManager.Providers
{
	public interface IUserManualProvider
	{
		IEnumerable<IManualPartDescriptor> GetDescriptors();
	}
}
