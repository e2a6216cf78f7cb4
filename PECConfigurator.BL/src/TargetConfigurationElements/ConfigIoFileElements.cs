// The MVB_IO / CAN_IO XML element types the versioned element files use but do not define (xsd style).
using System.Xml.Serialization;

namespace PECConfigurator.BL.TargetConfigurationElements.ConfigMvbFileElementsV1
{
    public enum ProjectConfigDataFormat { BigEndian, LittleEndian }
    public class ProjectPort : ConfigMvbFileElementsV2.ProjectPort { }
    public class ProjectOUT_Area : ConfigMvbFileElementsV2.ProjectOUT_Area { }
    public class ProjectIN_Area : ConfigMvbFileElementsV2.ProjectIN_Area { }
}

namespace PECConfigurator.BL.TargetConfigurationElements.ConfigMvbFileElementsV2
{
    public enum ProjectConfigDataFormat { BigEndian, LittleEndian }
    public enum ProjectPortPortType { Source, Sink }
    public enum ProjectPortPortSize
    {
        [XmlEnum("2")] Item2,
        [XmlEnum("4")] Item4,
        [XmlEnum("8")] Item8,
        [XmlEnum("16")] Item16,
        [XmlEnum("32")] Item32
    }
}

namespace PECConfigurator.BL.TargetConfigurationElements.ConfigMvbFileElementsV3
{
    public class TextData : ConfigMvbFileElementsV2.TextData { }
    public class ProjectConfig : ConfigMvbFileElementsV4.ProjectConfig { }
}

namespace PECConfigurator.BL.TargetConfigurationElements.ConfigMvbFileElementsV4
{
    public enum ProjectConfigDataFormat { BigEndian, LittleEndian }
    public enum ProjectPortPortType { Source, Sink }
    public enum ProjectPortPortSize
    {
        [XmlEnum("2")] Item2,
        [XmlEnum("4")] Item4,
        [XmlEnum("8")] Item8,
        [XmlEnum("16")] Item16,
        [XmlEnum("32")] Item32
    }
    public class ProjectOUT_Area : ConfigMvbFileElementsV2.ProjectOUT_Area { }
    public class ProjectIN_Area : ConfigMvbFileElementsV2.ProjectIN_Area { }
}

namespace PECConfigurator.BL.TargetConfigurationElements.ConfigMvbFileElementsV5
{
    public enum ProjectConfigDataCoding { BigEndian, LittleEndian }
    public enum ProjectConfigCommunicationMode { IEC, old }
    public enum ProjectConfigPhysicalMode { Optical, ESD, EMD }
    public class ProjectPort : ConfigMvbFileElementsV2.ProjectPort { }
    public class ProjectOUT_Area : ConfigMvbFileElementsV2.ProjectOUT_Area { }
    public class ProjectIN_Area : ConfigMvbFileElementsV2.ProjectIN_Area { }
}

namespace PECConfigurator.BL.TargetConfigurationElements.ConfigCanFileElementsV3
{
    public class TextData : ConfigCanFileElementsV2.TextData { }
}

namespace PECConfigurator.BL.TargetConfigurationElements.ConfigCanFileElementsV4
{
    public class Parameter : ConfigCanFileElementsV3.Parameter { }
    public class Signal : ConfigCanFileElementsV3.Signal { }
    public class ProjectCOM_Status_Area
    {
        [XmlElement("Signal")] public Signal[] Signal { get; set; }
    }
    public class ProjectMaster_Area
    {
        [XmlElement("CANNode")] public ConfigCanFileElementsV2.ProjectMaster_AreaCANNode[] CANNode { get; set; }
    }
}

namespace PECConfigurator.BL.TargetConfigurationElements.ConfigCanFileElementsV1
{
    public class ProjectConfig : ConfigCanFileElementsV4.ProjectConfig { }
}

namespace PECConfigurator.BL.TargetConfigurationElements.ConfigCanFileElementsV2
{
    public class ProjectConfig : ConfigCanFileElementsV4.ProjectConfig { }
}

namespace PECConfigurator.BL.TargetConfigurationElements.ConfigCanFileElementsV3
{
    public class ProjectConfig : ConfigCanFileElementsV4.ProjectConfig { }
}
