/*
 * Returns an FLS configuration for an archive only when its controller type is "PP E100/E101" and
 * the FLS file exists; otherwise it returns null and logs a message when the file is missing.
 */
using System;
using RENLEZA.Core.Log;
using PECConfigurator.BL.TargetConfiguration;
using LansaLin.DA.PeldaTra;

namespace PECConfigurator.BL.Core.Target.Zip
{
    /// <summary>
    /// Provides the floating license server configuration of an archive, if the archive supports it.
    /// </summary>
    internal class FlsConfigurationProvider : ISubconfigurationProvider<IFlsConfiguration>
    {
        private readonly IPecTargetAccess _targetAccess;
        private readonly ICTLog _logger;

        public FlsConfigurationProvider(IPecTargetAccess targetAccess, ICTLog logger)
        {
            if (targetAccess == null)
                throw new ArgumentNullException("targetAccess");
            if (logger == null)
                throw new ArgumentNullException("logger");

            _targetAccess = targetAccess;
            _logger = logger;
        }

        public IFlsConfiguration TryGetConfiguration(IWritableMessagesContainer messagesContainer)
        {
            var accessor = new FileFlsAccessor(_targetAccess);

            // Other controller types get null without any log entry.
            if (_targetAccess.ControllerType != "PP E100/E101")
                return null;

            // A missing file is logged and gives null, so callers must handle a null result for
            // E100/E101 archives as well.
            if (!accessor.ConfigFileExists())
            {
                _logger.Log("FLS configuration file does not exist in the archive.");
                return null;
            }

            // The returned configuration starts empty, and its addresses come from the file only
            // once ReadInternal runs.
            return new FlsConfiguration(accessor);
        }
    }
}
