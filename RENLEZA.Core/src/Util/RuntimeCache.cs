using System.Collections.Generic;

namespace RENLEZA.Core.Util
{
    /// <summary>
    /// Application-wide in-memory cache for the lifetime of the process.
    /// </summary>
    public static class RuntimeCache
    {
        private static readonly Dictionary<string, object> Items = new Dictionary<string, object>();

        public static string CreateID(params object[] parts)
        {
            return string.Join("|", parts);
        }

        public static void SetItem(string id, object item)
        {
            lock (Items)
            {
                Items[id] = item;
            }
        }

        public static object GetItem(string id)
        {
            return GetItem<object>(id, null);
        }

        public static T GetItem<T>(string id, T defaultValue)
        {
            lock (Items)
            {
                object item;
                return Items.TryGetValue(id, out item) && item is T ? (T)item : defaultValue;
            }
        }

        public static bool ContainsItem(string id)
        {
            lock (Items)
            {
                return Items.ContainsKey(id);
            }
        }

        public static void RemoveItem(string id)
        {
            lock (Items)
            {
                Items.Remove(id);
            }
        }
    }
}
