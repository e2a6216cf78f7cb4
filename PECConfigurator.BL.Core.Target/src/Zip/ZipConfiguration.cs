/*
 * Wraps an existing target configuration and adds an optional FLS subconfiguration, which is
 * fetched from a provider each time Read runs. Most members delegate straight to the wrapped
 * configuration. Read, Write and Clear act on the FLS part first, when one exists, and then on the
 * wrapped one, and HasChanged combines both. A Changed subscriber is attached to the wrapped
 * configuration and also to a local list raised on FLS changes, so one handler hears changes from
 * either source.
 */
using System;
using System.Collections.Generic;
using PECConfigurator.BL.TargetConfiguration;
using PECConfigurator.BL.TargetConfigurationElements;

namespace PECConfigurator.BL.Core.Target.Zip
{
    internal sealed class ZipConfiguration : IPecConfiguration
    {
        private readonly ISubconfigurationProvider<IFlsConfiguration> _flsConfigProvider;
        private readonly IWritableMessagesContainer _messagesContainer;
        private readonly IPecConfiguration _pecConfiguration;
        /// <summary>
        /// Holds only the handlers added through Changed, and is raised only for FLS changes.
        /// Changes in the wrapped configuration reach the same handlers directly.
        /// </summary>
        private EventHandler _changed;
        /// <summary>
        /// Null until Read obtains an FLS subconfiguration, and replaced on every Read.
        /// </summary>
        private IFlsConfiguration _flsConfiguration;

        public ZipConfiguration(IPecConfiguration pecConfiguration, ISubconfigurationProvider<IFlsConfiguration> flsConfigProvider)
        {
            if (pecConfiguration == null)
                throw new ArgumentNullException("pecConfiguration");
            if (flsConfigProvider == null)
                throw new ArgumentNullException("flsConfigProvider");
            _pecConfiguration = pecConfiguration;
            _flsConfigProvider = flsConfigProvider;
            // The wrapped configuration must also implement IWritableMessagesContainer, or this
            // cast throws InvalidCastException. The container is handed to the FLS provider in
            // Read.
            _messagesContainer = (IWritableMessagesContainer)_pecConfiguration;
        }

        /// <summary>
        /// Null before the first Read, or when the provider supplied none.
        /// </summary>
        public IFlsConfiguration FlsConfiguration
        {
            get { return _flsConfiguration; }
        }

        #region IPecConfiguration Members

        public bool HasChanged
        {
            // True if either part changed. With no FLS part, only the wrapped configuration
            // counts.
            get { return ((IConfiguration)_pecConfiguration).HasChanged || (_flsConfiguration != null && _flsConfiguration.HasChanged); }
        }

        public string ErrorMessage
        {
            get { return _pecConfiguration.ErrorMessage; }
        }

        public string WarningMessage
        {
            get { return _pecConfiguration.WarningMessage; }
        }

        public string InfoMessage
        {
            get { return _pecConfiguration.InfoMessage; }
        }

        /// <summary>
        /// Each handler is registered twice, so it fires for the wrapped configuration's own
        /// changes and, through OnChanged, for FLS changes. Remove undoes both registrations.
        /// </summary>
        public event EventHandler Changed
        {
            add
            {
                _changed += value;
                ((IConfiguration)_pecConfiguration).Changed += value;
            }
            remove
            {
                _changed -= value;
                ((IConfiguration)_pecConfiguration).Changed -= value;
            }
        }

        private void OnChanged()
        {
            // The delegate is copied to a local first, so an unsubscribe between the null check
            // and the call cannot leave it null.
            EventHandler handler = _changed;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        public IEnumerable<Component> Components
        {
            get { return ((IComponentsContainer)_pecConfiguration).Components; }
        }

        public IEnumerable<Command> Commands
        {
            get { return ((ICommandsContainer)_pecConfiguration).Commands; }
        }

        public IRawConfigurationContainer SoftwareConfiguration
        {
            get { return _pecConfiguration.SoftwareConfiguration; }
        }

        public IFpgaConfiguration FpgaConfiguration
        {
            get { return _pecConfiguration.FpgaConfiguration; }
        }

        public IIpConfigConfiguration IpConfiguration
        {
            get { return _pecConfiguration.IpConfiguration; }
        }

        public TargetConfiguration.FeatureLists.IFeatureListsConfiguration FeatureListsConfiguration
        {
            get { return _pecConfiguration.FeatureListsConfiguration; }
        }

        public void ToggleAllChildCommands(Component component)
        {
            _pecConfiguration.ToggleAllChildCommands(component);
        }

        public void Read()
        {
            // The provider may return null, in which case only the wrapped configuration is read.
            _flsConfiguration = _flsConfigProvider.TryGetConfiguration(_messagesContainer);
            if (_flsConfiguration != null)
            {
                // The handler is attached before the FLS read, so changes raised while reading
                // already reach Changed subscribers.
                _flsConfiguration.Changed += FlsConfigurationChanged;
                _flsConfiguration.Read();
            }
            ((IConfiguration)_pecConfiguration).Read();
        }

        private void FlsConfigurationChanged(object sender, EventArgs e)
        {
            OnChanged();
        }

        public void Write()
        {
            // The FLS part is written before the wrapped configuration. With no FLS part, only the
            // wrapped one is written.
            if (_flsConfiguration != null)
                _flsConfiguration.Write();
            ((IConfiguration)_pecConfiguration).Write();
        }

        public void Clear()
        {
            // The FLS part is cleared and its handler detached, but the reference is kept, so
            // HasChanged and Write still see it until the next Read replaces it.
            if (_flsConfiguration != null)
            {
                _flsConfiguration.Clear();
                _flsConfiguration.Changed -= FlsConfigurationChanged;
            }
            ((IConfiguration)_pecConfiguration).Clear();
        }

        public void Validate()
        {
            // Validation and message clearing cover only the wrapped configuration, not the FLS
            // part.
            _pecConfiguration.Validate();
        }

        public void ClearMessages()
        {
            _pecConfiguration.ClearMessages();
        }

        #endregion
    }
}
