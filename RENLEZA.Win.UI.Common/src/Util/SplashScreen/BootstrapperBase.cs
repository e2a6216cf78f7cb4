/*
 * Builds and owns the Autofac container for an application. Init registers the configuration
 * manager plugin as a singleton, the core plugin module and a Locator factory. It then adds the
 * subclass's own services through RegisterSpecific. Last, a DirectoryRegistrable adds plugins
 * found under the private probing path read from the application config. Resolve works only after
 * Init, and Dispose releases the container and sets the flag the finalizer checks.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Autofac;
using RENLEZA.Core.Log;
using RENLEZA.Framework.Plugins;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Framework.Plugins.Log;
using Taldaza.Plugins.Common.Settings.Xml;

namespace RENLEZA.Win.UI.Common.Util.SplashScreen
{
    public abstract class BootstrapperBase : IDisposable
    {
        /// <summary>
        /// Null until Init runs, and Resolve uses it without a check, so calling Resolve first
        /// throws NullReferenceException.
        /// </summary>
        private IContainer _container;
        private bool _hasBeenDisposed;

        protected abstract void RegisterSpecific(ContainerBuilder builder);

        public void Init()
        {
            var builder = new ContainerBuilder();
            this.Register(builder);
            RegisterPlugins(builder, new DirectoryRegistrable(this.GetPrivateProbingPath()));
            _container = builder.Build();
        }

        private void Register(ContainerBuilder builder)
        {
            builder.RegisterType<TaldazaConfigurationManagerPlugin>()
                .As<ITaldazaConfigurationManager>()
                .SingleInstance();

            builder.RegisterModule(new CtCorePluginsModule());

            builder.Register(c =>
            {
                var ctx = c.Resolve<IComponentContext>();
                return new Locator(ctx);
            });

            this.RegisterSpecific(builder);
        }

        private static void RegisterPlugins(ContainerBuilder builder, IRegistrable behaviour)
        {
            behaviour.Register(builder);
        }

        protected string GetPrivateProbingPath()
        {
            try
            {
                var xml = System.Xml.Linq.XDocument.Load(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);

                if (xml.Root != null)
                {
                    // Walks runtime, then assemblyBinding, then probing, and reads privatePath.
                    // Matching on LocalName ignores the XML namespace of those elements. A missing
                    // element or attribute makes First throw into the catch below.
                    var privatePath =
                        xml.Root.Descendants("runtime")
                            .Descendants()
                            .First(e => e.Name.LocalName == "assemblyBinding")
                            .Descendants()
                            .First(e => e.Name.LocalName == "probing")
                            .Attributes("privatePath")
                            .First().Value;

                    return privatePath;
                }
            }
            catch (Exception)
            {
                CTLog.Instance.Log("Private probing path not defined. Application will scan default directory.");
            }

            // Reached when the config has no root or the lookup failed; the empty path is then
            // handed to DirectoryRegistrable.
            return string.Empty;
        }

        public T Resolve<T>()
        {
            return this._container.Resolve<T>();
        }

        ~BootstrapperBase()
        {
            if (!this._hasBeenDisposed)
            {
                CTLog.Instance.Log("Bootstrapper has not been disposed!");
            }
        }

        public void Dispose()
        {
            // The flag is set before the container is disposed, so the finalizer check passes even
            // if Dispose runs before Init or the container disposal throws.
            this._hasBeenDisposed = true;

            if (this._container != null)
            {
                this._container.Dispose();
            }
        }
    }
}
