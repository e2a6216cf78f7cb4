/*
 * Chooses the WCF operation from the local name of the first element in the SOAP body, and falls
 * back to a default name when that name is empty. When it runs as an inspector,
 * AfterReceiveRequest buffers the request, reads the name from one copy, swaps in a fresh copy and
 * stores the name as a message property. SelectOperation then returns the stored name without
 * touching the body.
 */
using System;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.Xml;

namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Endpoints.SOAP
{
    internal class DispatchByBodySelector : IDispatchOperationSelector, IDispatchMessageInspector
    {
        // Mono selects the operation after the message inspectors and keeps the message the selector was given,
        // so the inspector reads the body element from a copy and leaves its name here for the selector.
        private const string OperationNameProperty = "DispatchByBodySelector.OperationName";

        private readonly String _defaultOperationName;

        public DispatchByBodySelector(String defaultOperationName)
        {
            // A null default is rejected, but an empty string is accepted.
            if (defaultOperationName == null) throw new ArgumentNullException("defaultOperationName");
            _defaultOperationName = defaultOperationName;
        }

        public String SelectOperation(ref Message message)
        {
            object selected;
            if (message.Properties.TryGetValue(OperationNameProperty, out selected))
                return (String)selected;

            // Reading the body uses up the message, which is why the message is rebuilt below
            // around the same reader.
            var body = message.GetReaderAtBodyContents();
            body.MoveToContent();

            var operationName = body.LocalName;

            // The caller's message is replaced by the rebuilt one, which keeps the original
            // headers and properties.
            message = CreateMessageCopy(message, body);

            if (String.IsNullOrEmpty(operationName))
                operationName = _defaultOperationName;

            return operationName;
        }

        public object AfterReceiveRequest(ref Message request, System.ServiceModel.IClientChannel channel, System.ServiceModel.InstanceContext instanceContext)
        {
            // Buffering with int.MaxValue allows a body of any size to be copied more than once.
            var buffer = request.CreateBufferedCopy(int.MaxValue);
            var copy = buffer.CreateMessage();
            var operationName = SelectOperation(ref copy);
            // A second message from the same buffer, because the first copy's body was read during
            // selection.
            request = buffer.CreateMessage();
            request.Properties[OperationNameProperty] = operationName;
            return null;
        }

        public void BeforeSendReply(ref Message reply, object correlationState)
        {
        }

        private Message CreateMessageCopy(Message message, XmlDictionaryReader body)
        {
            // The action is null and the body comes from the positioned reader, so the copy starts
            // at the element already read.
            var copy = Message.CreateMessage(message.Version, (String)null, body);
            copy.Headers.CopyHeadersFrom(message);
            copy.Properties.CopyProperties(message.Properties);
            return copy;
        }
    }
}
