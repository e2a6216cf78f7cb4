/*
 * Holds one module's display metadata and ordering data, and raises PropertyChanged whenever a
 * setter stores a different value. Only the display name and description are mapped to XML
 * elements, and the remaining properties are ignored by XmlSerializer. Modules sort by Index
 * first, then by DisplayName ignoring case. Clone builds a new instance that shares the same
 * provider.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

namespace RENLEZA.Win.UI.Common
{
    /// <summary>
    /// holds metadata (visual and technical) information for a single application 
    /// module
    /// </summary>
    public class ModuleInfo : INotifyPropertyChanged, IComparable<ModuleInfo>, ICloneable
    {
        #region private variables

        private string _displayName;
        private string _description;
        private string _moduleId;
        private ModuleAvailability _availability;
        /// <summary>
        /// Readonly and assigned only by the two-argument constructor, so an instance built by the
        /// parameterless constructor keeps a null provider.
        /// </summary>
        private readonly IApplicationModuleProvider _provider;

        /// <summary>
        /// Unset modules default to int.MaxValue, so CompareTo places them after every module with
        /// an explicit index.
        /// </summary>
        private int _index = int.MaxValue;
        #endregion

        #region public properties

        [XmlElement("display-name")]
        public string DisplayName
        {
            get { return _displayName; }
            set
            {
                // String.Equals is ordinal and case-sensitive, so changing "Tools" to "tools"
                // still raises the event, while assigning null over null does not.
                if (!String.Equals(value, _displayName))
                {
                    _displayName = value;
                    RaisePropertyChangedEvent("DisplayName");
                }
            }
        }

        [XmlElement("description")]
        public string Description
        {
            get { return _description; }
            set
            {
                if (!String.Equals(value, _description))
                {
                    _description = value;
                    RaisePropertyChangedEvent("Description");
                }
            }
        }
        
        /// <summary>
        /// unique module's identifier within provider scope
        /// </summary>
        [XmlIgnore]
        public string ModuleId
        {
            get { return _moduleId; }
            set
            {
                if (!String.Equals(value, _moduleId))
                {
                    _moduleId = value;
                    RaisePropertyChangedEvent("ModuleId");
                }
            }
        }

        [XmlIgnore]
        public int Index
        {
            get { return _index; }
            set
            {
                if (_index != value)
                {
                    _index = value;
                    RaisePropertyChangedEvent("Index");
                }
            }
        }

        [XmlIgnore]
        public ModuleAvailability Availability
        {
            get { return _availability; }
            set
            {
                if (value != _availability)
                {
                    _availability = value;
                    RaisePropertyChangedEvent("Availability");
                }
            }
        }

        public IApplicationModuleProvider Provider
        {
            get { return _provider; }
        }

        /// <summary>
        /// Each setter calls this only after the stored value has actually changed, so listeners
        /// never see redundant notifications.
        /// </summary>
        private void RaisePropertyChangedEvent(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region Implementation of INotifyPropertyChanged

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Constructors
        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to create instances.
        /// </summary>
        public ModuleInfo()
        {
        }
        #endregion

        [XmlIgnore]
        public IModuleProvider ProviderIoC { get; set; }

        public ModuleInfo(IApplicationModuleProvider provider, string moduleId)
        {
            _provider = provider;
            // These fields are assigned directly, so no PropertyChanged event is raised during
            // construction.
            _moduleId = moduleId;
        }

        public int CompareTo(ModuleInfo other)
        {
            // other must not be null. For example, Index 2 against Index 5 gives a negative result
            // and the names are never compared.
            var indexCompare = _index.CompareTo(other.Index);

            if (indexCompare != 0)
                return indexCompare;

            // Equal indexes fall through to the names, so "alpha" and "Alpha" compare as 0.
            return String.Compare(_displayName, other.DisplayName, StringComparison.InvariantCultureIgnoreCase);
        }

        public object Clone()
        {
            // The copy shares the same provider reference. ProviderIoC and PropertyChanged
            // subscribers are not copied, so the setters' events fire with no listeners.
            var module = new ModuleInfo(_provider, _moduleId)
                             {
                                 DisplayName = _displayName,
                                 Description = _description,
                                 Index = _index,
                                 Availability = _availability
                             };
            return module;
        }
    }
}
