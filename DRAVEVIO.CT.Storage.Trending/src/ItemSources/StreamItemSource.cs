/*
 * Base for item sources backed by a stream. It requires a non-null stream at construction and
 * exposes it to subclasses, leaving indexing, counting, reading and writing of items abstract.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RENLEZA.Core.Platform;

namespace DRAVEVIO.CT.Storage.Trending.ItemSources
{
    public abstract class StreamItemSource : IItemsSource
    {
        private readonly Stream _source;

        public abstract IDataPointValueItem this[int atIndex] { get; set; }

        public abstract int Count { get; }

        public abstract void AppendItems(ICollection<IDataPointValueItem> items);

        public abstract void OverwriteItems(int atIndex, ICollection<IDataPointValueItem> items);

        public abstract ICollection<IDataPointValueItem> GetItems(int atIndex, int count);

        /// <summary>
        /// Visible only to subclasses; the stream is set once in the constructor and cannot be
        /// replaced afterwards.
        /// </summary>
        protected Stream Source
        {
            get { return _source; }
        }

        protected StreamItemSource(Stream source)
        {
            if(source == null)
            {
                throw new ArgumentNullException("source");
            }

            _source = source;
        }
    }
}
