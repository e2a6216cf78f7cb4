/*
 * Stores the whole descriptor set in one stream with DataContractSerializer and replaces the
 * earlier contents on each write. The outer class positions the stream and then delegates to the
 * nested serializer, which only reads or writes at the current position. It owns the stream and
 * disposes it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;


namespace RENLEZA.Win.PlugIns.SystemMemory.TrecCache
{
    internal class ToSingleStreamTrecDescriptorsSerializer : ITrecDescriptorsCacheSerializer, IDisposable
    {
        private readonly Stream _source;
        private readonly StreamTrecDescriptorsCacheSerializer _baseSerializer;

        public ToSingleStreamTrecDescriptorsSerializer(Stream source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            _source = source;
            _baseSerializer = new StreamTrecDescriptorsCacheSerializer(source);
        }

        public SortedSet<TrecDescriptor> Deserialize()
        {
            // Rewinds first, because after a previous write the position sits at the end and the
            // read would find nothing.
            _source.Position = 0;

            return _baseSerializer.Deserialize();
        }

        public void Serialize(SortedSet<TrecDescriptor> descriptors)
        {
            // Truncating also moves the position back to 0, so the write starts at the beginning
            // and no tail from a longer earlier document remains.
            _source.SetLength(0);
            _baseSerializer.Serialize(descriptors);
        }

        public void Dispose()
        {
            _source.Dispose();
        }

        private class StreamTrecDescriptorsCacheSerializer : ITrecDescriptorsCacheSerializer
        {
            private readonly Stream _source;
            private readonly DataContractSerializer _serializer =
                new DataContractSerializer(typeof(SortedSet<TrecDescriptor>));

            public StreamTrecDescriptorsCacheSerializer(Stream source)
            {
                if (source == null)
                {
                    throw new ArgumentNullException("source");
                }

                _source = source;
            }

            public SortedSet<TrecDescriptor> Deserialize()
            {
                return (SortedSet<TrecDescriptor>)_serializer.ReadObject(_source);
            }

            public void Serialize(SortedSet<TrecDescriptor> descriptors)
            {
                _serializer.WriteObject(_source, descriptors);
                // Flushes after each write so buffered bytes reach the underlying stream.
                _source.Flush();
            }
        }
    }
}
