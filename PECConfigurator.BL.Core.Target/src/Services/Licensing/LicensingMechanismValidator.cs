/*
 * Decides whether a target uses Wibu licensing. Only a controller reporting the type "PP
 * E100/E101" is asked over telnet which licensing mechanism it supports, and the target is valid
 * only when the answer equals the Wibu value.
 */
using System;
using LansaLin.DA.TargetAccessException;
using LansaLin.DA.PecTelnet;
using PeldaTra = LansaLin.DA.PeldaTra;

namespace PECConfigurator.BL.Core.Target.Services.Licensing
{
    /// <summary>
    /// Check for the available licensing mechanisms in the target.
    /// </summary>
    internal class LicensingMechanismValidator
    {
        private enum LicensingMethods
        {
            None = 0,
            Wibu = 1
        }

        protected readonly PeldaTra.FtpPecTarget FtpPecTarget;

        public LicensingMechanismValidator(PeldaTra.FtpPecTarget ftpPecTarget)
        {
            FtpPecTarget = ftpPecTarget;

            if (ftpPecTarget == null)
                throw new ArgumentNullException("ftpPecTarget");
        }

        public virtual bool IsValid()
        {
            try
            {
                // A controller type already held by the target is used when present; otherwise it
                // is queried from the target.
                var controllerType = FtpPecTarget.ControllerType ?? FtpPecTarget.GetControllerType();
                if (controllerType != "PP E100/E101")
                {
                    return false;
                }

                // The telnet function returns an integer that is compared with LicensingMethods,
                // where 0 means none and 1 means Wibu.
                int ret = FtpPecTarget.UseTelnet(delegate(TelnetWrapper telnet)
                {
                    return telnet.ExecuteFunction("VIP_GetSupportedLicensingMechanism");
                });

                return ret == (int)LicensingMethods.Wibu;
            }
            catch (TargetNotAvailableException)
            {
            }

            // This line is reached only after TargetNotAvailableException, so an unreachable
            // target counts as not valid; any other exception still reaches the caller.
            return false;
        }
    }
}
