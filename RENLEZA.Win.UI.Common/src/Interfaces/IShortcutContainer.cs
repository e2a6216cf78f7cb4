/*
 * Exposes the shortcuts a container offers as ShortcutWrapper entries.
 */
using System.Collections.Generic;
using RENLEZA.Win.UI.Common.Util;

namespace RENLEZA.Win.UI.Common.Interfaces
{
    public interface IShortcutContainer
    {
        IEnumerable<ShortcutWrapper> Shortcuts { get; }
    }
}
