/*
 * Adds to the combined target contract a step that configures it from a data model file and a
 * transient recorder model file, and a step that removes configuration files.
 */
using DRAVEVIO.CT.PecTool.Core.Target;
using RENLEZA.Devices.Services.TransientRecorder;

namespace RENLEZA.Win.UI.AC800PEC.RegistryHandlers.Target
{
    public interface IVirtualCombinedPecTarget : ICtCombinedPecTarget
    {
        void Configure(string dataModelFile, string transientRecorderModelFile);

        void RemoveConfigurationFiles();
    }
}
