/*
 * Pairs a channel with a data point id for one recorded signal; the parameterless constructor lets
 * XmlSerializer create instances.
 */
namespace RENLEZA.Win.UI.TouchPanel.Modules.Batch.Model
{
    public class SimpleSignalConfig
    {
        public uint Channel { get; set; }
        public uint Id { get; set; }

        public SimpleSignalConfig()
        {
        }

        public SimpleSignalConfig(uint channel, uint id)
        {
            Channel = channel;
            Id = id;
        }
    }
}
