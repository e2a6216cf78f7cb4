namespace RENLEZA.Win.PlugIns.SystemMemory
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Contains the parameters for System Memory
    /// </summary>
    [XmlRoot("System-Memory-Settings")]
    public class SystemMemorySettings : ICloneable
    {
        public const string WaitHandleName = "SystemMemorySettingsChanged";

        /// <summary>
        /// Lower limit (inclusive) of System Memory interval in minutes.
        /// </summary>
        private const int SystemMemoryIntervalMinInMinutes = 1;

        /// <summary>
        /// Upper limit (inclusive) of System Memory interval in minutes.
        /// </summary>
        private const int SystemMemoryIntervalMaxInMinutes = 1440;


        /// <summary>
        /// Lower limit (inclusive) of Trending interval in minutes.
        /// </summary>
        private const int TrendingIntervalMinInMinutes = 1;

        /// <summary>
        /// Upper limit (inclusive) of Trending interval in minutes.
        /// </summary>
        private const int TrendingIntervalMaxInMinutes = 1440;


        /// <summary>
        /// The System Memory cycle time in minutes.
        /// </summary>
        private uint _systemMemoryCycleTime;
        
        /// <summary>
        /// The Trending cycle time in minutes.
        /// </summary>
        private uint _systemMemoryTrendingCycleTime;
        

        /// <summary>
        /// Gets or sets SystemMemory enabled flag.
        /// </summary>
        [XmlElement("enabled")]
        public bool SystemMemoryEnabled { get; set; }

        
        /// <summary>
        /// Gets or sets the System Memory collection cycle time in minutes.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">Value set is outside valid bounds.</exception>
        [XmlElement("cycleTime")]
        public uint SystemMemoryCycleTime
        {
            get
            {
                return _systemMemoryCycleTime;
            }

            set
            {
                if (value < SystemMemoryIntervalMinInMinutes || value > SystemMemoryIntervalMaxInMinutes)
                {
                    throw new ArgumentOutOfRangeException("value");
                }

                this._systemMemoryCycleTime = value;
            }
        }

        /// <summary>
        /// Gets or sets the Trending data cycle time in minutes.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">Value set is outside valid bounds.</exception>
        [XmlElement("TrendingcycleTime")]
        public uint SystemMemoryTrendingCycleTime
        {
            get
            {
                return _systemMemoryTrendingCycleTime;
            }

            set
            {
                if (value < TrendingIntervalMinInMinutes || value > TrendingIntervalMaxInMinutes)
                {
                    throw new ArgumentOutOfRangeException("value");
                }

                this._systemMemoryTrendingCycleTime = value;
            }
        }


        /// <summary>
        /// Gets or sets the path to System memory data. 
        /// </summary>
        [XmlElement("path")]
        public string SystemMemoryDataPath { get; set; }
        
        /// <summary>
        /// Creates a memberwise clone of this object.
        /// </summary>
        /// <returns>
        /// A memberwise clone of this object.
        /// </returns>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
