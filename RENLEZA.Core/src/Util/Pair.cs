using System;

namespace RENLEZA.Core.Util
{
    /// <summary>
    /// Two values kept together; a default pair (e.g. of a failed dictionary lookup) holds default values.
    /// </summary>
    [Serializable]
    public struct Pair<T1, T2>
    {
        public Pair(T1 first, T2 second) : this()
        {
            First = first;
            Second = second;
        }

        public T1 First { get; set; }
        public T2 Second { get; set; }
    }
}
