/*
 * Decorates another provider's control by putting it inside a SimpleLogInfoControlHost labelled
 * with the given description.
 */
using System;

namespace RENLEZA.Win.UI.Modules.Trending.UI.LogBrowserDialog
{
    public class SimpleLogInfoControlProvider:ILogInfoControlProvider
    {
        private readonly IAdditionalLogInfoProvider _provider;
        private readonly string _description;
        private ILogGroupInfoPresenter _presenter;
        private SimpleLogInfoControlHost _host;

        public SimpleLogInfoControlProvider(IAdditionalLogInfoProvider provider, string description)
        {
            if(provider == null) throw new ArgumentNullException("provider");
            if(description == null) throw new ArgumentNullException("description");
            _provider = provider;
            _description = description;
        }

        #region Implementation of ILogInfoControlProvider

        /// <summary>
        /// Each call asks the wrapped provider for a new pair and returns the host in place of the
        /// inner control, keeping the inner presenter. The _presenter and _host fields are
        /// overwritten on every call, so they hold only the latest pair.
        /// </summary>
        public ControlLogInfoPresenterPair GetControl()
        {
            ControlLogInfoPresenterPair pair = _provider.GetControl();
            _presenter = pair.Presenter;
            _host = new SimpleLogInfoControlHost(pair.Control, _description);
            return new ControlLogInfoPresenterPair(_host, _presenter);
        }

        #endregion
    }
}
