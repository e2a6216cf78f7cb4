/*
 * Reads and writes XML documents and text files on a target through the IPecTargetAccess given to
 * the constructor. Writes are built in a memory stream as UTF-8 without a byte order mark. They
 * are then sent with CopyFileToTarget, with its written-file check turned on.
 */
using System;
using System.Text;
using System.Xml;
using LansaLin.DA.PecSoap;
using LansaLin.DA.TargetAccessException;
using System.IO;

namespace LansaLin.DA.PeldaTra
{
    public class TargetAccessTextOperations : TargetBase
    {
        private readonly IPecTargetAccess _targetAccess;

        public TargetAccessTextOperations(IPecTargetAccess targetAccess)
        {
            if (targetAccess == null)
            {
                throw new ArgumentNullException("targetAccess");
            }
            _targetAccess = targetAccess;                       
        }

        public void LoadXmlDocument(string file, XmlDocument xmlDocument, out bool gzipped)
        {
            // A lambda cannot capture an out parameter, so the flag goes through this local; the
            // finally assigns it even when loading throws.
            bool gzipped_copy = false;

            try
            {
                Wrap(() =>
                         {
                             using (Stream readStream = _targetAccess.GetStreamForReading(file, out gzipped_copy))
                             {
                                 xmlDocument.Load(readStream);
                             }
                         });
            }
            finally
            {
                gzipped = gzipped_copy;
            }
        }

        public void SaveXmlDocument(string file, XmlDocument xmlDocument, bool gzipped)
        {
            using (var ms = new MemoryStream())
            {
                // Without a byte order mark the saved file starts directly with the XML text.
                var utf8EncodingWithoutBom = new UTF8Encoding(false);
                using (var sw = new StreamWriter(ms, utf8EncodingWithoutBom))
                {
                    xmlDocument.Save(sw);
                    // Flushing before rewinding moves bytes still buffered in the writer into the
                    // memory stream. The copy stays inside the using because disposing the writer
                    // also closes that stream.
                    sw.Flush();
                    ms.Seek(0, SeekOrigin.Begin);
                    _targetAccess.CopyFileToTarget(ms, file, gzipped, true);
                }                
            }
        }

        public void CreateTextFile(string path, string content, bool gzipped)
        {
            // Empty content still produces a file, just with zero bytes.
            using (var ms = new MemoryStream(new UTF8Encoding(false).GetBytes(content)))
            {
                _targetAccess.CopyFileToTarget(ms, path, gzipped, true);
            }
        }

        public string ReadText(string path)
        {
            using (StreamReader reader = new StreamReader(_targetAccess.GetStreamForReading(path)))
            {
                return Wrap(() => reader.ReadToEnd());
            }
        }
    }
}
