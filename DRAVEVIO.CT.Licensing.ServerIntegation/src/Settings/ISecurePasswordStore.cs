namespace DRAVEVIO.CT.Licensing.ServerIntegation.Settings
{
    public interface ISecurePasswordStore
    {
        bool TryGet(string userName, out string userPassword);

        void Store(string userName, string userPassword);
    }
}
