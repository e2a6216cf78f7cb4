/*
 * Registers the device-reporting module with the Autofac-based plugin framework and supplies its
 * UI control. The provider takes its dependencies through its constructor and builds one
 * DeviceReportingControl on the first GetModule call. The scanner decorator merges the results of
 * a wrapped IPecScanner with online, connected controllers from the target list that the scan did
 * not report. Those extra controllers appear as results that carry only an address.
 */
using System;
using System.Linq;
using Autofac;
using RENLEZA.Framework.Plugins;
using RENLEZA.Framework.Plugins.Devices;
using RENLEZA.Framework.Plugins.Environment;
using PECConfigurator.BL.Core;
using PECConfigurator.PecScanner.BL;
using DRAVEVIO.CT.PecTool.Core.Target;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Modules.DeviceReporting.Properties;

namespace RENLEZA.Win.UI.Modules.DeviceReporting
{
	public class DeviceReportingPlugin : Plugin
	{
		protected override void Load(ContainerBuilder builder)
		{
			// Each resolution yields a new provider, and each provider caches its own control.
			builder.RegisterType<DeviceReportingProvider>().AsImplementedInterfaces().InstancePerDependency();
		}
	}

	public class DeviceReportingProvider : IModuleProvider, IPluginTabManagement
	{
		private readonly Lazy<IDeviceRegistry> _lazyDeviceRegistry;
		private readonly AppEnvironmentSettingsProvider _appEnvironmentSettings;
		private DeviceReportingControl _deviceReportingControl;
		private readonly Lazy<IPecScanner> _lazyPecScanner;
		private readonly IReadOnlyPecTargetList _pecTargetList;

		public string ModuleId
		{
			get { return "PecTool/DeviceReporting"; }
		}

		public string Name
		{
			get { return Resources.Title; }
		}

		public bool IsPluginVisible(TargetType targetType, int majorVersion)
		{
			switch (targetType)
			{
				// Only Undefined targets show the module; FtpTarget and every other target type
				// get false.
				case TargetType.Undefined: return true;
				case TargetType.FtpTarget: return false;
			}
			return false;
		}

		public DeviceReportingProvider(Lazy<IDeviceRegistry> lazyDeviceRegistry, AppEnvironmentSettingsProvider appEnvironmentSettings, Lazy<IPecScanner> lazyPecScanner, IReadOnlyPecTargetList pecTargetList)
		{
            if (lazyDeviceRegistry == null) throw new ArgumentNullException("lazyDeviceRegistry");
            if (appEnvironmentSettings == null) throw new ArgumentNullException("appEnvironmentSettings");
            if (pecTargetList == null) throw new ArgumentNullException("pecTargetList");
            _lazyDeviceRegistry = lazyDeviceRegistry;
            _appEnvironmentSettings = appEnvironmentSettings;
			_lazyPecScanner = lazyPecScanner;
			_pecTargetList = pecTargetList;
		}

		public string Description
		{
			get { return "Displays Meta Datas from devices."; }
		}

		public object GetModule()
		{
			// Built on the first call; later calls return the same instance.
			return _deviceReportingControl ?? (_deviceReportingControl = new DeviceReportingControl(_lazyDeviceRegistry, _appEnvironmentSettings, _lazyPecScanner, _pecTargetList));
		}
	}

	public class PecScannerWithOnlineControllersDecorator : IPecScanner
	{
		private readonly IPecScanner _decoratedScanner;
		private readonly IReadOnlyPecTargetList _pecTargetList;

		public PecScannerWithOnlineControllersDecorator(IPecScanner decoratedScanner, IReadOnlyPecTargetList pecTargetList)
		{
            if (decoratedScanner == null) throw new ArgumentNullException("decoratedScanner");
            if (pecTargetList == null) throw new ArgumentNullException("pecTargetList");
            _decoratedScanner = decoratedScanner;
			_pecTargetList = pecTargetList;
		}

		/// <summary>
		/// Example: the scan reports interfaces at addresses A and B, and the target list holds
		/// online, connected controllers whose DeviceIds are A and C. Only C passes the filters and
		/// is added as an address-only result. A scan result with no active interface never rules
		/// out a controller.
		/// </summary>
		public System.Collections.Generic.IEnumerable<PecScanResult> ScanForPecs(TimeSpan timeout)
		{
			var baseResults = _decoratedScanner.ScanForPecs(timeout);
			// LINQ defers these filters and the Union, so they run when the caller enumerates the
			// returned sequence. The target list is read at that time.
			var additionalControls = _pecTargetList.OnlineControllers()
				.Where(pec => pec.PecTarget.OnlineStatus == PECConfigurator.BL.Core.Target.OnlineStatus.Online)
				.Where(pec => pec.DeviceManager.IsConnected)
				.Where(pec => baseResults.All(sr => sr.ActiveNetInterface == null || sr.ActiveNetInterface.IpAddress != pec.DeviceManager.DeviceId))
				.Select(c=>CreateResultWithIpAddressOnly(c.DeviceManager.DeviceId));
			return baseResults.Union(additionalControls);
		}

		/// <summary>
		/// The controller's DeviceId is placed in the interface's IP address slot, matching the
		/// IpAddress comparison above; every other field is empty or null.
		/// </summary>
		private PecScanResult CreateResultWithIpAddressOnly(string ipAddress)
		{
			return new PecScanResult(string.Empty, string.Empty, new[]
			{
				new PecNetInterface(string.Empty, ipAddress, string.Empty, string.Empty)
			}, null);
		}
	}

}
