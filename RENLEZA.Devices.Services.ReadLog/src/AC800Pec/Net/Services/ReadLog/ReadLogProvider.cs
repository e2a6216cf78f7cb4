/*
 * Reads an AC800 PEC device's log buffer through the SOAP general services and copies the reply
 * into a LogBufferResponse. Assigning that copy to the base LogBufferResponse property inside the
 * callback stores it and raises LogBufferAvailable. InitService must run before
 * ReadLogBufferAsync.
 */
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.AC800Pec.Net.PecTime;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1;
using RENLEZA.Devices.Services.ReadLog;
using SoapV1 = RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;

namespace RENLEZA.Devices.AC800Pec.Net.Services.ReadLog
{
	internal class ReadLogProvider : ReadLogProviderBase
	{
        public override bool IsAutoRestarted
        {
        	get
        	{
        		return false;
        	}
        }

	    private PecSoapGeneralServices _pecGeneralServices;

        public override void InitService(IDeviceManager deviceManager)
        {
            base.InitService(deviceManager);
            // The cast throws InvalidCastException unless the device manager is a PecManager; this
            // field is what ReadLogBufferAsync relies on.
            _pecGeneralServices = new PecSoapGeneralServices((PecManager)deviceManager);
        }

        public override void ReadLogBufferAsync()
        {
            // The reply arrives through the callback, and the assignment goes through the base
            // setter, which is what raises LogBufferAvailable.
            _pecGeneralServices.ReadLogBuffer(logBuffer => LogBufferResponse = CopyLogBuffer(logBuffer));
        }

        private static LogBufferResponse CopyLogBuffer(SoapV1.LogBuffer logBuffer)
        {
            var logBufferResponse = new LogBufferResponse();
            // The device timestamp is converted to local time; the IP and MAC strings are copied
            // as received.
            logBufferResponse.Timestamp = PecDateTimeConverter.PecTimestampToLocalTime(logBuffer.mdTimestamp);
            logBufferResponse.IPAddress = logBuffer.msIPAddress;
            logBufferResponse.LogBuffer = ByteArrayToString(logBuffer.mLogBuffer);
            logBufferResponse.MACAddress = logBuffer.msMACAddress;

            return logBufferResponse;
        }

        private static string ByteArrayToString(byte[] arr)
        {
            if (arr != null)
                return new System.Text.ASCIIEncoding().GetString(arr);

            // A null buffer yields an empty string, so LogBuffer is never null after a copy.
            return string.Empty;
        }


	}
}
