/*
 * Read-only wrapper over one licence record from the SOAP reply, built by
 * PecSoapClientV2.GetInstalledLicenses. Every property reads straight through to the wrapped
 * record on each access, so nothing is copied and no value is converted; time values stay doubles
 * in the units of the reply. Each Available flag is passed through beside its value, and this
 * class sets no link between the two, so callers must read the flag themselves.
 */
using System;
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;

namespace LansaLin.DA.PecSoap
{
    public class LicenseInfo
    {
        readonly InstalledLicense _installedLicense;

        /// <summary>
        /// Rejects a null record up front, so that the getters can read the field without checks
        /// and fail at construction rather than on first access.
        /// </summary>
        public LicenseInfo(InstalledLicense installedLicense)
        {
            if (installedLicense == null) throw new ArgumentNullException("installedLicense");

            _installedLicense = installedLicense;
        }

        public string LicenseDeviceIdentity
        {
            get { return _installedLicense.LicenseDeviceIdentity; }
        }

        public uint FirmCode 
        {
            get { return _installedLicense.FirmCode; }
        }

        public uint ProductCode 
        {
            get { return _installedLicense.ProductCode; }
        }

        public bool FeatureMapAvailable 
        {
            get { return _installedLicense.FeatureMapAvailable; }
        }

        public uint FeatureMap
        {
            get { return _installedLicense.FeatureMap; }
        }

        public bool UnitCounterAvailable
        {
            get { return _installedLicense.UnitCounterAvailable; }
        }

        public uint UnitCounter
        {
            get { return _installedLicense.UnitCounter; }
        }

        public bool ActivationTimeAvailable
        {
            get { return _installedLicense.ActivationTimeAvailable; }
        }

        public double ActivationTime 
        {
            get { return _installedLicense.ActivationTime; }
        }

        public bool ExpirationTimeAvailable
        {
            get { return _installedLicense.ExpirationTimeAvailable; }
        }

        public double ExpirationTime 
        {
            get { return _installedLicense.ExpirationTime; }
        }

        public bool LicenseQuantityAvailable 
        {
            get { return _installedLicense.LicenseQuantityAvailable; }
        }

        public uint LicenseQuantity 
        {
            get { return _installedLicense.LicenseQuantity; }
        }

        public bool UsagePeriodeAvailable 
        {
            get { return _installedLicense.UsagePeriodeAvailable; }
        }

        public uint UsagePeriodeLifeTime 
        {
            get { return _installedLicense.UsagePeriodeLifeTime; }
        }

        public double UsagePeriodeStartTime 
        {
            get { return _installedLicense.UsagePeriodeStartTime; }
        }

        public bool MaintenancePeriodAvailable 
        {
            get { return _installedLicense.MaintenancePeriodAvailable; }
        }

        public double MaintenancePeriodStart 
        {
            get { return _installedLicense.MaintenancePeriodStart; }
        }

        public double MaintenancePeriodEnd 
        {
            get { return _installedLicense.MaintenancePeriodEnd; }
        }

        /// <summary>
        /// Exposes the proxy member mausFirmItemText under a capitalised name; the value is
        /// returned unchanged.
        /// </summary>
        public string MausFirmItemText
        {
            get { return _installedLicense.mausFirmItemText; }
        }
    }
}
