/*
 * Base for the service's states. Each state reads settings from a shared model container, reports
 * through IsValid whether it fits the current settings, and raises IsValidChanged so its owner can
 * choose again. Activate subscribes to settings changes and Deactivate unsubscribes, so
 * SettingsChanged runs only while the state is active.
 */
using System;
using RENLEZA.Framework.Plugins;

namespace RENLEZA.Win.PlugIns.SystemMemory.SystemMemoryLogicStates
{
    abstract class SystemMemoryState
    {
        private readonly IModelContainer<SystemMemorySettings> _currentSettingsProvider;

        public abstract bool IsValid();

        protected SystemMemorySettings Settings => _currentSettingsProvider.Model;

        protected bool IsEnabled => Settings.SystemMemoryEnabled;


        private EventHandler _stateIsValid;

        public event EventHandler IsValidChanged
        {
            add { _stateIsValid += value; }
            remove { _stateIsValid -= value; }
        }

        /// <summary>
        /// Copies the delegate to a local first, so an unsubscribe between the null check and the
        /// call cannot leave a null invocation.
        /// </summary>
        protected void OnIsValidChanged()
        {
            EventHandler handler = _stateIsValid;
            if (handler != null) { handler(this, EventArgs.Empty); }
        }

        protected SystemMemoryState(IModelContainer<SystemMemorySettings> settingsProvider)
        {
            if (settingsProvider == null) { throw new ArgumentNullException("settingsProvider"); }
            _currentSettingsProvider = settingsProvider;


        }

        public virtual void Activate()
        {
            _currentSettingsProvider.ModelChanged += CurrentSettingsProviderModelChanged;
        }

        public virtual void Deactivate()
        {
            _currentSettingsProvider.ModelChanged -= CurrentSettingsProviderModelChanged;
        }

        private void CurrentSettingsProviderModelChanged(object sender, EventArgs e)
        {
            SettingsChanged();
        }

        /// <summary>
        /// Default does nothing; derived states override it to decide whether to raise
        /// IsValidChanged.
        /// </summary>
        protected virtual void SettingsChanged()
        {

        }

        public virtual void Dispose()
        {
            Deactivate();
        }
    }
}
