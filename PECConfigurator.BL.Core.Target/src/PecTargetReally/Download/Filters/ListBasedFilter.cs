/*
 * Keeps an input when it contains any list entry as a case-sensitive substring; an empty list
 * keeps nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PECConfigurator.BL.Core.Target.PecTargetReally.Download.Filters
{
   class ListBasedFilter : IFilter
   {
      private readonly IEnumerable<string> _list;

      public ListBasedFilter(IEnumerable<string> list)
      {
         if (list == null)
         {
            throw new ArgumentNullException("list");
         }

         // The list is stored by reference, so later changes to it affect later results.
         _list = list;
      }

      public bool IsValid(string input)
      {
         if (input == null)
         {
            throw new ArgumentNullException("input");
         }

         return _list.Any(input.Contains);
      }
   }
}
