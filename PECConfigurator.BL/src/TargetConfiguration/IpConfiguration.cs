/*
 * Loads the target's IP configuration, watches it for changes through its change event, and writes
 * it back only after a change. Clearing unsubscribes and drops it so the next read can take a
 * fresh one.
 */
using System;
using RENLEZA.Core.Log;
using LansaLin.DA.IpConfiguration;
using LansaLin.DA.PeldaTra;

namespace PECConfigurator.BL.TargetConfiguration
{
    internal class IpConfiguration : PecConfigurationBase, IIpConfigConfiguration
    {
        public IpConfig IpConfig { get; private set; }

        private readonly string _identification;
        private readonly IPecTargetAccess _targetAccess;

        public IpConfiguration(string identification, IPecTargetAccess targetAccess)
        {
            if (targetAccess == null)
            {
                throw new ArgumentNullException("targetAccess");
            }

            _identification = identification;
		    _targetAccess = targetAccess;
		}

		protected override void ReadInternal()
		{
			CTLog.Instance.Log(_identification, "Read IP configuration");
            // Has no effect if a configuration is already held, so a new read needs a Clear first.
            AddIpConfig(_targetAccess.GetIpConfig());
		}

		protected override void WriteInternal()
		{
			// Skips the target write when no change event has fired since the configuration was
			// loaded.
			if (!HasChanged)
			{
				return;
			}

			CTLog.Instance.Log(_identification, "Write IP configuration");
			
            _targetAccess.WriteIpConfig(IpConfig);
		}

		protected override void ClearInternal()
		{
            if (IpConfig == null)
            {
                return;
            }

            IpConfig.Clear();
            // Unsubscribing keeps a dropped configuration from still setting HasChanged.
            IpConfig.IpConfigChanged -= IpConfigChangedEvent;
            IpConfig = null;
		}

        private void AddIpConfig(IpConfig ipConfigArg)
        {
            if (IpConfig != null)
            {
                return;
            }

            IpConfig = ipConfigArg;
            IpConfig.IpConfigChanged += IpConfigChangedEvent;
        }

        /// <summary>
        /// Any changed item marks the whole configuration as changed.
        /// </summary>
        private void IpConfigChangedEvent(object config, string item)
		{
			HasChanged = true;
		}
	}
}
