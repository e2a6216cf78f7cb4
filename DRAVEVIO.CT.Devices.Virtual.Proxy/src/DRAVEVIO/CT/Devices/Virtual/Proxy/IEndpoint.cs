namespace DRAVEVIO.CT.Devices.Virtual.Proxy
{
    /// <summary>
    /// Represents an executable endpoint.
    /// </summary>
    /// <typeparam name="TContract">The contract type.</typeparam>
    public interface IEndpoint<in TContract>
    {
        /// <summary>
        /// Called to initialize the endpoint with a specified contract instance.
        /// </summary>
        /// <param name="contract">a contract implementation.</param>
        void Initialize(TContract contract);

        /// <summary>
        /// Gets a value indicating whether the endpoint is started or not.
        /// </summary>
        bool IsStarted { get; }

        /// <summary>
        /// Called to start the endpoint.
        /// </summary>
        void StartEndpoint();

        /// <summary>
        /// Called gracefully stop the endpoint and its operation.
        /// </summary>
        void StopEndpoint();

        /// <summary>
        /// Gets the current port the implementor is using.
        /// </summary>
        /// <remarks>
        /// Usually this property will give you as its value what the port was in the configuration. However, sometimes it is possible to
        /// run on-demand free-port allocation.
        /// </remarks>
        int CurrentPort { get; }
    }
}
