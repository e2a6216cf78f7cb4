using System;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.Xml;

namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Endpoints.SOAP
{
    internal class DispatchByBodySelector : IDispatchOperationSelector
    {
        private readonly String _defaultOperationName;

        public DispatchByBodySelector(String defaultOperationName)
        {
            if (defaultOperationName == null) throw new ArgumentNullException("defaultOperationName");
            _defaultOperationName = defaultOperationName;
        }

        public String SelectOperation(ref Message message)
        {
            var body = message.GetReaderAtBodyContents();

            var operationName = body.LocalName;

            message = CreateMessageCopy(message, body);

            if (String.IsNullOrEmpty(operationName))
                operationName = _defaultOperationName;

            return operationName;
        }

        private Message CreateMessageCopy(Message message, XmlDictionaryReader body)
        {
            var copy = Message.CreateMessage(message.Version, message.Headers.Action, body);
            copy.Headers.CopyHeaderFrom(message, 0);
            copy.Properties.CopyProperties(message.Properties);
            return copy;
        }
    }
}
