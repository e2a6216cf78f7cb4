namespace WibuLcGatewayApi
{
    public enum JsonReturnType
    {
        Ok,
        ServerNotFound,
        TemporarilyUnreachable,
        ServerFormatError,
        ServerError,
        ClientError,
        UnknownError
    }
}
