/*
 * String names shared by the log group serialization code. There is a root element with id, name,
 * enabled and created attributes, and a logs element of log children with index, item-count and
 * timestamp attributes. Separate names cover group and entry property sections and a file-name
 * attribute.
 */
using System.Diagnostics.CodeAnalysis;

namespace RENLEZA.Util.Logs
{
    public static class LogSerializerConstants
    {
        #region Constants

        /// <summary>
        /// Internal, so only this assembly can use these names; only RemarksFileName is public.
        /// </summary>
        internal const string LogGroupRootElement = "log-group";
        internal const string IdAttribute = "id";
        internal const string GroupNameAttribute = "name";
        internal const string EnabledAttribute = "enabled";
        internal const string CreationDateAttribute = "created";

        internal const string LogsRootElement = "logs";
        internal const string LogElement = "log";
        internal const string LogIndexAttribute = "index";
        /// <summary>
        /// Written as "items", holding the entry count.
        /// </summary>
        internal const string LogSizeAttribute = "items";
        internal const string FirstTimestampAttribute = "first-timestamp";
        internal const string LastTimestampAttribute = "last-timestamp";

        internal const string GroupPropertiesElement = "group-properties";
        internal const string EntryPropertiesElement = "entry-properties";

        internal const string FileNameAttribute = "file-name";

        /// <summary>
        /// Not used anymore but remaining for regression capabilities regarding PEC Tools.
        /// </summary>
        [System.Obsolete("PecTool")]
        public const string RemarksFileName = "remarks.txt";

        #endregion
    }
}
