/*
 * Serializes calls to the wrapped analyzer under a monitor. Passing a shared lock object lets
 * several wrappers exclude one another, and without one each instance uses its own private lock.
 */
namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1
{
    using System;

    internal class LockingExceptionAnalyzer : IExceptionAnalyzer
    {
        private readonly IExceptionAnalyzer _exceptionAnalyzer;

        private readonly object _lock;

        public LockingExceptionAnalyzer(IExceptionAnalyzer exceptionAnalyzer, object @lock = null)
        {
            if (exceptionAnalyzer == null)
            {
                throw new ArgumentNullException("exceptionAnalyzer");
            }

            _exceptionAnalyzer = exceptionAnalyzer;
            _lock = @lock ?? new object();
        }

        public void AnalyzeError(Exception error, PecManager pecManager)
        {
            lock (_lock)
            {
                _exceptionAnalyzer.AnalyzeError(error, pecManager);
            }
        }
    }
}
