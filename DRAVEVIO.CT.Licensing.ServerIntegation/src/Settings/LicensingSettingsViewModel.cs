using System;
using DRAVEVIO.CT.Common.UI.Settings.NewWave;
using RENLEZA.Framework.Plugins;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.Settings
{
    /// <summary>The "Licensing server" page: edits the working copy of the settings; the password goes to the secure store.</summary>
    public class LicensingSettingsViewModel : ModelContainerBasedViewModel<LicensingSettingsModel>
    {
        private readonly ISecurePasswordStore _passwordStore;

        public LicensingSettingsViewModel(IModelContainer<LicensingSettingsModel> modelContainer, ISecurePasswordStore passwordStore)
            : base(modelContainer)
        {
            if (passwordStore == null) throw new ArgumentNullException("passwordStore");
            _passwordStore = passwordStore;
        }

        public string GatewayAddress
        {
            get { return Model.GatewayAddress; }
            set { Model.GatewayAddress = value; OnPropertyChanged("GatewayAddress"); }
        }

        public string CustomerName
        {
            get { return Model.CustomerName; }
            set { Model.CustomerName = value; OnPropertyChanged("CustomerName"); }
        }

        public string UserName
        {
            get { return Model.UserName; }
            set { Model.UserName = value; OnPropertyChanged("UserName"); }
        }

        public string UserPassword
        {
            get
            {
                string password;
                return !String.IsNullOrEmpty(UserName) && _passwordStore.TryGet(UserName, out password) ? password : null;
            }
            set
            {
                if (!String.IsNullOrEmpty(UserName)) _passwordStore.Store(UserName, value ?? String.Empty);
            }
        }

        public bool IsValid()
        {
            Uri uri;
            return String.IsNullOrEmpty(GatewayAddress) || Uri.TryCreate(GatewayAddress, UriKind.Absolute, out uri);
        }

        protected override void Update()
        {
            OnPropertyChanged("GatewayAddress");
            OnPropertyChanged("CustomerName");
            OnPropertyChanged("UserName");
        }
    }
}
