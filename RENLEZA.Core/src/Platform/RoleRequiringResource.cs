using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml.Serialization;

namespace RENLEZA.Core.Platform
{
    /// <summary>
    /// Base class for serializable data types which require access to roles.
    /// </summary>
    public abstract class RoleRequiringResource : IRolesRequiringResource
    {
        private List<string> _roles = new List<string>();

        /// <summary>
        /// All of the roles required by this object to modify the component this object represents.
        /// </summary>
        [XmlIgnore]
        public ICollection<string> Roles
        {
            get { return _roles; }
            set { _roles = value.ToList(); }
        }

        /// <summary>
        /// Defines the roles required access to this behavior. This property is used for internal
        /// serialization and is not intended to be read nor modified by users.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [XmlArray("roles")]
        [XmlArrayItem("Role")]
        public List<string> SeralizableRoles {
            get { return _roles; }
            set { _roles = value; }
        }

        /// <summary>
        /// Checks whether the role collection contains the given role name. If the name
        /// role is not defined using case insensitive search, this method return false.
        /// </summary>
        /// <param name="roleName">The role name to search from the collection.</param>
        /// <returns> True if the given role exist in the collection.</returns>
        public bool HasRole(string roleName)
        {
            return (_roles != null) && _roles.Contains(roleName, StringComparer.InvariantCultureIgnoreCase);
        }
    }
}
