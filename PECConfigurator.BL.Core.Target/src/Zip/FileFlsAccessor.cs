/*
 * Reads and writes the archive's FLS address file through the supplied target access, storing one
 * address per line with Unix line endings, and reports whether that file exists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LansaLin.DA.PeldaTra;

namespace PECConfigurator.BL.Core.Target.Zip
{
    /// <summary>
    /// Reads and writes the floating license server addresses file of an archive.
    /// </summary>
    internal class FileFlsAccessor : IArchiveFlsAccessor
    {
        /// <summary>
        /// This absolute path inside the archive is used for reading, for writing and for the
        /// existence check.
        /// </summary>
        private const string FlsFilePath = "/flash/sys/config/licensing/ipFls.cfg";
        private const string UnixLineEnding = "\n";

        private readonly IPecTargetAccess _targetAccess;

        public FileFlsAccessor(IPecTargetAccess targetAccess)
        {
            if (targetAccess == null)
                throw new ArgumentNullException("targetAccess");

            _targetAccess = targetAccess;
        }

        public IEnumerable<string> ReadAll()
        {
            using (var stream = _targetAccess.GetStreamForReading(FlsFilePath))
            using (var reader = new StreamReader(stream))
            {
                // Splitting is on "\n" only and empty entries are dropped, so a trailing newline
                // or blank lines add no addresses. A file with Windows line endings would leave a
                // trailing "\r" on each address.
                return reader.ReadToEnd().Split(new[] { UnixLineEnding }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        public void WriteAll(IEnumerable<string> ipAddresses)
        {
            using (var stream = _targetAccess.GetStreamForWriting(FlsFilePath))
            using (var writer = new StreamWriter(stream))
            {
                // Setting NewLine makes WriteLine end each address with "\n". Writing a and b
                // produces "a\nb\n", which ReadAll reads back as two entries.
                writer.NewLine = UnixLineEnding;
                foreach (var ipAddress in ipAddresses)
                {
                    writer.WriteLine(ipAddress);
                }
                writer.Flush();
            }
        }

        public bool ConfigFileExists()
        {
            return _targetAccess.IsFile(FlsFilePath);
        }
    }
}
