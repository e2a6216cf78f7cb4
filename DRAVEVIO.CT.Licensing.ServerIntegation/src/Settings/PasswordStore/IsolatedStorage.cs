/*
 * Keeps a list of user names and their protected password bytes in an XML file in per-user,
 * per-assembly isolated storage. The list is loaded once in the constructor and held in memory.
 * Reads come only from memory, while every indexer write updates the list and rewrites the whole
 * file.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Xml.Serialization;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.Settings.PasswordStore
{
    internal class IsolatedStorage
    {
        private const string FileName = "SecurePasswordStore.xml";

        private List<UserCredentials> _credentials = new List<UserCredentials>();

        public IsolatedStorage()
        {
            Load();
        }

        public byte[] this[string userName]
        {
            get
            {
                // SingleOrDefault throws InvalidOperationException if the loaded list contains the
                // same name twice. The setter never creates duplicates, because it adds an entry
                // only when none exists. An unknown name reads as null.
                var userCredentials = _credentials.SingleOrDefault(u => u.UserName == userName);
                return userCredentials == null ? null : userCredentials.UserPasswordProtected;
            }
            set
            {
                var userCredentials = _credentials.SingleOrDefault(u => u.UserName == userName);
                if (userCredentials == null)
                {
                    userCredentials = new UserCredentials {UserName = userName};
                    _credentials.Add(userCredentials);
                }
                userCredentials.UserPasswordProtected = value;
                // Every assignment, including one that reassigns an existing value, rewrites the
                // whole file.
                Save();
            }
        }

        private void Load()
        {
            // A missing file leaves the list empty. An InvalidOperationException, which
            // XmlSerializer throws for unreadable content, is swallowed and also leaves the list
            // empty, so the next Save replaces that file with only the new entries.
            try
            {
                using (var store = IsolatedStorageFile.GetStore(IsolatedStorageScope.Assembly | IsolatedStorageScope.User, null, null))
                {
                if (!store.FileExists(FileName))
                {
                    return;
                }
                using (var stream = new IsolatedStorageFileStream(FileName, FileMode.Open, store))
                {
                    var serializer = new XmlSerializer(typeof (List<UserCredentials>));
                    _credentials = (List<UserCredentials>) serializer.Deserialize(stream);
                }
                }
            }
            catch (System.InvalidOperationException)
            {
            }
        }

        private void Save()
        {
            // FileMode.Create truncates any existing file, so afterwards the file holds exactly
            // the in-memory list.
            using (var store = IsolatedStorageFile.GetStore(IsolatedStorageScope.Assembly | IsolatedStorageScope.User, null, null))
            using (var stream = new IsolatedStorageFileStream(FileName, FileMode.Create, store))
            {
                var serializer = new XmlSerializer(typeof (List<UserCredentials>));
                // The writer is disposed first, flushing its buffered text before the stream
                // closes.
                using (var writer = new StreamWriter(stream))
                {
                    serializer.Serialize(writer, _credentials);
                }
            }
        }
    }
}
