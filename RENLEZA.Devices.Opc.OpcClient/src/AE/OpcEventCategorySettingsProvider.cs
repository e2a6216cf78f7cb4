using System.Xml;
using DRAVEVIO.CT.Common.UI.Settings.NewWave;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Core.Platform;
using RENLEZA.Framework.Plugins.Configuration;
using Taldaza.Plugins.Common.Settings.Xml;

namespace RENLEZA.Devices.Opc.OpcClient.AE
{
  /// <summary>
  /// Provider for OPC client event settings.
  /// </summary>
  public class OpcEventCategorySettingsProvider : TaldazaConfigurationPluginBase<OpcEventCategoryMappings>
  {
    /// <summary>
    /// TALDAZA plugin identification string.
    /// </summary>
    public const string TaldazaPluginId = @"CT.Devices.Opc.OpcClient.AE.OpcEventCategoryMappings";

    /// <summary>
    /// Instantiates a new event categories configuration provider.
    /// </summary>
    public OpcEventCategorySettingsProvider()
        : base(new OpcEventCategorySettingsSerializer())
    {
      Name = Strings.OpcAECategorySettingsName;

      Model = new OpcEventCategoryMappings();
    }

    /// <summary>
    /// Identifier for the settings framework.
    /// </summary>
    public override string ConfigurationId
    {
      get { return TaldazaPluginId; }
    }

    /// <summary>
    /// Returns this description of default configuration.
    /// </summary>
    /// <returns>default configuration xmlelement</returns>
    public override XmlElement GetDefaultConfiguration()
    {
      return TaldazaConfigurationSection.SerializeToXmlElement( new OpcEventCategorySettingsProvider() );
    }

    /// <summary>
    /// Constructs an default (empty) <see cref="OpcEventCategoryMappings"/> object.
    /// </summary>
    /// <returns>empty OpcEventCategoryMappings object </returns>
    public override OpcEventCategoryMappings CreateDefaultSettings()
    {
      return new OpcEventCategoryMappings();
    }
  }
}
