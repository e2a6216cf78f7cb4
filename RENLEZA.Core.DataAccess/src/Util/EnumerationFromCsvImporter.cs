/*
 * Reads a tab-separated file of enum values and writes them to the data provider as enum entities,
 * each holding one value entity per line. RunImport first reads every line, dropping blank lines
 * and lines whose locale is not among the provider's locales. It rejects the file if any
 * combination of enum name, value and locale repeats, then groups the lines by enum name. Names
 * the provider does not know become new enums registered through RegisterEnum. For known names, a
 * line that matches an existing value by locale and index renames that value only when
 * OverrideEnumerationValues is set, and the remaining lines are added as new values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RENLEZA.DataAccess.Entities.EntityClasses;
using RENLEZA.DataAccess.Entities.HelperClasses;
using RENLEZA.Core.DataAccess.Synchronization;

namespace RENLEZA.Core.DataAccess.Util
{
    /// <summary>
    /// Imports Enumerations providing in .csv file format into SyncDB
    /// Expected file format (columns order should not change):
    /// | EnumName       | Value | Locale | EnumValueName  |
    /// | InputImageType | 0     |        | Unspecified    |
    /// | InputImageType | 1     |        | Rounded Small  |
    /// | InputImageType | 2     |        | Rounded Large  |
    /// | InputImageType | 3     |        | Circular Large |
    /// | InputImageType | 4     |        | Gradient       |
    ///
    /// Pass path to the .csv file to the RunImport method
    /// Locales have to be seeded before running this method. Non existing locale records will be ignored
    /// If you'd like to replace Enumeration already existing in SyncDB - set "OverrideEnumerationValues" to true
    /// </summary>
    public class EnumerationFromCsvImporter
    {
        /// <summary>
        /// When true, an existing value that matches a line by locale and index takes that line's
        /// value name; when false it is left unchanged. Either way, a matched line is never added
        /// as a new value.
        /// </summary>
        public bool OverrideEnumerationValues { get; set; }
        /// <summary>
        /// Counts enum names processed, not individual values, and adds up across RunImport calls
        /// on the same instance because it is never reset.
        /// </summary>
        public int ImportedElementCount { get; private set; }

        readonly IWriteableDataEntityProvider dataProvider;
        
        public EnumerationFromCsvImporter(IWriteableDataEntityProvider dataProvider)
        {
            if (dataProvider == null)
                throw new ArgumentNullException("dataProvider");

            this.dataProvider = dataProvider;
        }
        
        public void RunImport(string csvFile)
        {
            if (string.IsNullOrEmpty(csvFile))
                throw new ArgumentNullException("csvFile");

            if (! File.Exists(csvFile))
                throw new FileNotFoundException(string.Format("File not found: {0}", csvFile), csvFile);
            
            // Keyed by enum name; ToDictionary throws if the provider returns two enums with the
            // same name.
            var enums = dataProvider.GetEnums()
                                    .ToDictionary(x => x.Name);
                                    
            // ToArray makes the lazy reader finish, so the file is read and closed once and the
            // lines can be enumerated several times below.
            var enumValueLines = ReadEnumLines(csvFile).ToArray();

            // Don't import duplicated values
            if (enumValueLines.Count() != enumValueLines.Select(p => new { p.EnumName, p.Value, p.Locale }).Distinct().Count())
            {
                // The anonymous type compares by value, so two lines count as duplicates when
                // name, value and locale all match, even if their value names differ. Lines
                // dropped for an unknown locale never reach this check.
                throw new InvalidDataException("Can't import Enumerations, because the values are not unique.");
            }

            // import Enums
            foreach (var x in enumValueLines.GroupBy(x => x.EnumName))
            {
                EnumEntity syncEnum;
                var csvEnums = x;
                // Each group holds all lines of one enum name and is either merged into the
                // existing enum or inserted as a new one.
                if (enums.TryGetValue(x.Key, out syncEnum))
                    MargeEnums(syncEnum, csvEnums);
                else
                    InsertEnums(csvEnums);

                // Incremented once per enum name, whether it was inserted or merged.
                ImportedElementCount++;
            }
        }
        
        /// <summary>
        /// A line with no locale always passes; otherwise its locale must equal the culture name of
        /// one of the provider's locales, and that list is fetched again for every line checked.
        /// </summary>
        private bool IsValid(EnumValueLine enumValueLine)
        {
            if (string.IsNullOrEmpty(enumValueLine.Locale))
                return true;

            var locales = dataProvider.GetLocales()
                                      .Select(x => x.Culture.Name)
                                      .ToList();

            return locales.Contains(enumValueLine.Locale);
        }

        private void InsertEnums(IGrouping<string, EnumValueLine> grouping)
        {
            // Only reached for names the provider does not know, so a group whose first column is
            // empty stops the import here, after earlier groups were already registered or merged.
            if(string.IsNullOrEmpty(grouping.Key))
                throw new ArgumentException("Enum name can't be null or empty");
            
            var enumEntity = CreateEnum(grouping.Key);
            foreach (var enumValue in grouping)
            {
                enumEntity.DPEnumeration.Add(CreateEnumValue(enumValue));
            }

            dataProvider.RegisterEnum(enumEntity);
        }

        private void MargeEnums(EnumEntity syncEnum, IGrouping<string, EnumValueLine> csvEnums)
        {
            // ToList is needed because the resolver walks syncEnum.DPEnumeration lazily while
            // InsertNewEnumValues adds to that same collection; materialising first fixes the
            // matches before anything is added.
            var overflowed = ResolveEnumValuesToOverflow(syncEnum, csvEnums).ToList();

            if (OverrideEnumerationValues)
            {
                OverflowEnumValues(overflowed);
            }

            var notOverflowed = csvEnums.Where(x => overflowed.All(y => y.Value != x));
            InsertNewEnumValues(syncEnum, notOverflowed);
        }

        private void InsertNewEnumValues(EnumEntity syncEnum, IEnumerable<EnumValueLine> notOverflowed)
        {
            foreach (var x in notOverflowed)
            {
                syncEnum.DPEnumeration.Add(CreateEnumValue(x));
            }
        }

        private void OverflowEnumValues(IEnumerable<KeyValuePair<DPEnumerationEntity, EnumValueLine>> overflowed)
        {
            foreach (var keyValue in overflowed)
            {
                // Only the display name changes; index and locale already equal the line's, since
                // that is how the pair was matched. Setting IsDirty flags the entity as changed.
                keyValue.Key.EnumName = keyValue.Value.EnumValueName;
                keyValue.Key.IsDirty = true;
            }
        }

        private IEnumerable<KeyValuePair<DPEnumerationEntity, EnumValueLine>> ResolveEnumValuesToOverflow(EnumEntity syncEnum, IGrouping<string, EnumValueLine> csvEnums)
        {
            foreach (var entity in syncEnum.DPEnumeration)
            {
                // A match needs an equal locale string and an equal index, because the enum name
                // is already fixed by the group. Since duplicates were rejected, at most one line
                // can match.
                var csvEnum = csvEnums.FirstOrDefault(x => x.Locale == entity.Locale && x.Value == entity.EnumIndex);
                if (csvEnum == null)
                    continue;

                yield return new KeyValuePair<DPEnumerationEntity, EnumValueLine>(entity, csvEnum);
            }
        }
        
        private EnumEntity CreateEnum(string name)
        {
            return new EnumEntity
            {
                Name = name
            };
        }

        private DPEnumerationEntity CreateEnumValue(EnumValueLine enumValueLine)
        {
            return new DPEnumerationEntity
            {
                EnumName = enumValueLine.EnumValueName,
                EnumIndex = enumValueLine.Value,
                Locale = enumValueLine.Locale
            };
        }

        /// <summary>
        /// Lazy iterator: the file stays open until enumeration ends, and each line is parsed and
        /// checked only as the caller pulls it.
        /// </summary>
        private IEnumerable<EnumValueLine> ReadEnumLines(string csvFile)
        {
            using (StreamReader reader = File.OpenText(csvFile))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (! string.IsNullOrEmpty(line))
                    {
                        // A line with the wrong number of fields or a bad value throws here,
                        // during the read in RunImport and before anything is written.
                        var enumValueLine = new EnumValueLine(line);

                        if (IsValid(enumValueLine))
                            yield return enumValueLine;
                    }
                }

                reader.Close();
            }
        }
        /// <summary>
        /// Parsed form of one line, with columns taken by position.
        /// </summary>
        private class EnumValueLine
        {
            public string EnumName { get; private set; }
            public string EnumValueName { get; private set; }
            public string Locale { get; private set; }
            public short Value { get; private set; }

            public EnumValueLine(string csvData)
            {
                // Fields are split on tab characters and trimmed, so "InputImageType\t2\t\tRounded
                // Large" gives name InputImageType, value 2, an empty locale and value name
                // Rounded Large.
                var array = csvData.Split('\t')
                                   .Select(x => x.Trim())
                                   .ToArray();
                
                if(array.Length != 4)
                    throw new ArgumentException("Invalid csv file.");
                
                EnumName = array[0];
                // short.Parse throws for text that is not an integer or that lies outside -32768
                // to 32767.
                Value = short.Parse(array[1]);
                Locale = array[2];
                EnumValueName = array[3];
            }
        }
    }
}
