using System.Runtime.CompilerServices;

// The FTP directory-listing parser (FtpFileList) is tested directly.
[assembly: InternalsVisibleTo("ControllerAccess.Tests")]
