using System;
using System.IO;

namespace Evolve.Util.IO.LogRecorder
{

    /// <summary>
    /// The item serializer contract.
    /// </summary>
    /// <typeparam name="T">The type of the items to serialize.</typeparam>
    public interface ILogItemHandler<T>
    {

        /// <summary>
        /// Reads the item data from the reader.
        /// </summary>
        /// <param name="reader">The serialization input.</param>
        /// <returns>An instance of the item.</returns>
        T ReadItemData(TextReader reader);

        /// <summary>
        /// Reads the item data from the reader, applying an offset.
        /// </summary>
        /// <param name="reader">The serialization input.</param>
        /// <param name="offset">An offset to apply to the handled item.</param>
        /// <returns>An instance of the item.</returns>
        T ReadItemData(TextReader reader, TimeSpan offset);

        /// <summary>
        /// Writes the item data to the writer.
        /// </summary>
        /// <param name="item">The item to serialize.</param>
        /// <param name="writer">The serialization output.</param>
        void WriteItemData(T item, TextWriter writer);

        /// <summary>
        /// Gets a matching item within the given boundaries.
        /// </summary>
        /// <param name="referenceItem">The item used as reference guide to compute the matching candidate.</param>
        /// <param name="lowerCandidate">The lower boundary.</param>
        /// <param name="upperCandidate">The upper boundary.</param>
        /// <returns>The matching item, according to the semantics defined by the concrete implementation.
        /// </returns>
        T GetMatchingItem(T referenceItem, T lowerCandidate, T upperCandidate);
    }
}
