namespace RENLEZA.Util.Logs.ScalingGroups
{
    using System;
    using System.Xml;

    using RENLEZA.Core.Util;
    using RENLEZA.Util.Logs.LogEntries;

    /// <summary>
    /// Writes and reads the specific custom scaling settings to write with <see cref="LogSerializer"/>.
    /// </summary>
    internal static class VirtualGroupSerializer
    {
        /// <summary>
        /// The root element.
        /// </summary>
        public const string RootElement = "virtual-groups";

        /// <summary>
        /// The default configuration.
        /// </summary>
        private const string DefaultConfigurationElement = "default-configuration";

        /// <summary>
        /// The group list.
        /// </summary>
        private const string GroupListElement = "groups";

        /// <summary>
        /// The group.
        /// </summary>
        private const string GroupElement = "virtual-group";

        /// <summary>
        /// The index.
        /// </summary>
        private const string IndexAttribute = "index";

        /// <summary>
        /// The signal id.
        /// </summary>
        private const string SignalIdAttribute = "signalID";

        /// <summary>
        /// The scale mode attribute.
        /// </summary>
        private const string ScaleModeAttribute = "scale-mode";

        /// <summary>
        /// The enabled attribute.
        /// </summary>
        private const string EnabledAttribute = "enabled";

        /// <summary>
        /// The group items list.
        /// </summary>
        private const string GroupItemsListElement = "items";

        /// <summary>
        /// The log entry element.
        /// </summary>
        private const string EntryElement = "log-entry";

        /// <summary>
        /// The configuration element.
        /// </summary>
        private const string ConfigurationElement = "configuration";

        /// <summary>
        /// The min scaling attribute.
        /// </summary>
        private const string MinScalingAttribute = "scaling-min";

        /// <summary>
        /// The max scaling attribute.
        /// </summary>
        private const string MaxScalingAttribute = "scaling-max";

