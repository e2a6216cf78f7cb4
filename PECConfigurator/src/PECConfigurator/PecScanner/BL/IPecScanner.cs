/*
 * Discovers devices on the network, waiting up to the given timeout for answers.
 */
using System;
using System.Collections.Generic;

namespace PECConfigurator.PecScanner.BL
{
    public interface IPecScanner
    {
        IEnumerable<PecScanResult> ScanForPecs(TimeSpan timeout);
    }
}
