/*
 * Reads, writes and deletes feature list files in one fixed directory on the target. ReadAll lists
 * that directory, keeps names ending in the feature list suffix, and pairs each name with an
 * in-memory copy of the file. Files are copied only as the result is enumerated. Write and Delete
 * map a descriptor's name into the same directory, so a written list is found again by ReadAll
 * only if its name passes the same filter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LansaLin.DA.PeldaTra;
using LansaLin.DA.TargetAccessException;

namespace PECConfigurator.BL.TargetConfiguration.FeatureLists
{
    internal class FeatureListAccessor : IFeatureListAccessor
    {
        private const string FeatureListsPath = "/flash/sys/config/licensing/featurelists/";
        private readonly IPecTargetAccess _pecTargetAccess;
        protected IPecTargetAccess PecTargetAccess
        {
            get
            {
                return _pecTargetAccess;
            }
        }

        public FeatureListAccessor(IPecTargetAccess pecTargetAccess)
        {
            if (pecTargetAccess == null)
            {
                throw new ArgumentNullException("pecTargetAccess");
            }
            _pecTargetAccess = pecTargetAccess;
        }

        private IEnumerable<string> GetFeatureListFilenames()
        {
            try
            {
                var files = PecTargetAccess.ListFiles(FeatureListsPath);
                // The suffix test ignores case. Example: Pump_featurelist.XML is kept, while
                // Pump.xml is dropped.
                return files.Where(fileName => new FeatureListFileNameValidator().Validate(fileName).IsValid);
            }
            catch (TargetFileNotAvailableException)
            {
                // A missing directory counts as no lists rather than an error.
                return Enumerable.Empty<string>();
            }
        }

        private MemoryStream GetFeatureListStream(string featureListName)
        {
            if (featureListName == null)
            {
                throw new ArgumentNullException("featureListName");
            }
            var stream = new MemoryStream();
            PecTargetAccess.CopyFileFromTarget(GetFullPath(featureListName), stream, false);
            // The copy leaves the position at the end; rewinding lets a reader of the returned
            // stream start at the first byte.
            stream.Seek(0, SeekOrigin.Begin);
            return stream;
        }

        #region Implementation of IFeatureListAccessor

        public IEnumerable<FeatureListDescriptor> ReadAll()
        {
            return GetFeatureListFilenames()
                .Select(filename => new FeatureListDescriptor(filename, GetFeatureListStream(filename)));
        }

        public void Write(FeatureListDescriptor descriptor)
        {
            // Each write gets a fresh stream over the descriptor's stored bytes.
            _pecTargetAccess.CopyFileToTarget(descriptor.CreateStream(), GetFullPath(descriptor.Name), false, true);
        }

        public void Delete(FeatureListDescriptor descriptor)
        {
            var fullPath = GetFullPath(descriptor.Name);
            _pecTargetAccess.RemoveFile(fullPath);
        }

        #endregion

        private static string GetFullPath(string filename)
        {
            // The directory constant ends with a slash, so the name is appended directly. Example:
            // A_FeatureList.xml becomes
            // /flash/sys/config/licensing/featurelists/A_FeatureList.xml.
            return System.IO.Path.Combine(FeatureListsPath, filename);
        }
    }
}
