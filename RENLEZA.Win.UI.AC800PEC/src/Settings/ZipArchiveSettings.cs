/*
 * Stores which PEC entries belong to each zip archive, as a configuration section. SerializeToXml
 * writes a root element containing one zip-archive per relation, each with an archive-Id attribute
 * and a pec-relations list of pec-Id elements. ReadFromXml parses that layout back. It assigns the
 * result through the ZipArchives setter, so loading also raises the settings-changed event.
 */
using Taldaza.Plugins.Common.Settings.Xml;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Xml;

namespace RENLEZA.Win.UI.AC800PEC.Settings
{
    /// <summary>
    /// Configuration settings of the ZIP archives provider, holding the relations
    /// between the archives and the PECs.
    /// </summary>
    public class ZipArchiveSettings : TaldazaConfigurationSection
    {
        /// <summary>
        /// The root element of the provider. Child elements in the root element
        /// are unique to each provider.
        /// </summary>
        public const string ProviderRootElement = "zip-archives";
        /// <summary>
        /// One element per ArchivePecRelation.
        /// </summary>
        public const string ZipArchiveElement = "zip-archive";

        // Constants

        // ------------------------------ attributes ------------------------------
        private const string  ArchiveId = "archive-Id";
        
        // ------------------------------ elements ------------------------------
        private const string ArchivePecRelationsElement = "pec-relations";

        /// <summary>
        /// One element per PecList entry, holding the entry as text.
        /// </summary>
        private const string PecId = "pec-Id";


        public const string TaldazaPluginId = "CT.Win.UI.AC800PEC.Settings.ZipArchiveSettings";
        /// <summary>
        /// Returns the fixed TaldazaPluginId string.
        /// </summary>
        public override string ConfigurationId
        {
            // Get the full type name of this class. 
            get { return TaldazaPluginId; }
        }

        /// <summary>
        /// Gets or sets the relations between the zip archives and the PECs
        /// </summary>
        [ConfigurationProperty(ProviderRootElement)]
        [DefaultValue(null)]
        public List<ArchivePecRelation> ZipArchives
        {
            get { return  (List <ArchivePecRelation>) base[ProviderRootElement]; }
            set
            {
                // Every assignment raises an Update event, including the one made by ReadFromXml.
                base[ProviderRootElement] = value;
                RaiseSettingsChangedEvent(UpdateContext.Update); // raise event
            }
        }

        /// <summary>
        /// The root element is written even when ZipArchives is null. An archive with a null
        /// PecList still gets an empty pec-relations element. Example: archive "A" with two IPs
        /// gives zip-archive archive-Id="A" holding pec-relations with two pec-Id children.
        /// </summary>
        public override void SerializeToXml(XmlWriter writer)
        {
            writer.WriteStartElement(ProviderRootElement);
            if (ZipArchives != null)
            {
                foreach (var zipArchive in ZipArchives)
                {
                    writer.WriteStartElement(ZipArchiveElement);
                    writer.WriteAttributeString(ArchiveId, zipArchive.ArchiveIdentification);
            
                    writer.WriteStartElement(ArchivePecRelationsElement);
                    if (zipArchive.PecList != null)
                    {
                        foreach (string pecIp in zipArchive.PecList)
                        {
                            writer.WriteElementString(PecId, pecIp);
                        }  
                    }
                    writer.WriteEndElement();

                    writer.WriteEndElement();
                }
            }
            writer.WriteEndElement();
        }

        public override void ReadFromXml(XmlElement data, UpdateContext updateContext)
        {
            // Entries from every zip-archives element found under data are merged into one list.
            var providerParentNodes = data.SelectNodes("descendant::" + ProviderRootElement); 
            List<ArchivePecRelation> archivePecRelationList = new List<ArchivePecRelation>();
            foreach (XmlElement  providerParentNode in providerParentNodes)
            {
                var zipArchiveNodes = providerParentNode.SelectNodes("descendant::" + ZipArchiveElement);
                foreach (XmlElement zipArchiveElement in zipArchiveNodes)
                {
                    // zip-archive elements without attributes are skipped entirely.
                    if (zipArchiveElement.HasAttributes)
                    {
                        // Only the first pec-relations element under an archive is read.
                        var pecRelationsNode = zipArchiveElement.SelectSingleNode("descendant::" + ArchivePecRelationsElement);
                        var pecElementsNodes = pecRelationsNode.SelectNodes("descendant::" + PecId);
                        var pecIPs = new List<string>();
                        foreach (XmlElement pecElement in pecElementsNodes)
                        {
                            // IsEmpty is true only for a self-closing pec-Id tag. An open/close
                            // pair with no text still adds an empty string.
                            if (pecElement.IsEmpty == false)
                            {
                                pecIPs.Add(pecElement.InnerText);    
                            }
                        }
                        var archivePec = new ArchivePecRelation(zipArchiveElement.GetAttribute(ArchiveId), pecIPs);
                        archivePecRelationList.Add(archivePec);
                    }
                }
            }

            // Replaces the whole list, even with an empty one when nothing was found.
            ZipArchives = archivePecRelationList;
        }

        public override XmlElement GetDefaultConfiguration()
        {
            // The XmlDocument.CreateElement method hast to be used 
            // because we have to return a XmlElement.
            XmlDocument xmlDocument = new XmlDocument();
            // The default configuration is a bare root element with no archives.
            return xmlDocument.CreateElement(ProviderRootElement);
        }
    }
}
