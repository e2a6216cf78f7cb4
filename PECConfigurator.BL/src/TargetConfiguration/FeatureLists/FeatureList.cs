/*
 * Read-only model of a licensing feature list: a name and version, contact details, and an array
 * of features, each linked back to the list holding it. Every constructor is internal, so code
 * outside the assembly can read these objects but not build them.
 */
namespace PECConfigurator.BL.TargetConfiguration.FeatureLists
{
    public class FeatureListContact
    {
        private readonly string _email;
        private readonly string _licensingServer;
        private readonly string _address;
        private readonly string _phonenumber;

        public string Email
        {
            get { return _email; }
        }

        public string LicensingServer
        {
            get { return _licensingServer; }
        }

        public string Address
        {
            get { return _address; }
        }

        public string Phonenumber
        {
            get { return _phonenumber; }
        }

        internal FeatureListContact(string email, string licensingServer, string address, string phoneNumber)
        {
            _email = email;
            _licensingServer = licensingServer;
            _address = address;
            _phonenumber = phoneNumber;
        }
    }

    public class FeatureList
    {
        /// <summary>
        /// Features returns this same array, so a caller that replaces an element changes what this
        /// list holds.
        /// </summary>
        private readonly Feature[] _features;
        private readonly FeatureListContact _contact;
        private readonly string _version;
        private readonly string _name;

        public string Name
        {
            get { return _name; }
        }

        public string Version
        {
            get { return _version; }
        }

        public FeatureListContact Contact
        {
            get { return _contact; }
        }

        public Feature[] Features
        {
            get { return _features; }
        }

        /// <summary>
        /// Sets Parent on each feature, so a Feature passed to a second list points at the last one
        /// built. A null features array throws in the loop after the fields are already set.
        /// </summary>
        internal FeatureList(string name, string version, FeatureListContact contact, Feature[] features)
        {
            _name = name;
            _version = version;
            _contact = contact;
            _features = features;
            foreach (var feature in features)
            {
                feature.Parent = this;
            }
        }
    }
    public class Feature
    {
        private readonly string _text;
        private readonly uint _productCode;
        private readonly uint _featureMap;

        /// <summary>
        /// Set only by the FeatureList constructor; it stays null for a feature not yet placed in a
        /// list.
        /// </summary>
        public FeatureList Parent { get; internal set; }

        // Always true.
        public bool Installed
        {
            get {return true;}
        }

        public string Text
        {
            get { return _text; }
        }

        public uint ProductCode
        {
            get { return _productCode; }
        }

        public uint FeatureMap
        {
            get { return _featureMap; }
        }

        internal Feature(uint featureMap, uint productCode, string text)
        {
            _featureMap = featureMap;
            _productCode = productCode;
            _text = text;
        }
    }
}
