using System.IO;
using RENLEZA.Core.DataAccess.Properties;

namespace RENLEZA.Core.DataAccess.Util
{
    public static class DatabaseCreator
    {
        public static void CreateEmpty(string fileName)
        {
            File.WriteAllBytes(fileName, Resources.EmptyDatabase);
        }
    }
}
