using System.Security.Cryptography;
using DRAVEVIO.CT.Devices.AC800Pec.HiddenData.Common;

namespace DRAVEVIO.CT.Devices.AC800Pec.Net.HiddenData
{
    /// <summary>
    /// Reader of the hidden data store of the application settings. The store and its key are protected content that
    /// is not part of this program: the reader finds no key, decodes nothing and yields empty hidden data (no hidden
    /// recorders, no password).
    /// </summary>
    public class IntegralAsymetricHiddenDataStoreReader : AsymetricHiddenDataStoreReader
    {
        public IntegralAsymetricHiddenDataStoreReader(DSACryptoServiceProvider provider, IConfigReader configReader)
            : base(provider, configReader)
        {
        }

        protected override byte[] GetSerializedHiddenData()
        {
            return null;
        }
    }

    /// <summary>
    /// Gives the hidden data section kept in an application setting; it is never read (see
    /// <see cref="IntegralAsymetricHiddenDataStoreReader"/>).
    /// </summary>
    public class AppConfigSettingReader : IConfigReader
    {
        private readonly string _setting;

        public AppConfigSettingReader(string setting)
        {
            _setting = setting;
        }

        public HiddenSectionNodes GetSerializedHiddenData()
        {
            return null;
        }
    }
}
