/*
 * Opens the compiled help file at its index for a keyword, in the folder the injected IUriProvider
 * reports.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DRAVEVIO.CT.HelpManager.Generators;
using DRAVEVIO.CT.HelpManager.Properties;
using DRAVEVIO.CT.HelpManager.Providers;
using Autofac;
using RENLEZA.Framework.Plugins.Licensing;
using RENLEZA.Core.Util;
using RENLEZA.Framework.Plugins;

namespace DRAVEVIO.CT.HelpManager
{
	public class ChmOpener : IOpener
	{
		private readonly IUriProvider _provider;

		public ChmOpener(IUriProvider provider)
		{
			if (provider == null)
				throw new ArgumentNullException("provider");

			_provider = provider;
		}

		public void OpenManual(Control parent, string keyword)
		{
			// LocalPath turns the folder Uri into a file-system path, and the configured manual
			// file name is appended to it.
			var path = Path.Combine(_provider.GetURI().LocalPath, Settings.Default.UserManualFileName);
			
			Help.ShowHelp(parent, path, HelpNavigator.Index, keyword);
		}
	}
}
