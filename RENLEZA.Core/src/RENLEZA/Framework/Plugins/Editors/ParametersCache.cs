using System.Collections.Generic;
using System.Linq;

namespace RENLEZA.Framework.Plugins.Editors
{
    /// <summary>
    /// Keeps the values parameters had before the user edited them, per cache id (a device or a snapshot) and
    /// data point, so an edit can be undone. Holds at most <c>maxCount</c> values; the oldest go first.
    /// </summary>
    public class ParametersCache
    {
        private readonly int _maxCount;
        private readonly List<KeyValuePair<string, int>> _order = new List<KeyValuePair<string, int>>();
        private readonly Dictionary<KeyValuePair<string, int>, object> _values = new Dictionary<KeyValuePair<string, int>, object>();

        public ParametersCache(int maxCount = 100)
        {
            _maxCount = maxCount;
        }

        /// <summary>
        /// Keeps the value unless one is kept already for the data point (the first value is what an undo restores).
        /// </summary>
        public void SaveValue(string cacheId, int dataPointId, object value)
        {
            var key = new KeyValuePair<string, int>(cacheId, dataPointId);
            lock (_values)
            {
                if (_values.ContainsKey(key))
                {
                    return;
                }
                _values[key] = value;
                _order.Add(key);
                while (_order.Count > _maxCount)
                {
                    _values.Remove(_order[0]);
                    _order.RemoveAt(0);
                }
            }
        }

        public bool TryGetValue(string cacheId, int dataPointId, out object value)
        {
            lock (_values)
            {
                return _values.TryGetValue(new KeyValuePair<string, int>(cacheId, dataPointId), out value);
            }
        }

        public void Remove(string cacheId, int dataPointId)
        {
            var key = new KeyValuePair<string, int>(cacheId, dataPointId);
            lock (_values)
            {
                _values.Remove(key);
                _order.Remove(key);
            }
        }
    }
}
