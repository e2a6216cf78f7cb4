using System.Configuration;
using RENLEZA.Framework.Plugins.Configuration;

namespace RENLEZA.Devices.Services.SlowTrending
{
	/// <summary>
	///     Root configuration section type for slow trend settings.
	/// </summary>
	public class SlowTrendSettings : XmlSerializableConfigurationElement
	{
		#region Private constants

		private const string ChartUpdateIntervalText = "update-interval";
		private const string RestartAutomaticallyText = "restart-automatically";
		private const string UseLowSamplingText = "use-low-sampling";
		private const string MaxSamplesText = "max-samples";
		private const string DefaultRangeText = "default-range";
		private const string MinRangeText = "min-range";
		private const string MaxRangeText = "max-range";

		#endregion

		#region Public properties

		/// <summary>
		/// Gets or sets chart update interval in miliseconds.
		/// </summary>
		[ConfigurationProperty(ChartUpdateIntervalText, DefaultValue = 1500)]
		[IntegerValidator(MinValue = 500, MaxValue = 10000)]
		public int ChartUpdateInterval
		{
			get { return (int)this[ChartUpdateIntervalText]; }
			set { this[ChartUpdateIntervalText] = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the service shall resume or restart recording automatically after starting.
		/// </summary>
		[ConfigurationProperty(RestartAutomaticallyText, DefaultValue = false)]
		public bool RestartAutomatically
		{
			get { return (bool)this[RestartAutomaticallyText]; }
			set { this[RestartAutomaticallyText] = value; }
		}


		/// <summary>
		/// Gets or sets a value indicating whether the service shall use low sampling over usual sampling.
		/// </summary>
		[ConfigurationProperty(UseLowSamplingText, DefaultValue = false)]
		public bool UseLowSampling
		{
			get { return (bool)this[UseLowSamplingText]; }
			set { this[UseLowSamplingText] = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating the maximum number of samples that will be logged.
		/// </summary>
		[ConfigurationProperty(MaxSamplesText, DefaultValue = 100000)]
		[IntegerValidator(MinValue = 1000, MaxValue = int.MaxValue)]
		public int MaxLoggedSamples
		{
			get { return (int)this[MaxSamplesText]; }
			set { this[MaxSamplesText] = value; }
		}

		/// <summary>
		///     Gets or sets the default displayed time range in seconds.
		/// </summary>
		[ConfigurationProperty(DefaultRangeText, DefaultValue = 12)]
		[IntegerValidator(MinValue = 1, MaxValue = 60)]
		public int DefaultTimeRangeInSeconds
		{
			get { return (int)this[DefaultRangeText]; }
			set { this[DefaultRangeText] = value; }
		}

		[ConfigurationProperty(MinRangeText, DefaultValue = 1)]
		[IntegerValidator(MinValue = 1, MaxValue = 60)]
		public int MinDisplayedTimeRangeInSeconds
		{
			get { return (int)this[MinRangeText]; }
			set { this[MinRangeText] = value; }
		}

		[ConfigurationProperty(MaxRangeText, DefaultValue = 600)]
		[IntegerValidator(MinValue = 60, MaxValue = 36000)]
		public int MaxDisplayedTimeRangeInSeconds
		{
			get { return (int)this[MaxRangeText]; }
			set { this[MaxRangeText] = value; }
		}

		#endregion
	}
}
