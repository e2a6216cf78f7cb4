using System;
using System.Collections.Generic;
using System.Linq;

namespace DRAVEVIO.PLCRC.Common.Extensions.LinqExtensions
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// The items followed, each, by all their descendants (depth first).
        /// </summary>
        public static IEnumerable<T> Descendants<T>(this IEnumerable<T> source, Func<T, IEnumerable<T>> children)
        {
            return source.SelectMany(x => new[] { x }.Concat(children(x).Descendants(children)));
        }
    }
}
