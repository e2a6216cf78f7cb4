/*
 * Registers one log-info control provider for the log browser dialog in the Autofac container; it
 * pairs a remarks provider with the Remarks resource.
 */
using System;
using RENLEZA.Framework.Plugins;
using Autofac;
using RENLEZA.Win.UI.Modules.Trending.UI.LogBrowserDialog;
using System.Drawing;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Trending.PecTool.DefaultLogBrowserExtension
{
    public class DefaultLogBrowserExtensionPluginPectool : Plugin
    {
        /// <summary>
        /// Each call of this static factory builds a new remarks control with white and black
        /// colors.
        /// </summary>
        static Func<IRemarksLogInfoControlView> createView = () => new RemarksLogInfoControl(Color.White, Color.Black);

        protected override void Load(ContainerBuilder builder)
        {

            // The provider is built once here, and every resolve of ILogInfoControlProvider
            // returns that same instance.
            builder.RegisterInstance(new SimpleLogInfoControlProvider(
                                    new RemarksLogInfoProvider(createView),
                                    Properties.Resources.Remarks)
            ).As<ILogInfoControlProvider>().SingleInstance()
            ;
           
        }

        


    }
}
