/*
 * Exposes a pair of System.Converter delegates that map transient recorder configurations to
 * TransRec objects and back.
 */
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
using System;

namespace DRAVEVIO.CT.Devices.Virtual.BatchDevice.Configuration
{
    public interface ITransientRecorderConfigurationConverter
    {
        Converter<TransientRecorderConfiguration, TransRec> Converter { get; }
        /// <summary>
        /// Maps in the opposite direction to Converter.
        /// </summary>
        Converter<TransRec, TransientRecorderConfiguration> InverseConverter { get; }
    }
}
