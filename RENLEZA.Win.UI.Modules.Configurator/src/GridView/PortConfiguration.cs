/*
 * Adapts one IIpPortConfig to IPortConfiguration. Description is the given text followed by the
 * port. Setting Ip or Netmask writes through to the wrapped config and caches the value for the
 * getter. MAC is read once, at construction, and IsGateway is true when the config is an
 * IpGatewayConfig.
 */
#region

using System;
using LansaLin.DA.IpConfiguration;

#endregion

namespace RENLEZA.Win.UI.Modules.Configurator.GridView
{
    public class PortConfiguration : IPortConfiguration
    {
        private readonly IIpPortConfig _config;

        private string _ip;
        private string _netmask;

        public PortConfiguration(string configText, IIpPortConfig config)
        {
            if (config == null)
                throw new ArgumentNullException("config");
            _config = config;
            // For example, text "Port " with port 2 gives "Port 2".
            Description = configText+config.Port;
            // Assigning through the setters writes each value back into config once. From then on
            // the getters return the cached copies rather than reading config again.
            Ip = config.IpAddr;
            Netmask = config.Netmask;
            MAC = config.MacAddr;
        }

        public string Description { get; private set; }

        public string Ip
        {
            get { return _ip; }
            set
            {
                _config.IpAddr = value;
                _ip = value;
            }
        }

        public string Netmask
        {
            get { return _netmask; }
            set
            {
                _config.Netmask = value;
                _netmask = value;
            }
        }

        public string MAC { get; private set; }

        public bool IsGateway
        {
            get { return _config is IpGatewayConfig; }
        }
    }
}
