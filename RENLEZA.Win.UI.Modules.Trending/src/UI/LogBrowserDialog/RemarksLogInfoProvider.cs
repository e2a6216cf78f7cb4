/*
 * Supplies the "Remarks" log-info page. Its display name comes from resources, and GetControl
 * builds a fresh view from the injected factory and wraps it with a new RemarksLogInfoPresenter.
 */
using System;
using RENLEZA.Win.UI.Modules.Trending.Properties;

namespace RENLEZA.Win.UI.Modules.Trending.UI.LogBrowserDialog
{
    public class RemarksLogInfoProvider : IAdditionalLogInfoProvider, ILogInfoControlProvider
    {
        private readonly Func<IRemarksLogInfoControlView> _viewCreator;

        #region Implementation of IAdditionalLogInfoProvider

        public string Name
        {
            get { return Resources.RemarksLogInfoProviderRemarks; }
        }

        #endregion

        public RemarksLogInfoProvider(Func<IRemarksLogInfoControlView> viewCreator)
        {
            if(viewCreator == null) throw new ArgumentNullException("viewCreator");
            _viewCreator = viewCreator;
        }

        #region Implementation of ILogInfoControlProvider

        public ControlLogInfoPresenterPair GetControl()
        {
            IRemarksLogInfoControlView view = _viewCreator();
            var presenter = new RemarksLogInfoPresenter(view);
            // The view must also be a Control: if it is not, the as-cast yields null and the pair
            // constructor throws ArgumentNullException.
            return new ControlLogInfoPresenterPair((view as System.Windows.Forms.Control), presenter);
        }

        #endregion
    }
}
