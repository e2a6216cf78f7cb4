/*
 * Registers PecToolEditorProvider with Autofac as the single shared IEditorProvider when this
 * plugin loads.
 */
using RENLEZA.Framework.Plugins;
using RENLEZA.Win.UI.Plugins.Editors;
using Autofac;

namespace DRAVEVIO.CT.Win.UI.Editors.PecTool
{
    public class EditorsPlugin : Plugin
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<PecToolEditorProvider>().As<IEditorProvider>().SingleInstance();
        }
    }
}
