/*
 * Pairs the ipAddress string, fixed at construction, with the complete reporting data collected
 * for it, if any. HasData is true only once Data holds a non-null value, so an entry can exist
 * before its data arrives or without any data.
 */
using RENLEZA.Devices.AC800Pec.Net.Services.DeviceReporting;

namespace DRAVEVIO.CT.Plugins.DeviceDataCollection.Serializers
{
    public class DeviceReportingEntry
    {
        #region Fields

        private readonly string _ipAddress;

        #endregion

        #region Constructors and Destructor

        public DeviceReportingEntry(string ipAddress)
        {
            _ipAddress = ipAddress;
        }

        #endregion

        #region Properties

        public string IpAddress
        {
            get { return _ipAddress; }
        }

        public CompleteData Data { get; set; }

        public bool HasData
        {
            get
            {
                return this.Data != null;
            }
        }

        #endregion
    }
}
