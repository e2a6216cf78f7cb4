/*
 * MSBuild task that composes a build name of the form "core major.minor.build.revision". The
 * revision comes from SourceGetVersion. The core name and the next build number come from the last
 * good build name, else the last build name, else BuildName itself. A trailing "major.minor" in
 * the core sets the main version, and explicit MajorVersion or MinorVersion inputs override it.
 * The results leave through the Output properties.
 */
using System;
using System.Linq;
using Microsoft.Build.Utilities;
using Microsoft.Build.Framework;
using System.Globalization;
using System.Text.RegularExpressions;

namespace DRAVEVIO.PLCRC.Common.MsBuildTasks
{
    public class UpdateBuildName : Task
    {
        // properties

        /// <summary>
        /// Base of output name for the build (default format is by JIRA https://docs.atlassian.com/jira-bamboo-plugin/4.2/bamboo/configuration/custom-variables.html
        /// </summary>
        [Required]
        [Output]
        public string BuildName { get; set; }

        /// <summary>
        /// Raw inputs from the MajorVersion and MinorVersion setters; the getters return the
        /// computed numbers instead.
        /// </summary>
        private string versionMajorOverride;
        private string versionMinorOverride;

        /// <summary>
        /// Major defaults to 1 and minor to 0 when neither a name nor an override supplies them.
        /// </summary>
        private int versionMajor = 1;
        [Output]
        public string MajorVersion
        {
            get { return versionMajor.ToString(CultureInfo.InvariantCulture); }
            set { versionMajorOverride = value; }
        }

        private int versionMinor;
        [Output]
        public string MinorVersion
        {
            get { return versionMinor.ToString(CultureInfo.InvariantCulture); }
            set { versionMinorOverride = value; }
        }

        /// <summary>
        /// Name of the last build
        /// </summary>
        public string LastBuildName { get; set; }

        /// <summary>
        /// Name of the last successful build
        /// </summary>
        public string LastGoodBuildName { get; set; }

        /// <summary>
        /// Request number from SVN, Format C########.
        /// </summary>
        [Required]
        public string SourceGetVersion { get; set; }

        private int versionBuild;
        [Output]
        public string BuildNumber { get { return versionBuild.ToString(CultureInfo.InvariantCulture); } }

        private int versionRevision;
        /// <summary>
        /// Reported modulo 65535, while BuildName carries the full number: 70000 gives 4465 here.
        /// </summary>
        [Output]
        public string Revision { get { return (versionRevision % 65535).ToString(CultureInfo.InvariantCulture); } }

        public override bool Execute()
        {
            this.Log.LogMessage("inputs\nBuildName: {0}\nLastBuildName: {1}\nLastGoodBuildName: {2}",
                BuildName, LastBuildName, LastGoodBuildName);
            return ExecuteCore();
        }

        internal bool ExecuteCore()
        {
            // The core name is resolved before its major.minor suffix is parsed, and the overrides
            // are applied last so they win.
            ParseRevisionNumber();

            var coreName = GetCoreName();
            coreName = TryParseMainNumbers(coreName);
            OverrideMainNumbers();
            BuildName = string.Format(CultureInfo.InvariantCulture,
                "{0} {1}.{2}.{3}.{4}",
                coreName, versionMajor, versionMinor, versionBuild, versionRevision);
            return true;
        }

        private void ParseRevisionNumber()
        {
            // Takes the first C followed by digits: "C1234" gives 1234. No match throws, and too
            // many digits make int.Parse throw OverflowException.
            var regex = new Regex(@"C(\d+)");
            var match = regex.Match(SourceGetVersion);
            if (match.Success)
            {
                versionRevision = int.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
            }
            else
            {
                throw new ArgumentOutOfRangeException("SourceGetVersion", "The value is not in format C#######.");
            }
        }

        private string GetCoreName()
        {
            var name = TryGetCoreName(LastGoodBuildName) ?? TryGetCoreName(LastBuildName);
            if (name != null)
            {
                return name;
            }

            // Fallback when no previous name matches: the text before an underscore followed by
            // eight digits, a dot and more digits. "Tool_12345678.4" gives "Tool", and the build
            // number stays 0.
            var regex = new Regex(@"(.*?)_(\d{8})\.(\d+)");
            var match = regex.Match(BuildName);
            if (match.Success)
            {
                return match.Groups[1].Value;
            }
            
            throw new ArgumentOutOfRangeException("Cannot resolve name from BuildName or LastBuildName properties.");
        }

        private string TryGetCoreName(string name)
        {
            if (!string.IsNullOrEmpty(name))
            {
                // The greedy first group takes everything before the last two dot-separated
                // numbers: "Product 2.5.17.1234" gives core "Product 2.5" and build 17 + 1 = 18.
                var regex = new Regex(@"(.*)\.(\d+)\.(\d+)");
                var match = regex.Match(name);
                if (match.Success)
                {
                    versionBuild = int.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture) + 1;
                    return match.Groups[1].Value;
                }
            }
            return null;
        }

        private string TryParseMainNumbers(string nameCore)
        {
            // On "Product 2.5" this yields core "Product", major 2 and minor 5; without a match
            // the core is unchanged.
            var regex = new Regex(@"(.*) (\d+)\.(\d+)");
            var match = regex.Match(nameCore);
            if (match.Success)
            {
                nameCore = match.Groups[1].Value;
                versionMajor = int.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture);
                versionMinor = int.Parse(match.Groups[3].Value, CultureInfo.InvariantCulture);
            }
            return nameCore;
        }

        private void OverrideMainNumbers()
        {
            versionMajor = TryParseOrDefault(versionMajorOverride, versionMajor);
            versionMinor = TryParseOrDefault(versionMinorOverride, versionMinor);
        }

        /// <summary>
        /// Empty, null or non-numeric overrides keep the current value.
        /// </summary>
        private static int TryParseOrDefault(string value, int @default)
        {
            if (string.IsNullOrEmpty(value))
            {
                return @default;
            }
            int parsedValue;
            if (int.TryParse(value, out parsedValue))
            {
                return parsedValue;
            }
            return @default;
        }
    }
}
