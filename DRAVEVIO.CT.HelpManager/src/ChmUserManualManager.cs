/*
 * Brings the versioned help folder in line with the licensed help set when it is constructed, then
 * reports that folder's Uri. It compares descriptor names from the provider with names already on
 * disk, writes the missing ones and deletes the rest. Files already present are left as they are,
 * and the module registers everything as singletons, so this runs once per container.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DRAVEVIO.CT.HelpManager.Generators;
using DRAVEVIO.CT.HelpManager.HelpDescriptors;
using DRAVEVIO.CT.HelpManager.Providers;
using Autofac;

namespace DRAVEVIO.CT.HelpManager
{
	public class ChmUserManualManager : IUriProvider
	{
		private readonly IUserManualGenerator _manualGenerator;
		private readonly IUserManualProvider _manualProvider;

		public ChmUserManualManager(IUserManualProvider manualProvider)
		{
			if (manualProvider == null)
			{
				throw new ArgumentNullException("manualProvider");
			}

			_manualProvider = manualProvider;
			_manualGenerator = new ChmUserManualGenerator();

			InitializeManual();
		}

		private void InitializeManual()
		{
			// ToArray fixes both lists before any file is written or deleted, so both comparisons
			// see the same snapshot.
			var modulesFromProvider = _manualProvider.GetDescriptors().ToArray();
			var modulesFromGenerator = _manualGenerator.GetExistingManualNames().ToArray();

			var insertModules = GetNewManuals(modulesFromProvider, modulesFromGenerator);
			// Example: provider {Events, Installer} and disk {Events, FastTrending} give add
			// Installer and remove FastTrending, so help that lost its license is deleted.
			var removeModules = GetManualsToRemove(modulesFromProvider, modulesFromGenerator);

			foreach (var m in insertModules)
			{
				_manualGenerator.Add(m);
			}

			foreach (var s in removeModules)
			{
				_manualGenerator.Remove(s);
			}
		}

		private static IEnumerable<string> GetManualsToRemove(IEnumerable<IManualPartDescriptor> modulesFromProvider,
		                                                     IEnumerable<string> modulesFromGenerator)
		{
			return modulesFromGenerator.Except(modulesFromProvider.Select(d => d.Name));
		}

		private static IEnumerable<IManualPartDescriptor> GetNewManuals(IEnumerable<IManualPartDescriptor> modulesFromProvider,
		                                                               IEnumerable<string> modulesFromGenerator)
		{
			return modulesFromProvider.Where(d => !modulesFromGenerator.Contains(d.Name));
		}

		#region IUriProvider Members

		public Uri GetURI()
		{
			return _manualGenerator.ManualUri;
		}
		#endregion
	}

	public class UserManualPlugin : Module
	{
		protected override void Load(ContainerBuilder builder)
		{
			// Registered as itself so LicensedUserManualProvider can take the concrete type it
			// wraps.
			builder.RegisterType<UserManualProvider>().SingleInstance();

			builder.RegisterType<LicensedUserManualProvider>().As<IUserManualProvider>().
				SingleInstance();

			builder.RegisterType<ChmOpener>().As<IOpener>().SingleInstance();

			// ChmOpener depends on IUriProvider, so resolving IOpener builds this manager and runs
			// the sync first.
			builder.RegisterType<ChmUserManualManager>().As<IUriProvider>().SingleInstance();
		}
	}
}
