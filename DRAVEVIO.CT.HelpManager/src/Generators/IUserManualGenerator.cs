/*
 * Contract for storing help files in a folder: add from a descriptor, remove by name, and list the
 * names present.
 */
using System;
using Autofac;
using System.Collections.Generic;
using RENLEZA.Core.Util;
using DRAVEVIO.CT.HelpManager.Generators;
using DRAVEVIO.CT.HelpManager.HelpDescriptors;
using DRAVEVIO.CT.HelpManager.Properties;
using RENLEZA.Framework.Plugins;

namespace DRAVEVIO.CT.HelpManager.Generators
{
	public interface IUserManualGenerator
	{
		Uri ManualUri { get; }

		void Add(IManualPartDescriptor descriptor);

		void Remove(string manualName);

		IEnumerable<string> GetExistingManualNames();
	}
}
