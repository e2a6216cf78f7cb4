using System.Collections.Generic;

namespace RENLEZA.Framework.Plugins.Filters
{
    /// <summary>
    /// Keeps the items that pass the filter.
    /// </summary>
    public interface ICTFilter<T>
    {
        IEnumerable<T> Filter(IEnumerable<T> items);
    }
}
