using System;

namespace RENLEZA.Core.Platform.Devices
{
    /// <summary>
    /// Represents a legacy string representation of a device version in driver properties XML.
    /// It is a string representation of <see cref="System.Version.ToString()"/>; unlike System.Version
    /// though, this string can contain leading zeroes.  This implementation exists for backwards compatibility
    /// with driver version data formatted such as "01.02.03".
    /// </summary>
    [Serializable]
    public class LeadingZeroesLeavingVersion
    {
        private readonly string _versionText;
        private readonly Version _version;

        /// <summary>
        /// Converter from <see cref="System.Version"/> to LeadingZeroesLeavingVersion.
        /// </summary>
        /// <param name="version">System version to convert.</param>
        /// <returns>Converted LeadingZeroesLeavingVersion instance.</returns>
        public static implicit operator LeadingZeroesLeavingVersion(Version version)
        {
            return new LeadingZeroesLeavingVersion(version);
        }

        /// <summary>
        /// Constructs a LeadingZeroesLeavingVersion instance based on the specified <see cref="System.Version"/> instance.
        /// </summary>
        /// <param name="version">System version to use initialize with.</param>
        /// <exception cref="ArgumentNullException">Thrown if <paramref name="version"/> is null.</exception>
        public LeadingZeroesLeavingVersion(Version version)
        {
            if (version == null)
                throw new ArgumentNullException("version");

#pragma warning disable 1690
            _version = version;
            _versionText = _version.ToString();
#pragma warning restore 1690
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RENLEZA.Core.Platform.Devices.LeadingZeroesLeavingVersion"/> class.
        /// </summary>
        /// <param name="versionText">Textual representation of a version, potentially with leading zeroes.</param>
        public LeadingZeroesLeavingVersion(string versionText)
        {
            _versionText = versionText;
            _version = new Version(versionText);
        }


        /// <summary>
        /// Returns the textual representation of this version.
        /// </summary>
        /// <returns>Textual representation of this instance's version, potentially with leading zeroes.</returns>
        public override string ToString()
        {
            return _versionText;
        }

        /// <summary>
        /// Determines if this instance is equal to another object.
        /// </summary>
        /// <returns>A value indicating whether this instance is equal to the specified <see cref="T:System.Object"/>.</returns>
        /// <param name="obj">The other object</param>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            if (obj.GetType() != this.GetType())
            {
                return false;
            }
            return this.Equals((LeadingZeroesLeavingVersion)obj);
        }

        /// <summary>
        /// Determines if this instance is equal to another instance of this type
        /// </summary>
        /// <param name="other">Another instance of this type</param>
        /// <returns></returns>
        protected bool Equals(LeadingZeroesLeavingVersion other)
        {
            return _version.Equals(other._version);
        }

        /// <summary>
        /// Obtains a hashcode for this instance
        /// </summary>
        /// <returns>Hashcode of this instance</returns>
        public override int GetHashCode()
        {
            return _version.GetHashCode();
        }
    }
}
