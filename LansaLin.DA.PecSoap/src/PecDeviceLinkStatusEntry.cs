/*
 * Holds one I/O link's status and the result of its last update, as both a number and text, as
 * PecSoapClientV2.CheckUpdateStatus builds it from the SOAP reply.
 */
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;

namespace LansaLin.DA.PecSoap
{
    public class PecDeviceLinkStatusEntry
    {
        public PecDeviceLinkStatus DeviceLinkStatusField { get; set; }
        public int LastUpdateResultField { get; set; }
        public string LastUpdateResultFieldString { get; set; }

        /// <summary>
        /// Stores the three values as given; the properties stay settable afterwards.
        /// </summary>
        public PecDeviceLinkStatusEntry(DeviceLinkStatus pecDeviceLinkStatus, int lastUpdateResultField, string lastUpdateResultFieldString)
        {
            DeviceLinkStatusField = (PecDeviceLinkStatus) pecDeviceLinkStatus;
            LastUpdateResultField = lastUpdateResultField;
            LastUpdateResultFieldString = lastUpdateResultFieldString;
        }
    }
}
