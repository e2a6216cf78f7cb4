/*
 * Autofac module that registers ParametersService as an IDeviceService with DeviceType metadata
 * and a new instance per resolution, which matters because each instance accepts only one
 * InitService call.
 */
using System.Collections.Generic;
using Autofac;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Framework.Plugins;

namespace DRAVEVIO.CT.Devices.Services.ParametersService
{
    public class ParametersServicePlugin : Plugin
    {
        protected override void Load(ContainerBuilder builder)
        {
            var metadata = new List<KeyValuePair<string, object>> {new KeyValuePair<string, object>("DeviceType", "PEC|VirtualDevice")};

            builder.RegisterType<ParametersService>().As<IDeviceService>()
                .WithMetadata(metadata)
                .InstancePerDependency();
        }
    }
}
