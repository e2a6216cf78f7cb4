/*
 * Holds the names of event and options user roles as string constants, kept as exact texts
 * including spaces, slashes and colons.
 */
namespace RENLEZA.Win.UI.Modules.DeviceEvents.Roles
{
    public static class AEUserRoles
    {
        public const string ClearEventLogger = "Events: Clear Event Logger";
        public const string ResetEvents = "Events: Reset / Acknowledge Events";
        public const string UIOperations = "Events: Save / Print / Freeze";
        public const string OptionsOperations = "Options: Alarms and Events";
    }
}
