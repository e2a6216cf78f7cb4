using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace RENLEZA.Win.UI.Modules.Trending.Configuration.Xml
{
    /// <summary>
    /// Represents settings for <see cref="XGroupSettings"/> in the trending module configuration file.
    /// </summary>
    /// <remarks>
    /// This class is designed for internal use only. Please do not use it outside the Trending Module.
    /// </remarks>
    public class XTrendGroups : Hardcodet.XItems.XItem
    {
        public XScalingSettings DefaultScaling 
        {
            get
            {
                return _defaultScaling;
            }
            set
            {
                _defaultScaling = value;
                OnPropertyChanged(DefaultScalingElement);
            }
        }

        public IEnumerable<XGroupSettings> Groups
        { 
            get
            {
                return _groups;
            }
        }

        public void AddGroup(XGroupSettings group)
        {
            if (group == null) 
            {
                throw new ArgumentNullException("group");
            }
            _groups.Add(group);
        }

        public bool RemoveGroup(int groupIndex)
        {
            var group = _groups.FirstOrDefault(g => g.Index == groupIndex);
            return group != null && _groups.Remove(group);
        }

        /// <summary>
        /// 'Trending/Groups' element name.
        /// </summary>
        public const string RootElementName = "Groups";

        /// <summary>
        /// 'Trending/Groups/DefaultScaling' element name.
        /// </summary>
        private const string DefaultScalingElement = "DefaultScaling";

        private XScalingSettings _defaultScaling;

        private readonly Hardcodet.XItems.XCollection<XGroupSettings> _groups;

        public XTrendGroups(XElement element) : base(element)
        {
            _defaultScaling = new XScalingSettings(GetOrCreateChildElement(DefaultScalingElement));
            _groups = new Hardcodet.XItems.XCollection<XGroupSettings>(element,
                new Hardcodet.XItems.XCollectionSettings<XGroupSettings> { InitializationFilter = e => e.Name == XGroupSettings.RootElementName },
                e => new XGroupSettings(e));
        }
    }
}
