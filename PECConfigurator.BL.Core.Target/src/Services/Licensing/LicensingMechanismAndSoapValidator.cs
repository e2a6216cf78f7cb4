using PeldaTra = LansaLin.DA.PeldaTra;

namespace PECConfigurator.BL.Core.Target.Services.Licensing
{
    /// <summary>
    /// Check for the available licensing mechanisms and soap in the target.
    /// </summary>
    class LicensingMechanismAndSoapValidator : LicensingMechanismValidator
    {
        public LicensingMechanismAndSoapValidator(PeldaTra.FtpPecTarget ftpPecTarget) : base(ftpPecTarget)
        {
        }

        public override bool IsValid()
        {
            return base.IsValid() && FtpPecTarget.SoapClient != null;
        }
    }
}
