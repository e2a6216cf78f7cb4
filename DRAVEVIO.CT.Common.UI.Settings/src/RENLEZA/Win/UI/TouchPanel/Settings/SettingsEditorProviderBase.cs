/*
 * Base settings editor provider that edits clones of configurations and copies them back through
 * XML. Derived classes fill Configurations and ConfigurationClones in InitComponents as parallel
 * lists, where clone i belongs to original i. UpdateSettings serializes each clone and reads the
 * result into its original with UpdateContext.Update. Reset clears both lists and rebuilds them
 * before refreshing the UI, while ResetToDefault resets only the clones.
 */
using Taldaza.Plugins.Common.Settings.Xml;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using RENLEZA.Framework.Plugins;

namespace RENLEZA.Win.UI.TouchPanel.Settings
{
	public abstract class SettingsEditorProviderBase : DisposableBase
		, ISettingsEditorProvider
	{
		private readonly ITaldazaConfigurationManager _taldazaConfigurationManager;

		public abstract string Id { get; }

		public abstract string Title { get; }

		public virtual string Category
		{
			get { return string.Empty; }
		}

		public virtual string ToolTip
		{
			get { return string.Empty; }
		}

		public abstract bool RequiresAuthenticatedUser { get; }

		public virtual string RequiredUserRole
		{
			get { return string.Empty; }
		}

		protected ITaldazaConfigurationManager ConfigurationManager
		{
			get { return _taldazaConfigurationManager; }
		}

		private readonly List<ITaldazaConfiguration> _configurations = new List<ITaldazaConfiguration>();
		protected List<ITaldazaConfiguration> Configurations
		{
			get { return _configurations; }
		}

		private readonly List<ITaldazaConfiguration> _configurationClones = new List<ITaldazaConfiguration>();
		protected List<ITaldazaConfiguration> ConfigurationClones
		{
			get { return _configurationClones; }
		}

		protected SettingsEditorProviderBase(ITaldazaConfigurationManager taldazaConfigurationManager)
		{
			if (taldazaConfigurationManager == null)
				throw new ArgumentNullException("taldazaConfigurationManager");

			_taldazaConfigurationManager = taldazaConfigurationManager;
		}

		public bool IsResetSupported
		{
			get { return true; }
		}

		public virtual void Reset()
		{
			// Both lists are cleared so that InitComponents starts from empty and does not append
			// duplicates.
			_configurations.Clear();
			_configurationClones.Clear();
			InitComponents();
			UpdateEditorUi();
		}

		protected abstract Control EditorControl { get; }

		public virtual void ResetToDefault()
		{
			foreach (ITaldazaConfiguration config in ConfigurationClones)
				config.Reset();

			// The UI refresh is skipped while no editor control exists.
			if (EditorControl != null)
				UpdateEditorUi();
		}

		public virtual IList<ITaldazaConfiguration> UpdateSettings()
		{
			XmlDocument document = DocumentUtil.CreateDefaultDocument();
			// Index i pairs each original with its clone, so ConfigurationClones must hold at
			// least as many entries as Configurations; each pass writes clone i into the shared
			// document and reads that element into original i.
			for (int i = 0; i < Configurations.Count; i++)
			{
				XmlElement element = DocumentUtil.UpdateElement(ConfigurationClones[i], document);
				Configurations[i].ReadFromXml(element, UpdateContext.Update);
			}

			return Configurations;
		}


		protected abstract void UpdateEditorUi();
		protected abstract void InitComponents();

		public abstract bool IsEditorValid();
		public abstract Control GetSettingsEditor();
	}
}
