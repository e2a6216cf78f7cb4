/*
 * Stores a device's discovery data and picks which of its interfaces counts as active. The
 * constructor keeps the given array by reference and asks a shared helper to choose the active
 * interface. Because the helper pings addresses, building a result can block. The helper is a
 * lazily created single instance with its own network access object.
 */
using System.Linq;

namespace PECConfigurator.PecScanner.BL
{
    public class PecScanResult
    {
        public string Hardware
        {
            get { return _hardware; }
        }

        public string ProtocolVersion
        {
            get { return _protocolVersion; }
        }

        public PecNetInterface[] NetInterfaces
        {
            get { return _netInterfaces; }
        }

        public PecNetInterface ActiveNetInterface
        {
            get { return _activeNetInterface; }
        }

        public string Id
        {
            get { return _id; }
        }

        public PecScanResult(string protocolVersion, string hardware, PecNetInterface[] netInterfaces, string id)
        {
            _protocolVersion = protocolVersion;
            _hardware = hardware;
            _netInterfaces = netInterfaces;
            _id = id;
            // The active interface is chosen once here, so later edits to interface addresses do
            // not change it.
            _activeNetInterface = PecNetInterfaceHelper.Instance.GetActiveNetInterface(NetInterfaces);
        }

        private readonly string _id;
        private readonly PecNetInterface[] _netInterfaces;
        private readonly string _protocolVersion;
        private readonly string _hardware;
        private readonly PecNetInterface _activeNetInterface;
    }
    public class PecNetInterfaceHelper
    {
        public static PecNetInterfaceHelper Instance
        {
            get
            {
                // The lock ensures that only one instance is created when several threads make
                // their first request at the same time.
                lock (Locker)
                {
                    if (_instance == null)
                    {
                        _instance = new PecNetInterfaceHelper();
                    }
                }
                return _instance;
            }
        }

        public PecNetInterface GetActiveNetInterface(PecNetInterface[] netInterfaces)
        {
            // Takes the first non-null interface, in array order, whose IP answers a ping within
            // 500 ms; each candidate that fails costs up to that wait.
            var netInterface = netInterfaces.Where(p => p != null).FirstOrDefault(candidate => _netAccess.IpExists(candidate.IpAddress));
            if (netInterface == null)
            {
                // Falls back to the first non-null entry: for [null, A, B] with no ping replies
                // this yields A, while an empty or all-null array gives null.
                netInterface = netInterfaces.FirstOrDefault(p => p != null);
            }

            return netInterface;
        }

        private PecNetInterfaceHelper()
        {
            _netAccess = new PecScannerNetAccess();
        }

        private static readonly object Locker = new object();
        private static PecNetInterfaceHelper _instance;
        private PecScannerNetAccess _netAccess;
    }
}
