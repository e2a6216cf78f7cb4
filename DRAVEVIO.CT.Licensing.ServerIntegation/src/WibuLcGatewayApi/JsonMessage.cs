/*
 * The data shape of the return-message part of a gateway JSON reply, held in public fields.
 */
namespace WibuLcGatewayApi
{
    public class JsonMessage
    {
        public JsonReturnMessage ReturnMessage;

        public class JsonReturnMessage
        {
            public string Application;
            public string ErrorText;
            public string Function;
            public int ReturnCode;
            public string Version;
        }
    }
}
