using System;
using System.Globalization;

namespace DRAVEVIO.CT.Win.UI.LanguageSettings
{
    public class CultureInfoViewModel
    {
        private readonly CultureInfo _cultureInfo;

        /// <summary>
        ///     Gets the name of the language. Is neutral culture than English otherwise parent english name
        ///     Caution: When introducing a new Culture with name with two format (en-UK or en-GB) English name is the parent english name. (English (United Kingdom))
        /// </summary>
        /// <value>
        ///     The name of the language.
        /// </value>
        public string LanguageName
        {
            get{
                return CultureInfo.IsNeutralCulture ? CultureInfo.EnglishName : CultureInfo.Parent.EnglishName;
            }
        }

        /// <summary>
        ///     Gets the name of the culture.
        /// </summary>
        /// <value>
        ///     The name of the culture.
        /// </value>
        public string Name { get { return CultureInfo.Name; } }

        /// <summary>
        ///     Gets the English name of the culture.
        /// </summary>
        /// <value>
        ///     The English name of the culture.
        /// </value>
        public string EnglishName { get { return CultureInfo.EnglishName; } }

        /// <summary>
        ///     Gets the native name of the culture.
        /// </summary>
        /// <value>
        ///     The native name of the culture.
        /// </value>
        public string NativeName { get { return CultureInfo.NativeName; } }

        /// <summary>
        ///     Gets the culture.
        /// </summary>
        /// <value>
        ///     The culture.
        /// </value>
        public CultureInfo CultureInfo { get { return _cultureInfo; } }


        public CultureInfoViewModel(CultureInfo cultureInfo)
        {
            if (cultureInfo == null)
            {
                throw new ArgumentNullException("cultureInfo");
            }
            _cultureInfo = cultureInfo;
        }
    }
}
