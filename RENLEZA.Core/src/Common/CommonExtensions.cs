using System;
using System.Collections.Generic;

namespace RENLEZA.Core.Common
{
    public static class CommonExtensions
    {
        /// <summary>
        /// Executes an action on all items.
        /// </summary>
        /// <typeparam name="T">The type of the sequence.</typeparam>
        /// <param name="source">The source.</param>
        /// <param name="action">The action to execute on sequence elements.</param>
        public static void Do<T>(this IEnumerable<T> source, Action<T> action)
        {
            if (action == null)
            {
                throw new ArgumentNullException("action");
            }

            foreach (var item in source)
            {
                action(item);
            }
        }
    }
}
