using System;
using System.Globalization;
using System.Threading;

namespace RENLEZA.Core.Util
{
    /// <summary>
    /// Gives the number and date formats of a <see cref="TargetLocale"/>.
    /// </summary>
    public static class LocalizationUtil
    {
        private static CultureInfo GetCulture(TargetLocale locale)
        {
            return locale == TargetLocale.UI ? Thread.CurrentThread.CurrentUICulture : CultureInfo.InvariantCulture;
        }

        /// <summary>
        /// Gets the format provider of the user interface culture.
        /// </summary>
        public static IFormatProvider GetFormatProvider()
        {
            return GetFormatProvider(TargetLocale.UI);
        }

        public static IFormatProvider GetFormatProvider(TargetLocale locale)
        {
            return GetCulture(locale);
        }

        public static NumberFormatInfo GetNumberFormat(TargetLocale locale)
        {
            var culture = GetCulture(locale);
            return culture.IsNeutralCulture ? NumberFormatInfo.InvariantInfo : culture.NumberFormat;
        }

        public static DateTimeFormatInfo GetDateFormat(TargetLocale locale)
        {
            var culture = GetCulture(locale);
            return culture.IsNeutralCulture ? DateTimeFormatInfo.InvariantInfo : culture.DateTimeFormat;
        }
    }
}
