using System.Xml.Serialization;

namespace PECConfigurator.BL.TargetConfigurationElements.ConfigFileElementsV1
{
    /// <summary>The startup configuration XML (software and FPGA configuration) as written on the controller.</summary>
    public class Configuration
    {
        public ConfigurationHeader Header { get; set; }
        public ConfigurationComponents Components { get; set; }
        public ConfigurationCommands Commands { get; set; }
    }

    public class ConfigurationHeader
    {
        [XmlAttribute] public string Name { get; set; }
        [XmlAttribute] public string Descr { get; set; }
    }

    public class ConfigurationComponents
    {
        [XmlElement("Component")] public ConfigurationComponentsComponent[] Component { get; set; }
    }

    public class ConfigurationComponentsComponent
    {
        [XmlAttribute] public string Name { get; set; }
        [XmlAttribute] public string Descr { get; set; }
        [XmlAttribute] public bool Installed { get; set; }
    }

    public class ConfigurationCommands
    {
        [XmlElement("Command")] public ConfigurationCommandsCommand[] Command { get; set; }
    }

    public class ConfigurationCommandsCommand
    {
        [XmlAttribute] public string Routine { get; set; }
        [XmlAttribute] public string Descr { get; set; }
        [XmlAttribute] public bool Execute { get; set; }
        [XmlAttribute] public bool EvalRet { get; set; }
        [XmlAttribute] public string Component { get; set; }
        [XmlAttribute] public string Arg0 { get; set; }
        [XmlAttribute] public string Arg1 { get; set; }
        [XmlAttribute] public string Arg2 { get; set; }
        [XmlAttribute] public string Arg3 { get; set; }
        [XmlAttribute] public string Arg4 { get; set; }
    }
}
