using System.IO;
using System.Xml;

namespace LansaLin.DA.PeldaTra
{
    /// <summary>
    /// Reads an archive's hardware.xml: the controller type is the text of its ControllerType
    /// element (PEC80, PEC800 or PP E100/E101).
    /// </summary>
    public class HardwareFileDeserializer
    {
        public HardwareFile ReadHardwareFile(Stream stream)
        {
            var document = new XmlDocument { XmlResolver = null };
            document.Load(stream);
            XmlNode node = document.SelectSingleNode("//ControllerType");
            if (node == null)
            {
                throw new XmlException("ControllerType element missing");
            }
            return new HardwareFile { ControllerType = node.InnerText.Trim() };
        }
    }
}
