/*
 * Validation for this header type never passes: it adds a warning naming the file to the caller's
 * messages container and returns false, whatever target or link is given.
 */
using RENLEZA.Framework.Plugins;
using LansaLin.DA.PeldaTra;
using LansaLin.DA.PecSoap;

namespace PECConfigurator.BL.TargetConfiguration
{
    internal class FpgaHeaderV1 : AbstractFpgaHeader
    {
        public FpgaHeaderV1(string fileNameWithExtension, string description, string version)
            : base(fileNameWithExtension, description, version)
        {
        }

        public override bool Validate(LansaLin.DA.PeldaTra.IPecTargetAccess pecTargetAccess, int linkNumber, IWritableMessagesContainer messagesContainer)
        {
            // The warning is added before returning, so the container always holds the reason when
            // false is reported.
            messagesContainer.AddWarningMessage("Old FPGA \"" + FileNameWithExtension + "\" does not support secure download.");
            return false;
        }
    }
}
