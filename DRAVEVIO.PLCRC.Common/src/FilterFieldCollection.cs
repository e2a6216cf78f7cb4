/*
 * The filter conditions set on a data source; a condition is removed by itself or by the name of
 * the property it filters.
 */
using System.Collections.ObjectModel;
using System.Linq;

namespace DRAVEVIO.PLCRC.Common
{
    public class FilterFieldCollection : Collection<FilterField>
    {
        public bool Remove(string name)
        {
            var fields = this.Where(f => f.Name == name).ToList();
            fields.ForEach(f => Remove(f));
            return fields.Count > 0;
        }
    }
}
