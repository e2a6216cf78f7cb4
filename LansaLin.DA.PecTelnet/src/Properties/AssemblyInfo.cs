using System.Runtime.CompilerServices;

// FtpPecTarget (LansaLin.DA.PeldaTra) creates TelnetWrapper sessions through its internal constructor.
[assembly: InternalsVisibleTo("LansaLin.DA.PeldaTra")]
