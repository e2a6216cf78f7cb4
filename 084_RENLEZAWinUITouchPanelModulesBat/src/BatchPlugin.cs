using Autofac;
using RENLEZA.Framework.Plugins;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.TouchPanel.Modules.Batch.Model.BatchProject;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Batch
{
    public class BatchPlugin : Plugin
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<BatchProvider>().As<IModuleProvider>().SingleInstance();
            builder.RegisterType<BatchProjectReader>().As<IBatchProjectReader>().InstancePerDependency();
            builder.RegisterType<Model.TransientRecorderModelFileCreator>().As<Model.ITransientRecorderModelFileCreator>().InstancePerDependency();
        }
    }
}
