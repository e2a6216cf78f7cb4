/*
 * Turns every entry of the embedded resources into a descriptor that pairs the resource name with
 * a stream over its bytes.
 */
using System.Collections.Generic;
using System;
using System.Globalization;
using System.IO;
using System.Resources;
using Autofac;
using RENLEZA.Framework.Plugins.Licensing;
using RENLEZA.Framework.Plugins;
using DRAVEVIO.CT.HelpManager.HelpDescriptors;
using DRAVEVIO.CT.HelpManager.Properties;

namespace DRAVEVIO.CT.HelpManager.Providers
{
	public class UserManualProvider : IUserManualProvider
	{
		public IEnumerable<IManualPartDescriptor> GetDescriptors()
		{
			var result = new List<IManualPartDescriptor>();

			ResourceManager rsxr = Resources.ResourceManager;
			// With tryParents set, the lookup falls back to the neutral resources when the current
			// culture has none; every entry is cast to byte[], so a non-binary resource throws
			// InvalidCastException.
			ResourceSet resourceSet = rsxr.GetResourceSet(CultureInfo.CurrentCulture, true, true);

			foreach (System.Collections.DictionaryEntry dEntry in resourceSet)
			{
				string helpModuleName = (String) dEntry.Key;
				result.Add(new ChmManualPartDescriptor(helpModuleName, GetStream((Byte[]) dEntry.Value)));
			}

			return result;
		}

		private static MemoryStream GetStream(byte[] value)
		{
			return new MemoryStream(value, 0, value.Length);
		}
	}
}
