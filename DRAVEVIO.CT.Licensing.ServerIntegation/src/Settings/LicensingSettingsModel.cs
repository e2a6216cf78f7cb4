using System;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.Settings
{
    /// <summary>The "Licensing server" settings: the licence gateway and the account on it.</summary>
    public class LicensingSettingsModel : ICloneable
    {
        public string CustomerName { get; set; }

        public string UserName { get; set; }

        public string GatewayAddress { get; set; }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
