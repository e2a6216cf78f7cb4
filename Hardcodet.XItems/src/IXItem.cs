using System;
using System.Xml.Linq;

namespace Hardcodet.XItems
{
    /// <summary>
    /// An object that is backed by an XML element.
    /// </summary>
    public interface IXItem : IDisposable
    {
        /// <summary>
        /// Gets the wrapped XML element.
        /// </summary>
        XElement Element { get; }
    }
}
