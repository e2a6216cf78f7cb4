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
            // The batch tab hosts WPF in Windows Forms, which Mono lacks: the tab is left out where it can't load.
            if (System.Type.GetType("System.Windows.Forms.Integration.ElementHost, WindowsFormsIntegration, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35") != null)
            builder.RegisterType<BatchProvider>().As<IModuleProvider>().SingleInstance();
            builder.RegisterType<BatchProjectReader>().As<IBatchProjectReader>().InstancePerDependency();
            builder.RegisterType<Model.TransientRecorderModelFileCreator>().As<Model.ITransientRecorderModelFileCreator>().InstancePerDependency();
        }
    }
}
