// Stand-in for the Enterprise Library container: serves the one log writer of the stand-in logging block.
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace Microsoft.Practices.EnterpriseLibrary.Common.Configuration
{
    public class EnterpriseLibraryContainer
    {
        private static readonly EnterpriseLibraryContainer current = new EnterpriseLibraryContainer();

        public static EnterpriseLibraryContainer Current
        {
            get { return current; }
        }

        public IEnumerable<T> GetAllInstances<T>()
        {
            return new object[] { Logger.Writer }.OfType<T>();
        }
    }
}
