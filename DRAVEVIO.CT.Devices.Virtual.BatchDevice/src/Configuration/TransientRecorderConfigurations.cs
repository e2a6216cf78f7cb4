/*
 * Root element of the transient recorder model file. It holds a format version and the list of
 * per-recorder configurations that the file provider reads and rewrites.
 */
namespace DRAVEVIO.CT.Devices.Virtual.BatchDevice.Configuration
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Utility entity with transient recorders configurations
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1052:StaticHolderTypesShouldBeSealed",
        Justification = "Used for xml serialization")]
    public class TransientRecorderConfigurations
    {
        public int Version { get; set; }

        public List<TransientRecorderConfiguration> Configurations { get; set; }

        public TransientRecorderConfigurations()
        {
            // Set in the constructor, so a newly built container carries Version 1 and a non-null
            // empty list. XmlSerializer then overwrites these from the file when it reads one.
            Version = 1;
            Configurations = new List<TransientRecorderConfiguration>();
        }
    }
}
