/*
 * Imports bit-field definitions from a semicolon-separated text file into the data points held by
 * DataProvider. The whole file is read into one string and matched line by line with an
 * eight-field pattern. If either clearing flag is set, ClearBitFields first marks the matching
 * existing entries deleted. ImportFile then finds or creates the bit field for each usable line,
 * and the localization for that line's locale, and revives any of them that ClearBitFields had
 * marked deleted. RunImport returns how many lines were applied.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using RENLEZA.Core.DataAccess.Synchronization;
using RENLEZA.Core.DataAccess.Synchronization.Entities;
using RENLEZA.DataAccess.Entities.EntityClasses;

namespace RENLEZA.Core.DataAccess.Util
{
    /// <summary>
    /// from CSV file, sets data point bit fields
    /// </summary>
    public class BitFieldFromCsvImporter
    {
        public IDataEntityProvider DataProvider { get; private set; }
        /// <summary>
        /// When set, every bit field of each data point named in the file is marked deleted before
        /// import; only bit fields whose index appears again in the file are revived.
        /// </summary>
        public bool DeleteBitFieldBeforeImport { get; set; }
        /// <summary>
        /// When set, the localizations of each bit field named in the file are marked deleted
        /// before import; only those whose locale appears again are revived.
        /// </summary>
        public bool ClearBitFieldLocalizations { get; set; }
        public List<SyncDataPoint> ChangedDataPoints { get; set; }

        /// <summary>
        /// Two slots joined by a semicolon. FormatRegular keeps feeding its own output back into
        /// slot 0 to chain the fields.
        /// </summary>
        private const string RegexFormat = "{0};{1}";
        private readonly Regex _reCsvLine;


        public BitFieldFromCsvImporter(IDataEntityProvider provider)
        {
            DataProvider = provider;
            // Multiline lets ^ match at the start of every line, so each line gives at most one
            // match. Lines that do not fit the pattern are skipped silently.
            _reCsvLine = new Regex(FormatRegular(RegexFormat), RegexOptions.Multiline);
            ChangedDataPoints = new List<SyncDataPoint>();
        }

        private static string FormatRegular(string regexFormat)
        {
            // Trace: this step gives ^(?<dpId>-?\d+);(?<index>\d+), and each later step appends
            // ";" plus one group, giving eight groups. Name, lName and description need at least
            // one character, while locale, lDescription and fileLink may be empty. No field may
            // contain a semicolon. For example, "12;3;Alarm;Alarm;Overheat;en-US;Too hot;" gives
            // dpId 12, index 3 and an empty fileLink.
            var result = string.Format(regexFormat, @"^(?<dpId>-?\d+)", @"(?<index>\d+)");
            result = string.Format(regexFormat, result, @"(?<Name>[^;]+)");
            result = string.Format(regexFormat, result, @"(?<lName>[^;]+)");
            result = string.Format(regexFormat, result, @"(?<description>[^;]+)");
            result = string.Format(regexFormat, result, @"(?<locale>[^;]*)");
            result = string.Format(regexFormat, result, @"(?<lDescription>[^;]*)");
            result = string.Format(regexFormat, result, @"(?<fileLink>[^\r\n;]*)");
            return result;
        }

        /// <summary>
        /// Returns the number of lines applied. It throws for an empty file name or a file that
        /// does not exist.
        /// </summary>
        public int RunImport(string csvFile)
        {
            if (string.IsNullOrEmpty(csvFile))
            {
                throw new ArgumentException("Empty file name");
            }
            if (!File.Exists(csvFile))
            {
                throw new FileNotFoundException(csvFile);
            }

            var fileContent = ReadCsvFile(csvFile);
            return ImportFile(fileContent);
        }

        private int ImportFile(string fileContent)
        {
            var matches = _reCsvLine.Matches(fileContent);
            var resultCount = 0;

            // Clearing runs over all matches before any line is imported, so the revive branches
            // below can undo it for the entries the file still lists.
            if (DeleteBitFieldBeforeImport || ClearBitFieldLocalizations)
            {
                //delete entity bit fields
                ClearBitFields(matches);
            }

            foreach (Match match in matches)
            {
                int dataPointId;

                if (!int.TryParse(match.Groups["dpId"].Value, out dataPointId)) continue; //dpid is not a number

                var syncDataPoint = DataProvider.TryGetDataPoint(dataPointId);
                if (syncDataPoint == null || !DataPointCanBeBitField(syncDataPoint))
                {
                    continue;
                }

                if (!CultureAvailableInProject(match.Groups["locale"].Value))
                {
                    continue;
                }

                short bfIndex;
                // The pattern accepts any number of digits, so an index above 32767 fails to parse
                // here and the line is skipped.
                if (!short.TryParse(match.Groups["index"].Value, out bfIndex))
                {
                    continue;
                }

                //add parent
                var bitfield = syncDataPoint.DpBitFields.SingleOrDefault(bf => bf.Index == bfIndex);
                if (bitfield == null)
                {
                    bitfield = syncDataPoint.DpBitFields.AddNew();
                }
                else if (DeleteBitFieldBeforeImport)
                {
                    // Revives a bit field that ClearBitFields marked deleted.
                    bitfield.IsDeleted = false;
                }
                // Needed for entries just created by AddNew, which carry no index yet.
                bitfield.Index = bfIndex;

                //add localization by locale
                var locals = bitfield.DpBitFieldsLocalized;
                // The locale must match exactly, and SingleOrDefault throws if two localizations
                // share that locale.
                var localized = locals.SingleOrDefault(bfl => bfl.Locale == match.Groups["locale"].Value);
                if (localized == null)
                {
                    localized = bitfield.DpBitFieldsLocalized.AddNew();
                }
                else if (ClearBitFieldLocalizations)
                {
                    // Revives a localization that ClearBitFields marked deleted.
                    localized.IsDeleted = false;
                }

                localized.Locale = match.Groups["locale"].Value;
                localized.Name = match.Groups["Name"].Value;
                localized.LocalizedName = match.Groups["lName"].Value;
                localized.Description = match.Groups["description"].Value;
                localized.LocalizedDescription = match.Groups["lDescription"].Value;
                localized.FileLink = match.Groups["fileLink"].Value;

                syncDataPoint.IsBitField = true;
                bitfield.DpBitFieldsLocalized.Add(localized);
                // Only lines that pass every check above are counted.
                resultCount++;
            }
            return resultCount;
        }

        private bool CultureAvailableInProject(string cultureToCheck)
        {
            // Asked once per line, with an exact, case-sensitive comparison of culture names.
            return DataProvider.GetSupportedCultures().Any(culture => culture.Name == cultureToCheck);
        }

        /// <summary>
        /// Applies the same data point and index filters as ImportFile but does not check the
        /// locale, so a line with an unsupported locale can still clear entries that are never
        /// revived.
        /// </summary>
        private void ClearBitFields(MatchCollection matches)
        {
            foreach (Match match in matches)
            {
                int dataPointId;
                if (!int.TryParse(match.Groups["dpId"].Value, out dataPointId)) continue;
                //dpid is not a number

                var syncDataPoint = DataProvider.TryGetDataPoint(dataPointId);
                if (syncDataPoint == null || !DataPointCanBeBitField(syncDataPoint))
                {
                    continue;
                } // new datapoint or client datapoint is not a bitfield

                short bfIndex;
                if (!short.TryParse(match.Groups["index"].Value, out bfIndex))
                {
                    continue;
                }

                var bitfield = syncDataPoint.DpBitFields.SingleOrDefault(bf => bf.Index == bfIndex);

                //remove localization
                if (bitfield != null && ClearBitFieldLocalizations)
                {
                    foreach (var localized in bitfield.DpBitFieldsLocalized)
                    {
                        localized.IsDeleted = true;
                    }
                }

                //remove parent
                if (DeleteBitFieldBeforeImport)
                {
                    // Marks every bit field of the data point, not only the one at this line's
                    // index.
                    foreach (var bitfieldToDelete in syncDataPoint.DpBitFields)
                    {
                        bitfieldToDelete.IsDeleted = true;
                    }
                }
            }
        }

        private static bool DataPointCanBeBitField(SyncDataPoint dataPoint)
        {
            // Only the three bit-field widths and the three SOE widths qualify.
            if (dataPoint.DataType == Core.Platform.CTDataType.BitField_8 ||
                dataPoint.DataType == Core.Platform.CTDataType.BitField_16 ||
                dataPoint.DataType == Core.Platform.CTDataType.BitField_32 ||
                dataPoint.DataType == Core.Platform.CTDataType.SOE_8 ||
                dataPoint.DataType == Core.Platform.CTDataType.SOE_16 ||
                dataPoint.DataType == Core.Platform.CTDataType.SOE_32)
            {
                return true;
            }
            return false;
        }

        private string ReadCsvFile(string csvFile)
        {
            string fileContent;
            using (var reader = File.OpenText(csvFile))
            {
                fileContent = reader.ReadToEnd();
            }
            return fileContent;
        }
    }
}
