/*
 * Installs selected licenses through a gateway, with one request per ticket. For each ticket it
 * reads the current license context from the context handler, asks the gateway for the ticket's
 * licenses by space-separated ids, and feeds the returned update back into the handler. A gateway
 * error code is logged and marks that ticket's licenses as failed instead of throwing. Exceptions
 * from the handler or from the call propagate and stop the remaining tickets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using RENLEZA.Core.Log;
using WibuLcGatewayApi;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Model
{
    public class LicenseInstallService : ILicenseInstallService
    {
        private readonly ILicenseContextHanlder _licenseContextHanlder;
        private readonly String _gatewayAddress;
        private readonly ICTLog _log;

        public LicenseInstallService(ILicenseContextHanlder licenseContextHanlder, string gatewayAddress, ICTLog log)
        {
            if (licenseContextHanlder == null) throw new ArgumentNullException("licenseContextHanlder");
            if (gatewayAddress == null) throw new ArgumentNullException("gatewayAddress");
            if (log == null) throw new ArgumentNullException("log");

            _licenseContextHanlder = licenseContextHanlder;
            _gatewayAddress = gatewayAddress;
            _log = log;
        }

        public void Install(IEnumerable<License> licenses)
        {
            if (licenses == null) throw new ArgumentNullException("licenses");

            foreach (var ticketGrouping in licenses.GroupBy(g => g.Ticket))
            {
                String tickeyText = ticketGrouping.Key.TicketText;
                // All licenses under one ticket must share a FirmCode; two different codes make
                // SingleOrDefault throw InvalidOperationException.
                var singleOrDefault = ticketGrouping.GroupBy(g => g.FirmCode).SingleOrDefault();
                if (singleOrDefault == null)
                {
                    continue;
                }
                uint firmCode = singleOrDefault.Key;
                String context;
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    long position = memoryStream.Position;
                    _licenseContextHanlder.GetContext(memoryStream);
                    memoryStream.Position = position;
                    // The handler's output is turned into text with Encoding.Default and sent as
                    // the context argument.
                    context = Encoding.Default.GetString(memoryStream.ToArray());
                }

                // For licenses with ids 3 and 7 this gives "3 7".
                String licenseIds = String.Join(" ", singleOrDefault.Select(l => l.Id));

                JsonGetLicenses getLicenses;
                JsonReturnType licenseResult = JsonCall.GetLicenses(tickeyText, firmCode, context, licenseIds, _gatewayAddress, out getLicenses);

                // The enum's zero value is treated as success.
                if (licenseResult == default(JsonReturnType))
                {
                    using (Stream update = GenerateStreamFromString(getLicenses.Result.updateContext))
                        _licenseContextHanlder.UpdateLicense(update);
                    continue;
                }

                var message = String.Format("Failed to retrieve license with ids '{0}' from the gateway '{1}' in the context of the ticket '{2}' and FirmCode '{3}'. Error code is '{4}'.", licenseIds, _gatewayAddress, tickeyText, firmCode, licenseResult);
                _log.Log(message);

                singleOrDefault.ToList().ForEach(license => license.InstallationFailed = true);
            }
        }

        /// <summary>
        /// Writes the text with StreamWriter's default UTF-8 encoding and rewinds to position 0 so
        /// readers start at the beginning. The writer is not disposed, so the stream stays open,
        /// and the caller owns the returned stream.
        /// </summary>
        public Stream GenerateStreamFromString(String s)
        {
            MemoryStream stream = new MemoryStream();
            StreamWriter writer = new StreamWriter(stream);
            writer.Write(s);
            writer.Flush();
            stream.Position = 0;
            return stream;
        }
    }
}
