/*
 * Interfaces for live trend recording. A recorder is started and stopped around a trend
 * configuration of type T. A service either creates one recorder per configuration or hands out a
 * fixed set of recorders, and both kinds report the data types they support.
 */
using System.Collections.Generic;
using RENLEZA.Core.Platform;

namespace DRAVEVIO.CT.Trending.ServicesCommon
{
    public interface ILiveRecorder<T>
    {
        void StartRecording();
        void StopRecording();
        T TrendConfiguration { get; set; }
    }

    public interface ILiveTrendingRecordingService
    {
        IEnumerable<CTDataType> GetSupportedTypes();
    }

    public interface ISlowLiveTrendingRecordingService<T> : ILiveTrendingRecordingService
    {
        ILiveRecorder<T> CreateRecorder(T trendConfiguration);
    }

    public interface IFixedLiveTrendingRecordingService<T> : ILiveTrendingRecordingService
    {
        ICollection<ILiveRecorder<T>> GetAvailableRecorders();
    }
}
