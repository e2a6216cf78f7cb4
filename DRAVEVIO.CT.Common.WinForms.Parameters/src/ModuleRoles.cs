/*
 * Role names for snapshot actions and for managing user groups; as const fields, their values are
 * compiled into calling assemblies, so changing one requires rebuilding those callers.
 */
namespace DRAVEVIO.CT.Common.WinForms.Parameters
{
    public static class ModuleRoles
    {
        public const string CreateSnapshot = "Parameters: Create Snapshot";
        public const string OpenSnapshot = "Parameters: Open Snapshot";
        public const string WriteSnapshot = "Parameters: Write Snapshot";
        public const string WriteSnapshotWithoutEditing = "Parameters: Write Snapshot Without Editing";
        public const string SaveSnapshot = "Parameters: Save Snapshot";
        public const string ManageUserGroups = "Parameters: Manage \"My Groups\"";
    }
}
