using System;

namespace RENLEZA.Win.UI.TouchPanel.Violet.Settings
{
	/// <summary>
	/// Presenter for the Violet application data path settings
	/// </summary>
	public class ApplicationDataPathSettingsPresenter
	{
		private IApplicationDataPathSettingsView _view;
		private RENLEZA.Framework.Plugins.Environment.ApplicationDataPathSettings _applicationDataPathSettings;

		/// <summary>
		/// Default Constructor
		/// </summary>
		/// <param name="applicationDataPathSettings"></param>
		public ApplicationDataPathSettingsPresenter(RENLEZA.Framework.Plugins.Environment.ApplicationDataPathSettings applicationDataPathSettings)
		{
			if (applicationDataPathSettings == null)
				throw new ArgumentNullException("applicationDataPathSettings");

			this._applicationDataPathSettings = applicationDataPathSettings;
		}

		/// <summary>
		/// Initialize the presenter with its view
		/// </summary>
		/// <param name="view"></param>
		public void Init(IApplicationDataPathSettingsView view)
		{
			if (view == null)
				throw new ArgumentNullException("view");

			_view = view;
			UpdateView();
		}

		/// <summary>
		/// True / false indicating if entire folder address is valid
		/// </summary>
		public bool IsValid
		{
			get
			{
				if (!_view.IsFolderNameValid && string.IsNullOrEmpty(_view.FolderName))
				{
					return true;
				}
				
				return _view.IsFolderNameValid;
			}
		}
		
		/// <summary>
		/// Used to set / get the Application Data Path Settings
		/// </summary>
		public RENLEZA.Framework.Plugins.Environment.ApplicationDataPathSettings ApplicationDataPathSettings
		{
			get { return _applicationDataPathSettings; }
			set 
			{
				_applicationDataPathSettings = value;
				UpdateView();
			}
		}

		private void UpdateView()
		{
			_view.FolderName = _applicationDataPathSettings.ApplicationDataPath;
			_view.IsInvalidPathWarningVisible = _applicationDataPathSettings.IsSettingsRootFolderInvalid;
			_view.ResolvedFolderName = _applicationDataPathSettings.ApplicationDataPathResolved;
		}

		public void HandleFolderNameChanged()
		{
			if (IsValid)
			{
				ApplicationDataPathSettings.ApplicationDataPath = _view.FolderName;
			}
		}
	}
}
