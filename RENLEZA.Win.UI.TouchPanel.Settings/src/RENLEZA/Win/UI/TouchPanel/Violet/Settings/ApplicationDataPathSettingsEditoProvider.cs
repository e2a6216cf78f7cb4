/*
 * Settings editor provider for the application data path, built on the clone-and-copy-back base
 * provider. The constructor and every Reset add the single settings provider to Configurations and
 * a copy of it to ConfigurationClones, and the presenter and editor work on the clone's model. The
 * editor and its presenter are rebuilt whenever the old editor is missing or disposed.
 * UpdateEditorUi pushes the current clone model into the presenter.
 */
using System;
using System.Windows.Forms;

using Taldaza.Plugins.Common.Settings.Xml;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.UI.TouchPanel.Settings;

namespace RENLEZA.Win.UI.TouchPanel.Violet.Settings
{
	/// <summary>
	/// Implementation of the application data path settings provider.
	/// </summary>
	public sealed class ApplicationDataPathSettingsEditoProvider : SettingsEditorProviderBase
	{
		#region [Private Fields]
		private readonly ApplicationDataPathSettingsProvider _settingsProvider;
		private ApplicationDataPathSettingsEditor _editor;
		private ApplicationDataPathSettingsPresenter _presenter;
		#endregion [Private Fields]

		#region [Public Properties]

		public override string Id
		{
			get { return "DRAVEVIO.CT.Common.UI.Settings"; }
		}
		

		public override string Title
		{
			get { return DRAVEVIO.CT.Common.UI.Settings.Properties.Resources.ApplicationDataPathSettingsTitle; }
		}

		public override bool RequiresAuthenticatedUser
		{
			get { return true; }
		}

		public override string RequiredUserRole
		{
			get { return "Options: Application"; }
		}

		public override string Category
		{
		    get { return SettingsCategory.Application; }
		}
		#endregion [Public Properties]

		#region [Protected]
		protected override Control EditorControl
		{
			get { return _editor; }
		}

		private ApplicationDataPathSettings WorkingCopy
		{
			get
			{
				// With no clone in the list, null is returned instead of indexing an empty list.
				if (ConfigurationClones.Count == 0)
					return null;

				return ((ApplicationDataPathSettingsProvider)ConfigurationClones[0]).Model;
			}
		}
		
		protected override void UpdateEditorUi()
		{
			if(_presenter != null)
				_presenter.ApplicationDataPathSettings = WorkingCopy;
		}
		#endregion [Protected]

		#region [Public]
		/// <summary>
		/// Default constructor
		/// </summary>
		/// <param name="taldazaConfigurationManager"></param>
		/// <param name="settingsProvider"></param>
		public ApplicationDataPathSettingsEditoProvider(
			ITaldazaConfigurationManager taldazaConfigurationManager,
			ApplicationDataPathSettingsProvider settingsProvider)
			: base(taldazaConfigurationManager)
		{
			if (settingsProvider == null)
				throw new ArgumentNullException("settingsProvider");

			_settingsProvider = settingsProvider;

			// The base constructor does not call InitComponents, so it is called here, after the
			// settings provider it reads has been stored.
			InitComponents();
		}

		#region [SettingsEditorProviderBase Overrides]
		protected override void InitComponents()
		{
			Configurations.Add(_settingsProvider);

			// The resolved path and the invalid-folder flag are copied over explicitly after the
			// copy is made, so the presenter shows the same values as the original.
			ApplicationDataPathSettingsProvider providerClone = DocumentUtil.CreateCopy(_settingsProvider);
			providerClone.Model.ApplicationDataPathResolved = _settingsProvider.Model.ApplicationDataPathResolved;
			providerClone.Model.IsSettingsRootFolderInvalid = _settingsProvider.Model.IsSettingsRootFolderInvalid;
			ConfigurationClones.Add(providerClone);
		}

		public override bool IsEditorValid()
		{
			return _presenter.IsValid;
		}

		public override Control GetSettingsEditor()
		{
			if (_editor == null || _editor.Disposing || _editor.IsDisposed)
			{
				// Each rebuild creates a presenter on the current clone model, so an editor
				// reopened after disposal shows the present working values.
				_presenter = new ApplicationDataPathSettingsPresenter(WorkingCopy);
				_editor = new ApplicationDataPathSettingsEditor(_presenter);
			}

			return _editor;
		}
		#endregion [SettingsEditorProviderBase Overrides]

		#endregion [Public]
	}
}
