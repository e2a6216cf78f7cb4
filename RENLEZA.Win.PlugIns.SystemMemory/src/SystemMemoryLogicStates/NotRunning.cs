/*
 * Idle state that is valid only while system memory is disabled. When settings switch to enabled
 * it raises IsValidChanged so the owner can move to another state.
 */
using RENLEZA.Framework.Plugins;

namespace RENLEZA.Win.PlugIns.SystemMemory.SystemMemoryLogicStates
{
    class NotRunning : SystemMemoryState
    {
        public NotRunning(IModelContainer<SystemMemorySettings> settingsProvider) : base(settingsProvider)
        {
        }

        public override bool IsValid()
        {
            return !IsEnabled;
        }

        protected override void SettingsChanged()
        {
            if (IsEnabled == false)
                return;

            OnIsValidChanged();
        }
    }
}
