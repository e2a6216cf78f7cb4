namespace DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Model
{
    public enum WorkflowType
    {
        GetContext,
        UpdateLicense,
        OnLineCredentials,
        OnLineTickets
    }
}
