/*
 * An XML-serializable pair: the user name is written as an attribute, and the protected password
 * bytes as base64 element content.
 */
using System.Xml.Serialization;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.Settings.PasswordStore
{
    public class UserCredentials
    {
        [XmlAttribute]
        public string UserName { get; set; }

        public byte[] UserPasswordProtected { get; set; }
    }
}
