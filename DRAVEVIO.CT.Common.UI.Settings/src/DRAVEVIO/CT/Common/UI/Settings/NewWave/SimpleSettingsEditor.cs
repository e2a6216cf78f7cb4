/*
 * Base editor that builds its control lazily through the derived CreateControl and disposes it
 * together with the editor. Derived classes supply only the control and the validity check.
 */
using System.Windows.Forms;
using RENLEZA.Framework.Plugins;

namespace DRAVEVIO.CT.Common.UI.Settings.NewWave
{
	public abstract class SimpleSettingsEditor<TControl> : DisposableBase, ISettingsEditor
			where TControl : Control
	{
	    #region Protected Methods --------------------------------------------------------------
	    protected abstract TControl CreateControl();
	    #endregion

	    #region Implementation of ISettingsEditor ----------------------------------------------
		public abstract bool IsValid();
        #endregion

        #region Protected Properties -----------------------------------------------------------
	    protected TControl UiControlInternal
        {
            // The first access, through UiControl or internally, creates and caches the control;
            // later accesses return the same instance.
            get { return _uiControl ?? (_uiControl = CreateControl()); }
        }
	    #endregion

        #region Public Properties --------------------------------------------------------------
        public Control UiControl
		{
			get { return UiControlInternal; }
        }
        #endregion

        #region Private Fields ----------------------------------------------------------------
        /// <summary>
        /// Null until the first UiControlInternal access.
        /// </summary>
        private TControl _uiControl;
        #endregion

        #region Overrides ----------------------------------------------------------------------
	    protected override void DisposeManagedResources()
	    {
	        base.DisposeManagedResources();

	        UiControlInternal.Dispose();
	    }
        #endregion
    }
}
