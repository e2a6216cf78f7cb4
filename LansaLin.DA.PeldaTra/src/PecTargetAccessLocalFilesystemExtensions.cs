/*
 * Adds overloads that copy between a local file path and a target by opening local file streams
 * and passing them to the stream-based IPecTargetAccess methods.
 */
using System;
using System.IO;

namespace LansaLin.DA.PeldaTra
{
    public static class PecTargetAccessLocalFilesystemExtensions
    {
        public static void CopyFileFromTarget(this IPecTargetAccess source, string from, string to, bool gunzipped)
        {
            try
            {
                // Creates the local parent folder when the path names one that does not exist; a
                // bare file name skips this step.
                if (!string.IsNullOrEmpty(Path.GetDirectoryName(to)) && !Directory.Exists(Path.GetDirectoryName(to)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(to));
                }
            }
            catch (Exception ex)
            {
                throw new TargetAccessException.TargetInternalException("Internal error", ex);
            }

            // File.Create truncates an existing file, and the using block closes the stream even
            // if the copy throws.
            using (var outputStream = File.Create(to))
            {
                source.CopyFileFromTarget(@from, outputStream, gunzipped);
            }
        }

        public static void CopyFileToTarget(this IPecTargetAccess source, string from, string to, bool gzipped, bool checkWrittenFile)
        {
            try
            {
                using (var inputStream = File.OpenRead(from))
                {
                    source.CopyFileToTarget(inputStream, to, gzipped, checkWrittenFile);
                }
            }
            catch (FileNotFoundException ex)
            {
                throw new TargetAccessException.TargetFileNotAvailableException("Could not find " + from, ex);
            }
            catch (TargetAccessException.TargetException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new TargetAccessException.TargetInternalException("Internal error", ex);
            }
        }
    }
}
