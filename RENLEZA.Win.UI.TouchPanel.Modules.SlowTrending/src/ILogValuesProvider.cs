/*
 * Declares a keyed source of untyped values paired with DateTimes; the key type must be equatable.
 */
using System;
using System.Collections.Generic;

namespace RENLEZA.Win.UI.TouchPanel.Modules.SlowTrending
{
    internal interface ILogValuesProvider<T> where T : IEquatable<T>
    {
        T Key { get; }
        ICollection<KeyValuePair<DateTime, object>> GetValues();
    }
}
