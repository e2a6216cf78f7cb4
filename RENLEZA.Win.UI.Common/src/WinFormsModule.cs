/*
 * Autofac module that registers one shared dialogs service. It also registers a factory that, on
 * each call, builds a new LeastRecentlyUsedHistory of strings from an int and an initial sequence.
 */
using System;
using System.Collections.Generic;
using Autofac;

namespace RENLEZA.Win.UI.Common
{
    /// <summary>
    /// Registers Windows Forms related services.
    /// </summary>
    public class WinFormsModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<DialogsService>().As<IDialogsService>().SingleInstance();
            builder.Register<Func<int, IEnumerable<string>, IHistory<string>>>(
                context => (i, enumerable) => new LeastRecentlyUsedHistory<string>(i, enumerable));
            base.Load(builder);
        }
    }
}
