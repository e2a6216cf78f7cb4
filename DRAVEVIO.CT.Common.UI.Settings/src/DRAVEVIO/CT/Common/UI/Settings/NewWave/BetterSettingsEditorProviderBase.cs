/*
 * Edits a cloned working copy of a section's settings model, so changes stay off the section until
 * they are committed. The constructor and Reset clone the section's model, ResetToDefault swaps in
 * the section's default settings, and each swap of the working copy raises ModelChanged.
 * UpdateSettings hands the working copy to the section and immediately clones a fresh one, so the
 * committed object is no longer the one being edited. The editor comes from the derived
 * CreateEditor, is created on first request and is reused afterwards.
 */
using System;
using RENLEZA.Win.UI.TouchPanel.Settings;

namespace DRAVEVIO.CT.Common.UI.Settings.NewWave
{
	public abstract class BetterSettingsEditorProviderBase<TSettings, TSection> : ISettingsEditorProvider, global::RENLEZA.Framework.Plugins.IModelContainer<TSettings>
		where TSettings : class, ICloneable
		where TSection : TaldazaConfigurationPluginBase<TSettings>
	{
	    #region Abstract -----------------------------------------------------------------------
	    public abstract string Category { get; }
	    public abstract string Id { get; }
	    public abstract string Title { get; }
	    #endregion

        #region Implementation -----------------------------------------------------------------
	    private ISettingsEditor _editor;
		private TSettings _workingCopy;
		private TSettings WorkingCopy
		{
			get { return _workingCopy; }
			set
			{
				// Assigning the same instance again raises no ModelChanged event.
				if (ReferenceEquals(_workingCopy, value))
					return;

				_workingCopy = value;
				OnSettingsChanged(EventArgs.Empty);
			}
		}

		public virtual string ToolTip { get { return string.Empty; } }
		public virtual bool RequiresAuthenticatedUser { get { return true; } }
		public virtual string RequiredUserRole { get { return string.Empty; } }
		public virtual bool IsResetSupported { get { return true; } }

        private readonly TSection _section;
        #endregion Implementation

        #region Events -------------------------------------------------------------------------
        public event EventHandler ModelChanged;
        protected virtual void OnSettingsChanged(EventArgs e)
        {
            var handler = ModelChanged;
            if (handler != null) handler(this, e);
        }
        #endregion Events

        #region Ctor ---------------------------------------------------------------------------
        protected BetterSettingsEditorProviderBase(TSection section)
		{
			if(section == null)
				throw new ArgumentNullException("section");

			_section = section;
			// Cloning here gives Model a working copy from construction on, before any editor is
			// created.
			CreateWorkingCopy();
		}
        #endregion Ctor

        #region Implementation of ISettingsEditorProvider --------------------------------------
	    private void CreateWorkingCopy()
	    {
	        // The Clone result is cast back to TSettings; a clone of another type would throw
	        // InvalidCastException here.
	        WorkingCopy = (TSettings) _section.Model.Clone();
	    }

	    public void Reset()
	    {
	        CreateWorkingCopy();
	    }

	    public void ResetToDefault()
	    {
	        WorkingCopy = _section.CreateDefaultSettings();
	    }

	    public bool IsEditorValid()
	    {
	        return _editor.IsValid();
	    }

	    public System.Collections.Generic.IList<Taldaza.Plugins.Common.Settings.Xml.ITaldazaConfiguration> UpdateSettings()
	    {
	        // The section takes the working copy object itself, and the following clone gives the
	        // editor a separate object, so later edits do not reach the section until the next
	        // UpdateSettings.
	        _section.Model = WorkingCopy;
	        CreateWorkingCopy();
	        var list = new System.Collections.Generic.List<Taldaza.Plugins.Common.Settings.Xml.ITaldazaConfiguration>();
	        // The returned list always holds exactly one entry, the section itself.
	        list.Add(_section);
	        return list;
	    }

	    public System.Windows.Forms.Control GetSettingsEditor()
	    {
	        if (_editor == null)
	        {
	            _editor = CreateEditor();
	        }

	        return _editor.UiControl;
	    }

	    public virtual void Dispose()
	    {
	        if (_editor == null)
	            return;

	        _editor.Dispose();
	    }
	    #endregion

	    #region ISettingsEditor<TSettings> -----------------------------------------------------
		/// <summary>
		/// Exposes the working copy rather than the section's committed model; this is the model
		/// that IModelContainer observers see.
		/// </summary>
		public TSettings Model
		{
			get { return WorkingCopy; }
		}
        #endregion

        #region Protected Methods --------------------------------------------------------------
        protected abstract ISettingsEditor CreateEditor();
	    #endregion
    }
}
