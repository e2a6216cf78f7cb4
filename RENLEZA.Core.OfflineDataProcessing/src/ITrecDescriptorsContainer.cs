/*
 * A disposable set of transient recorder log descriptors, supporting adding and membership checks.
 */
namespace RENLEZA.Core.OfflineDataProcessing
{
    using System;

    using RENLEZA.Devices.Services.TransientRecorder;

    public interface ITrecDescriptorsContainer : IDisposable
    {
        void Add(ITrecLogInformation logInfo);

        bool Contains(ITrecLogInformation logInfo);
    }
}
