/*
 * A WCF message filter that matches every message, buffered or not, so filtering never turns a
 * request away.
 */
using System;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Endpoints.SOAP
{
    internal class ContractFilter : MessageFilter
    {
        public override Boolean Match(MessageBuffer buffer)
        {
            return true;
        }

        public override Boolean Match(Message message)
        {
            return true;
        }
    }
}
