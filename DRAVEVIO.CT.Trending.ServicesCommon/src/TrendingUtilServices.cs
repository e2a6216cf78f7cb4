/*
 * Loads optional trend formatting settings from a Formatting.xml file that sits in the same
 * directory as a log group's file. The file is first run through an XSLT embedded in this
 * assembly, and the root element of the output is returned. A null result means the group has no
 * file or no settings file exists.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Xsl;
using RENLEZA.Util.Logs;

namespace DRAVEVIO.CT.Trending.ServicesCommon
{
    public static class TrendingUtilServices
    {
        public const string TrendFormattingFileName = "Formatting.xml";

        public static XElement TryLoadFormattingSettings(ILogGroupInfo logInfo)
        {
            if(logInfo.GroupFile == null)
            {
                return null;
            }

            string trendFormatingFilepath = Path.Combine(logInfo.GroupFile.Directory.FullName, TrendFormattingFileName);
            if(!File.Exists(trendFormatingFilepath))
            {
                return null;
            }

            XmlReader reader = ConvertToNewFormat(trendFormatingFilepath);
            XDocument trendFormattingDoc = XDocument.Load(reader);
            return trendFormattingDoc.Root;
        }

        private static XmlReader ConvertToNewFormat(string fileName)
        {
            var doc = new XmlDocument();
            // With no resolver, loading the settings file does not fetch external DTDs or
            // entities.
            doc.XmlResolver = null;
            doc.Load(fileName);

            var xslProcessor = new XslTransformBasedConverter(doc, "DRAVEVIO.CT.Trending.ServicesCommon.Transforms.BitConfigurations.xslt");
            return xslProcessor.Process();
        }

        /// <summary>
        /// Pairs a loaded document with the manifest resource name of a stylesheet. Process applies
        /// the stylesheet and returns the output as a reader.
        /// </summary>
        private class XslTransformBasedConverter
        {
            private readonly XmlDocument _doc;
            private readonly string _xslResourceName;

            public XslTransformBasedConverter(XmlDocument doc, string xslResourceName)
            {
                if(doc == null)
                {
                    throw new ArgumentNullException("doc");
                }
                if(String.IsNullOrEmpty(xslResourceName))
                {
                    throw new ArgumentException("xslResourceName null or empty", "xslResourceName");
                }

                _doc = doc;
                _xslResourceName = xslResourceName;
            }

            public XmlReader Process()
            {
                // If the named stylesheet is not embedded in the executing assembly, Process
                // returns null.
                using(var xslt = Assembly.GetExecutingAssembly().GetManifestResourceStream(_xslResourceName))
                {
                    if(xslt == null)
                    {
                        return null;
                    }

                    using(var reader = XmlReader.Create(xslt))
                    {
                        var xslTransform = new XslCompiledTransform();
                        // Script blocks in the stylesheet are allowed, and include or import
                        // references are resolved through an XmlUrlResolver.
                        xslTransform.Load(reader, new XsltSettings { EnableScript = true }, new XmlUrlResolver());

                        // The memory stream is left open because the returned reader reads from
                        // it. Its position is reset to 0 so that reading starts at the beginning
                        // of the transformed output.
                        var s = new MemoryStream();
                        var writer = new XmlTextWriter(new StreamWriter(s));
                        xslTransform.Transform(_doc, writer);
                        s.Position = 0;

                        return new XmlTextReader(s);
                    }
                }
            }
        }
    }
}