        /// <summary>
        /// Writes the custom scaling settings.
        /// </summary>
        /// <param name="writer">The xmlWriter.</param>
        /// <param name="groups">The groups.</param>
        public static void WriteVirtualGroupSettings(XmlWriter writer, VirtualLogGroupCollection groups)
        {
            writer.WriteStartElement(RootElement);
            WriteConfiguration(writer, DefaultConfigurationElement, groups.DefaultConfiguration);
            writer.WriteStartElement(GroupListElement);
            foreach (VirtualLogGroup group in groups)
            {
                SerializeVirtualGroup(writer, group);
            }

            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Serializes the group.
        /// </summary>
        /// <param name="writer">The writer.</param>
        /// <param name="group">The group.</param>
        private static void SerializeVirtualGroup(XmlWriter writer, VirtualLogGroup group)
        {
            writer.WriteStartElement(GroupElement);
            writer.WriteAttributeString(IndexAttribute, group.Index.ToString());
            writer.WriteAttributeString(EnabledAttribute, Convert.ToString(group.Configuration.Enabled));
            WriteConfiguration(writer, ConfigurationElement, group.Configuration);
            
            writer.WriteStartElement(GroupItemsListElement);
            foreach (LogEntry entry in group.LogEntries)
            {
                writer.WriteStartElement(EntryElement);
                writer.WriteAttributeString(IndexAttribute, entry.Index.ToString());
                writer.WriteAttributeString(SignalIdAttribute, entry.DataPoint.Name);
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a scaling configuration node.
        /// </summary>
        /// <param name="writer">The writer.</param>
        /// <param name="rootElementName">The name of the node.</param>
        /// <param name="configuration">The configuration.</param>
        private static void WriteConfiguration(XmlWriter writer, string rootElementName, IVirtualGroupConfiguration configuration)
        {
            writer.WriteStartElement(rootElementName);
            var nfi = RENLEZA.Core.Util.LocalizationUtil.GetNumberFormat(TargetLocale.Invariant);
            writer.WriteAttributeString(ScaleModeAttribute, configuration.Scale.ToString());
            writer.WriteAttributeString(MinScalingAttribute, configuration.ScaleConfiguration.YAxisRange.Start.ToString(nfi));
            writer.WriteAttributeString(MaxScalingAttribute, configuration.ScaleConfiguration.YAxisRange.End.ToString(nfi));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads a collection of virtual log groups with correct (of the same instances in logentries, configurationg etc) references.
        /// </summary>
        /// <param name="node">The xml node.</param>
        /// <param name="logEntries">The log entries.</param>
        /// <returns>A colection of virtual groups.</returns>
        /// <exception cref="System.ArgumentNullException">If <paramref name="node"/> is <langword>null</langword>.</exception>
        public static VirtualLogGroupCollection ReadVirtualGroups(XmlNode node, LogEntryCollection logEntries)
        {
            if (node == null)
            {
                throw new ArgumentNullException("node");
            }

            var defaultConfigurationNode = node.SelectSingleNode("//default-configuration");

            DefaultConfiguration defaultConfiguration;
            if (defaultConfigurationNode != null)
            {
                var settingsInfo = ReadConfiguration((XmlElement)defaultConfigurationNode);
                defaultConfiguration = new DefaultConfiguration(settingsInfo.Item1) { Scale = settingsInfo.Item2 };
            }
            else
            {
                defaultConfiguration = new DefaultConfiguration();
            }

            var virtualGroups = new VirtualLogGroupCollection(defaultConfiguration);

            string path = string.Format("//{0}/{1}", GroupListElement, GroupElement);
            var nodeList = node.SelectNodes(path);
            foreach (XmlElement group in nodeList)
            {
                virtualGroups.Add(ReadGroup(group, logEntries));
            }

            return virtualGroups;
        }

        /// <summary>
        /// Reads a virtual log group.
        /// </summary>
        /// <param name="groupElement">The xml node.</param>
        /// <param name="logEntries">The log entries.</param>
        /// <returns>A virtual log group.</returns>
        private static VirtualLogGroup ReadGroup(XmlElement groupElement, LogEntryCollection logEntries)
        {
            var index = int.Parse(groupElement.GetAttribute(IndexAttribute));
            var enabled = Convert.ToBoolean(groupElement.GetAttribute(EnabledAttribute));

            var configurationNode = groupElement.SelectSingleNode(ConfigurationElement);
            VirtualGroupConfiguration configuration;
            if (configurationNode != null)
            {
                var settingsInfo = ReadConfiguration((XmlElement)configurationNode);
                configuration = new VirtualGroupConfiguration(settingsInfo.Item1) { Scale = settingsInfo.Item2, Enabled = enabled };
            }
            else
            {
                configuration = new VirtualGroupConfiguration(null);
            }

            var group = new VirtualLogGroup(index, configuration);
            string path = string.Format("{0}/{1}", GroupItemsListElement, EntryElement);
            var nodeList = groupElement.SelectNodes(path);
            foreach (XmlElement entryElement in nodeList)
            {
                int entryIndex = int.Parse(entryElement.GetAttribute(IndexAttribute));
                group.LogEntries.Add(logEntries[entryIndex]);
            }

            return group;
        }

        /// <summary>
        /// Reads a scaling congiruation.
        /// </summary>
        /// <param name="configurationNode">The xml node.</param>
        /// <returns>Initializes a <see cref="Tuple"/> with a <see cref="ScalingConfiguration"/> and a <see cref="ScaleMode"/>.</returns>
        private static Tuple<ScalingConfiguration, ScaleMode> ReadConfiguration(XmlElement configurationNode)
        {
            var configuration = new ScalingConfiguration(null);

            string scaleModeInput = configurationNode.GetAttribute(ScaleModeAttribute);
            var scaleMode = (ScaleMode)Enum.Parse(typeof(ScaleMode), scaleModeInput);

            var nfi = RENLEZA.Core.Util.LocalizationUtil.GetNumberFormat(TargetLocale.Invariant);
            string input = configurationNode.GetAttribute(MinScalingAttribute);
            double minScaling = double.Parse(input, nfi);
            input = configurationNode.GetAttribute(MaxScalingAttribute);
            double maxScaling = double.Parse(input, nfi);
            configuration.YAxisRange.Update(minScaling, maxScaling);
            return new Tuple<ScalingConfiguration, ScaleMode>(configuration, scaleMode);
        }
    }
}
