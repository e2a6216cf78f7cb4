/*
 * Wraps the resource-based provider and drops help for modules that the license check reports as
 * unavailable. Resource names are mapped to license module names, and names without a mapping pass
 * through unchecked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DRAVEVIO.CT.HelpManager.HelpDescriptors;
using RENLEZA.Framework.Plugins.Licensing;

namespace DRAVEVIO.CT.HelpManager.Providers
{
	public class LicensedUserManualProvider : IUserManualProvider
	{
		private readonly UserManualProvider _provider;
		private readonly IDictionary<string, string> _moduleNameMapper;
		private readonly IAvailabilitySource _licenseChecker;

		public LicensedUserManualProvider(UserManualProvider provider, IAvailabilitySource licenseChecker)
		{
			if (provider == null)
			{
				throw new ArgumentNullException("provider");
			}
			if (licenseChecker == null)
			{
				throw new ArgumentNullException("licenseChecker");
			}

			_provider = provider;
			
			_licenseChecker = licenseChecker;

			// Keys must match resource names exactly, because the dictionary uses the default
			// case-sensitive comparer; for example, Diagnostics is checked as
			// PecTool/DeviceDiagnostics.
			_moduleNameMapper = new Dictionary<string, string>();

			FillMapper();
		}

		private void FillMapper()
		{
			_moduleNameMapper["ComConfig"] = "PecTool/ComConfig";
			_moduleNameMapper["Configurator"] = "PecTool/Configurator";
			_moduleNameMapper["Diagnostics"] = "PecTool/DeviceDiagnostics";
			_moduleNameMapper["Events"] = "PecTool/Events";
			_moduleNameMapper["FastTrending"] = "PecTool/FastTrending";
			_moduleNameMapper["FlashUtility"] = "PecTool/FlashUtility";
			_moduleNameMapper["InfoBuffer"] = "PecTool/Infobuffer";
			_moduleNameMapper["ParametersAndSignalsList"] = "PecTool/Parameters";
			_moduleNameMapper["SlowTrending"] = "PecTool/SlowTrending";
			_moduleNameMapper["TransientRecorder"] = "PecTool/TransientRecorder";
			_moduleNameMapper["BatchTREC"] = "PecTool/BatchTRECConfiguration";
		}

		public IEnumerable<IManualPartDescriptor> GetDescriptors()
		{
			return FilterNotLicensedManuals(_provider.GetDescriptors());
		}

		private IEnumerable<IManualPartDescriptor> FilterNotLicensedManuals(IEnumerable<IManualPartDescriptor> descriptors)
		{
			// ToList runs every license check now, so the returned list does not change if
			// availability changes later.
			return descriptors.Where(IsLicensed).ToList();
		}

		private bool IsLicensed(IManualPartDescriptor descriptor)
		{
			string module;
			if (!_moduleNameMapper.TryGetValue(descriptor.Name, out module))
			{
				// Unmapped names such as Installer or SystemMemory are always kept.
				return true;
			}

			// A false result removes the descriptor, which later leads the manager to delete that
			// help file from disk.
			return _licenseChecker.IsAvailable(module);
		}
	}
}
