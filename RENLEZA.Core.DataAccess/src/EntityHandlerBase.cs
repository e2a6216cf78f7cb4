/*
 * Base for handlers over a database file. It opens the file only when the file exists and its
 * stored version matches the latest upgrade version. It then reads reference data once and keeps
 * the tags for later queries. Derived classes open connections through CreateAdapter, and each
 * public method here opens and disposes its own adapter. Locale queries read the database on every
 * call and build CultureInfo objects from the stored locale ids.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using RENLEZA.Core.DataAccess.Properties;
using RENLEZA.Core.DataAccess.Util;
using RENLEZA.Core.Util;
using RENLEZA.DataAccess.Entities.DatabaseSpecific;
using RENLEZA.DataAccess.Entities.EntityClasses;
using RENLEZA.DataAccess.Entities.HelperClasses;
using RENLEZA.DataAccess.Entities.FactoryClasses;

namespace RENLEZA.Core.DataAccess
{
    public abstract class EntityHandlerBase
    {
        private readonly string _databaseFile;
        private readonly string _connectionString;
        /// <summary>
        /// Filled once in the constructor, so GetTags does not see tags added to the database
        /// afterwards.
        /// </summary>
        private readonly EntityCollection<AppTagEntity> _tags;

        protected string DatabaseFile
        {
            get { return _databaseFile; }
        }

        /// <summary>
        /// Defaults to the invariant culture until a caller or a derived override sets it.
        /// </summary>
        private CultureInfo _targetLocale = CultureInfo.InvariantCulture;

        public virtual CultureInfo TargetLocale
        {
            get { return _targetLocale; }
            set { _targetLocale = value; }
        }

        protected EntityHandlerBase(string databaseFile)
        {
            if (databaseFile == null)
                throw new ArgumentNullException("databaseFile");

            // Checking first gives a FileNotFoundException with the resource message and file
            // name, instead of a later connection error.
            if (!File.Exists(databaseFile))
            {
                string message = Resources.Error_DatabaseFileNotFound;
                message = string.Format(message, databaseFile);
                throw new FileNotFoundException(message, databaseFile);
            }

            _databaseFile = databaseFile;

            _connectionString = DatabaseConnectionStringUtil.GetConnectionString(databaseFile);
            string version = DatabaseUpgrader.GetDatabaseVersion(_connectionString);

            // Ordinal comparison demands an exact string match, so any other version, older or
            // newer, is rejected before any entity is read.
            if (string.Compare(version, DatabaseUpgradeHelper.LatestVersion, StringComparison.Ordinal) != 0)
            {
                throw new InvalidOperationException(
                    string.Format(CultureInfo.InvariantCulture, "Data base file: '{0}' version is '{1}', expected version is '{2}'. Change data base file and try again.",
                    databaseFile, version, DatabaseUpgradeHelper.LatestVersion));
            }

            // Locales and sources are read but not kept by this class; only the tag collection is
            // stored.
            using (var adapter = CreateAdapter())
            {
                ReadOnlyEntityUtil.ReadLocales(adapter);
                ReadOnlyEntityUtil.ReadSources(adapter);
                _tags = ReadOnlyEntityUtil.ReadTags(adapter, null);
            }
        }

        /// <summary>
        /// Each call returns a new adapter that the caller must dispose, as the using blocks here
        /// do.
        /// </summary>
        protected DataAccessAdapter CreateAdapter()
        {
            return new DataAccessAdapter(_connectionString);
        }

        public IEnumerable<string> GetTags()
        {
            // Projection is deferred, so names are taken from the cached collection when the
            // result is enumerated.
            return _tags.Select(tag => tag.TagName);
        }

        public CultureInfo GetCompatibleCulture(CultureInfo targetCulture)
        {
            using (var adapter = CreateAdapter())
            {
                return ResolveCompatibleLocale(adapter, targetCulture);
            }
        }

        private static CultureInfo ResolveCompatibleLocale(DataAccessAdapter adapter, CultureInfo targetCulture)
        {
            List<CultureInfo> supportedLocales = GetSupportedLocales(adapter);
            // Supported locales are read fresh on each call, then CultureResolver chooses among
            // them for the target.
            return new CultureResolver(supportedLocales).ResolveCompatibleLocale(targetCulture);
        }

        public List<CultureInfo> GetSupportedLocales()
        {
            using (var adapter = CreateAdapter())
            {
                return GetSupportedLocales(adapter);
            }
        }

        private static List<CultureInfo> GetSupportedLocales(DataAccessAdapter adapter)
        {
            return ReadOnlyEntityUtil.ReadLocalesUnsorted(adapter)
                .Select(locale => new CultureInfo(locale.LocaleId)).ToList();
        }
    }
}
