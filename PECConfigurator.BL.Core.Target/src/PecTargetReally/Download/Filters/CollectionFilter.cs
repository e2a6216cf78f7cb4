/*
 * Applies an IFilter predicate to a sequence and returns the kept items in input order. A null
 * input or a null filter throws ArgumentNullException.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PECConfigurator.BL.Core.Target.PecTargetReally.Download.Filters
{
   class CollectionFilter : ICollectionFilter
   {
      public IEnumerable<string> Filter(IEnumerable<string> input, IFilter filter)
      {
         if (input == null)
         {
            throw new ArgumentNullException("input");
         }

         if (filter == null)
         {
            throw new ArgumentNullException("filter");
         }

         // ToArray runs the predicate immediately, so exceptions from IsValid surface inside this
         // call.
         return input.Where(filter.IsValid).ToArray();
      }
   }
}
