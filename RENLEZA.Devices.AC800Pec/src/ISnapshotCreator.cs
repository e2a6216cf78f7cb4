/*
 * Contract given a PecManager, a snapshot file path and a database file path.
 */
namespace RENLEZA.Devices.AC800Pec
{
    internal interface ISnapshotCreator
    {
        void Create(PecManager manager, string dataBaseSnapshotFile, string databaseFile);
    }
}
