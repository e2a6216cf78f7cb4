/*
 * Pairs the device's complete data with its installed licenses. The private constructor forces
 * creation through the two factories. WithoutLicenses stores an empty array, so on that path
 * InstalledLicenses is never null. WithLicenses stores the given array reference unchanged, so its
 * nullness is up to the caller. PecSoapDeviceReporting chooses between the two depending on the
 * controller type.
 */
#region Using
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
#endregion
namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1
{
    internal class CompleteDataWithLicensing
    {
        public CompleteData CompleteData
        {
            get { return _completeData; }
        }

        public InstalledLicense[] InstalledLicenses
        {
            get { return _installedLicenses; }
        }

        private readonly CompleteData _completeData;
        private readonly InstalledLicense[] _installedLicenses;

        private CompleteDataWithLicensing(CompleteData completeData, InstalledLicense[] installedLicenses)
        {
            _completeData = completeData;
            _installedLicenses = installedLicenses;
        }

        public static CompleteDataWithLicensing WithLicenses(CompleteData completeData, InstalledLicense[] installedLicenses)
        {
            return new CompleteDataWithLicensing(completeData, installedLicenses);
        }

        public static CompleteDataWithLicensing WithoutLicenses(CompleteData completeData)
        {
            return new CompleteDataWithLicensing(completeData, new InstalledLicense[0]);
        }
    }
}
