/*
 * Holds configurations keyed by ConfigurationId, so Contains, Remove and the indexer take an id,
 * and adding a second item with an id already present throws ArgumentException.
 */
namespace Taldaza.Plugins.Common.Settings.Xml {

    #region using statements

    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    #endregion

    public class TaldazaConfigurationCollection : KeyedCollection<string, ITaldazaConfiguration>
    {
        public TaldazaConfigurationCollection()
            : base()
        { }

        /// <summary>
        /// Copies items in order; a duplicate id among them throws partway through, leaving the
        /// earlier ones added.
        /// </summary>
        public TaldazaConfigurationCollection(IEnumerable<ITaldazaConfiguration> items)
            : base ()
        {
            foreach (var each in items)
            {
                this.Add(each);
            }
        }

        /// <summary>
        /// The key is read when an item is added, and the collection keeps using that key
        /// afterwards.
        /// </summary>
        protected override string GetKeyForItem(ITaldazaConfiguration item)
        {
            return item.ConfigurationId;
        }
    }

}
