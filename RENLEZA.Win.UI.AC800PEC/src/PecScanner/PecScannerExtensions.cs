using System;
using System.Linq;
using PECConfigurator.PecScanner.BL;

namespace RENLEZA.Win.UI.AC800PEC.PecScanner
{
    internal static class PecScannerExtensions
    {
        private static readonly TimeSpan ScanTimeout = TimeSpan.FromMilliseconds(1000);

        /// <summary>
        /// Scans the network for controllers and makes a controller object of each answer.
        /// </summary>
        public static IPec[] Scan(this IPecScanner scanner, IPecCreator pecCreator)
        {
            return scanner.ScanForPecs(ScanTimeout).Select(pecCreator.CreateFor).ToArray();
        }
    }
}
