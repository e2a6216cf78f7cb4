/*
 * Base for licensing services on a live PEC, plus a context service built on it that moves license
 * files over FTP and runs license functions on the controller through Telnet. Support is decided
 * on target events by a validator built from the FTP access object. Only an online, synchronized
 * target is checked, and access failures mark the service unsupported. The context service writes
 * an update file or requests a context file in a fixed licensing folder, runs the command, and
 * then deletes the temporary file.
 */
using System;
using System.IO;
using LansaLin.DA.PeldaTra;
using LansaLin.DA.PecTelnet;
using LansaLin.DA.TargetAccessException;
using PECConfigurator.BL.Core.Target.PecTargetReally;

namespace PECConfigurator.BL.Core.Target.Services.Licensing
{
    internal class LicensingService : PecServiceBase<IFtpPecTargetInternal>
    {
        /// <summary>
        /// Builds a validator for the given FTP access object; a new validator is built on each
        /// qualifying status event.
        /// </summary>
        protected readonly Func<FtpPecTarget, LicensingMechanismValidator> Validator;
        protected FtpPecTarget FtpPecTarget;
        
        protected LicensingService(Func<FtpPecTarget, LicensingMechanismValidator> validator)
        {
            if (validator == null)
                throw new ArgumentNullException("validator");

            Validator = validator;
        }

        public override void Init(IFtpPecTargetInternal pecTarget)
        {
            // The target's access object is cast to FtpPecTarget, which throws
            // InvalidCastException for any other type. It is stored before base.Init subscribes to
            // target events, so the event handler can rely on it.
            FtpPecTarget = (FtpPecTarget)pecTarget.TargetAccess;
            base.Init(pecTarget);
        }

        protected override void PecTargetStatusChanged(IPecTarget pecTarget, PecTargetEventType pecTargetEventType)
        {
            switch (pecTargetEventType)
            {
                case PecTargetEventType.StateChanged:
                case PecTargetEventType.ErrorStatusChanged:
                    break;
                // ReSharper disable once RedundantCaseLabel
                case PecTargetEventType.AccessStatusChanged:
                default:
                    // Offline or unsynchronized targets are marked unsupported without calling the
                    // validator, and the base class then also clears availability.
                    if (pecTarget.OnlineStatus != OnlineStatus.Online || pecTarget.SyncStatus != SyncStatus.Sync)
                    {
                        IsSupported = false;
                        return;
                    }

                    try
                    {
                        IsSupported = Validator(FtpPecTarget).IsValid();
                        // Availability simply follows the validator's result.
                        IsAvailable = IsSupported;
                    }
                    // Thrown, e.g. when not logged in.
                    catch (TargetInternalException)
                    {
                        IsSupported = false;
                    }
                    // Thrown, e.g. when no directory is found: "\flash\sys" when device is not bootable.
                    catch (NotSupportedException)
                    {
                        IsSupported = false;
                    }
                    break;

            }
        }
    }

    // Writes new context to /flash/sys/config/licensing directory.
    // Reads context from /flash/sys/config/licensing directory.
    internal abstract class ContextService : LicensingService
    {
        protected ContextService(Func<FtpPecTarget, LicensingMechanismValidator> validator) : base(validator)
        {
        }

        protected void UpdateLicenseInternal(Stream inputRau, string contextName)
        {
            CreateContext().UpdateLicense(inputRau, contextName);
        }

        protected void GetFirmwareContextInternal(Stream outputRac, string contextName)
        {
            CreateContext().GetContext(outputRac, contextName, WibuFirmCodes.Firmware);
        }

        protected void GetFeaturesContextInternal(Stream outputRac, string contextName)
        {
            CreateContext().GetContext(outputRac, contextName, WibuFirmCodes.Features);
        }

        /// <summary>
        /// A new context wrapper is made for each request, bound to the FTP access object stored in
        /// Init.
        /// </summary>
        LicenseContext CreateContext()
        {
            return new LicenseContext(FtpPecTarget);
        }

        class LicenseContext
        {
            private readonly FtpPecTarget _ftpPecTarget;

            public LicenseContext(FtpPecTarget ftpPecTarget)
            {
                if (ftpPecTarget == null)
                    throw new ArgumentNullException("ftpPecTarget");

                _ftpPecTarget = ftpPecTarget;
            }

            public void UpdateLicense(Stream inputRau, string contextName)
            {
                if (inputRau == null)
                    throw new ArgumentNullException("inputRau");

                if (contextName == null)
                    throw new ArgumentNullException("contextName");

                // The steps run in order: copy the file to the fixed path, run the update function
                // on that path over Telnet, then delete the file.
                _ftpPecTarget.CopyFileToTarget(inputRau, "/flash/sys/config/licensing/updatefile.rau", false, false);
                // The context name is inserted without quotes as the second argument; for example,
                // name ctx gives
                // VIP_ExecuteLicenseUpdate("/flash/sys/config/licensing/updatefile.rau", ctx).
                string command = string.Format("VIP_ExecuteLicenseUpdate(\"{0}\", {1})", "/flash/sys/config/licensing/updatefile.rau", contextName);

                _ftpPecTarget.UseTelnet(telnet => telnet.ValidateFunction(command));
                _ftpPecTarget.UseTelnet(telnet => telnet.RemoveFiles(new[] { "/flash/sys/config/licensing/updatefile.rau" }));
            }

            public void GetContext(Stream outputRac, string contextName, int firmCode)
            {
                if (outputRac == null)
                    throw new ArgumentNullException("outputRac");

                if (contextName == null)
                    throw new ArgumentNullException("contextName");

                // The firm code picks the context kind; for example, Features with name ctx gives
                // VIP_GetLicenseRemoteContextFC("/flash/sys/config/licensing/contextfile.rac",
                // ctx, 5000174).
                string command = string.Format("VIP_GetLicenseRemoteContextFC(\"{0}\", {1}, {2})", "/flash/sys/config/licensing/contextfile.rac", contextName, firmCode);

                _ftpPecTarget.UseTelnet(telnet => telnet.ValidateFunction(command));
                // The controller writes the context file first; it is then copied into the
                // caller's stream and deleted from the target.
                _ftpPecTarget.CopyFileFromTarget("/flash/sys/config/licensing/contextfile.rac", outputRac, false);
                _ftpPecTarget.UseTelnet(telnet => telnet.RemoveFiles(new[] { "/flash/sys/config/licensing/contextfile.rac" }));
            }
        }
    }
}
