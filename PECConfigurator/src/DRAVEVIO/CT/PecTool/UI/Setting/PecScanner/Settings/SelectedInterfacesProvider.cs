/*
 * Returns only the interfaces whose names appear in a name list chosen at construction; names with
 * no matching adapter are silently absent from the result.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using PECConfigurator.PecScanner.BL;

namespace DRAVEVIO.CT.PecTool.UI.Setting.PecScanner.Settings
{
    public class SelectedInterfacesProvider : INetworkInterfacesProvider
    {
        private readonly IEnumerable<string> _selectedInterfacesNames;

        public SelectedInterfacesProvider(IEnumerable<string> interfacesNames)
        {
            _selectedInterfacesNames = interfacesNames;
        }

        public IEnumerable<NetworkInterface> GetInterfaces()
        {
            var allInterfaces = NetworkInterface.GetAllNetworkInterfaces();
            // Filtering is deferred, so the stored name sequence is searched once per adapter, and
            // only when the result is enumerated.
            return allInterfaces.Where(i => _selectedInterfacesNames.Contains(i.Name));
        }
    }
}
