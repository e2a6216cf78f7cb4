/*
 * Gathers the port and gateway settings and turns their PropertyChanged notifications into one
 * IpConfigChanged event that names the changed item. The constructor subscribes to each non-null
 * object, and Clear unsubscribes before dropping them.
 */
using System.ComponentModel;


namespace LansaLin.DA.IpConfiguration
{
	public delegate void IpConfigChangedEventHandler(IpConfig ipConfig, string item);


	public class IpConfig
	{
		/// <summary>
		/// Set on the first change from any port or the gateway, and never reset in this class.
		/// </summary>
		public bool HasChanged { get; private set; }
		public IpPortConfig[] IpPortConfig { get; private set; }
		public IpGatewayConfig IpGatewayConfig { get; private set; }
		

		public event IpConfigChangedEventHandler
		IpConfigChanged;


		public IpConfig(IpPortConfig[] ipPortConfig, IpGatewayConfig ipGatewayConfig)
		{
			IpPortConfig = ipPortConfig;
			IpGatewayConfig = ipGatewayConfig;
			
			InstallPropertyChangedEventHandler();
	    }


	    public void Clear()
	    {
			UninstallPropertyChangedEventHandler();
			
			IpPortConfig = null;
			IpGatewayConfig = null;
    	}


		private void InstallPropertyChangedEventHandler()
		{
			if (IpPortConfig != null) 
			{
				foreach (IpPortConfig ipPortConfig in IpPortConfig) 
				{
					ipPortConfig.PropertyChanged += IpPortChangedEvent;
				}
			}
			
			if (IpGatewayConfig != null) 
			{
				IpGatewayConfig.PropertyChanged += IpGatewayChangedEvent;
            }
		}


		private void UninstallPropertyChangedEventHandler()
		{
			if (IpPortConfig != null) 
			{
				foreach (IpPortConfig ipPortConfig in IpPortConfig) 
				{
					ipPortConfig.PropertyChanged -= IpPortChangedEvent;
				}
			}
			
			if (IpGatewayConfig != null) 
			{
				IpGatewayConfig.PropertyChanged -= IpGatewayChangedEvent;
            }
		}


		private void IpPortChangedEvent(object source, PropertyChangedEventArgs args)
		{
			HasChanged = true;

			// The item name uses the port's current Port value, so port 2 gives "IpPort2"; the
			// sender must be an IpPortConfig.
			RaiseIpConfigChanged("IpPort" + ((IpPortConfig) source).Port);
		}


		private void IpGatewayChangedEvent(object source, PropertyChangedEventArgs args)
		{
			HasChanged = true;

			RaiseIpConfigChanged("IpGateway");
		}


		private void RaiseIpConfigChanged(string item)
		{
			// Copying the delegate first stops a handler removed between the check and the call
			// from causing a null call.
			IpConfigChangedEventHandler eventHandler = IpConfigChanged;
			
			if (eventHandler != null)
			{
				eventHandler(this, item);
			}
		}
	}
}
