using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common
{
    /// <summary>
    /// Represents a provider of the system functionality (SOAP operations).
    /// </summary>
    public interface ISystemFunctionalityProvider
    {
        /// <summary>
        /// Gets the device type exposed to the GetDeviceType SOAP operation call.
        /// </summary>
        string DeviceType { get; }

        /// <summary>
        /// Gets the device release number.
        /// </summary>
        string DeviceRelease { get; }

        /// <summary>
        /// Called to initialize the provider.
        /// </summary>
        void Initialize();

        /// <summary>
        /// Called to reload the data management into the last valid configuration.
        /// </summary>
        void Reload();

        /// <summary>
        /// Called to create a directory.
        /// </summary>
        /// <param name="dir">The name of the directory that shall be created.</param>
        void MakeDir(string dir);

        /// <summary>
        /// Gets the modules information.
        /// </summary>
        /// <returns>The data-structure expected by SOAP contract.</returns>
        Modules GetModuleInfo();

        /// <summary>
        /// Gets the controller load information.
        /// </summary>
        /// <returns>The data-structure expected by the SOAP contract.</returns>
        ControllerLoad GetControllerLoad();

        /// <summary>
        /// Gets the application information.
        /// </summary>
        /// <returns>The data-structure expected by the SOAP contract.</returns>
        ApplicationInfo GetApplicationInfo();

        /// <summary>
        /// Assigns the (CPU) load measurement duration.
        /// </summary>
        void ConfigLoadMeasurementDuration(int measurementDuration);

        /// <summary>
        /// Assigns the (CPU) load measurement interval.
        /// </summary>
        void ConfigLoadMeasurementInterval(int measurementInterval);

        /// <summary>
        /// Triggers the (CPU) load measurement.
        /// </summary>
        bool TriggerLoadMeasurement();
    }
}
