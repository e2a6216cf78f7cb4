/*
 * Holds one feature list file as a name and a byte copy of its content, and parses that content
 * into a FeatureList only when List is first read.
 */
using System;
using System.IO;
using DRAVEVIO.Licensing;

namespace PECConfigurator.BL.TargetConfiguration.FeatureLists
{
    internal class FeatureListDescriptor : IFeatureListDescriptor
    {
        private readonly string _name;
        private readonly byte[] _content;
        private readonly Lazy<FeatureList> _featureList;

        public string Name
        {
            get { return _name; }
        }

        public FeatureList List
        {
            get { return _featureList.Value; }
        }

        public FeatureListDescriptor(string name, MemoryStream content)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            if (content == null)
            {
                throw new ArgumentNullException("content");
            }
            _name = name;
            // ToArray copies the whole buffer whatever the stream's position, so the caller's
            // stream is no longer needed afterwards.
            _content = content.ToArray();
            // Parsing runs at most once. A malformed file throws from List rather than from this
            // constructor, and Lazy in its default mode caches that exception as well.
            _featureList = new Lazy<FeatureList>(() =>
            {
                using (var stream = CreateStream())
                {
                    return FeatureListConverter.Convert(new FeatureListXmlParser().Read(stream));
                }
            });
        }

        public Stream CreateStream()
        {
            // Each call returns a separate stream at position 0 over the same stored bytes.
            return new MemoryStream(_content);
        }
    }
}
