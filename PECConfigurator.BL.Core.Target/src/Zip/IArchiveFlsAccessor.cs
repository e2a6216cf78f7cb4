/*
 * Reads all stored IP address strings, or writes a complete replacement set.
 */
using System.Collections.Generic;

namespace PECConfigurator.BL.Core.Target.Zip
{
    internal interface IArchiveFlsAccessor
    {
        IEnumerable<string> ReadAll();
        void WriteAll(IEnumerable<string> ipAddresses);
    }
}
