/*
 * Reports the time a plugin was last updated.
 */
using System;

namespace RENLEZA.Win.UI.Common
{
    public interface IPluginTimeStamp
    {
        DateTime GetLastUpdateTime();
    }
}
