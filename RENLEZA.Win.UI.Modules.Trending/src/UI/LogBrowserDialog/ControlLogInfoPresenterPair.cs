/*
 * Pairs a WinForms control with the ILogGroupInfoPresenter that updates it, so callers can place
 * the control and refresh it through the presenter.
 */
using System;
using System.Windows.Forms;

namespace RENLEZA.Win.UI.Modules.Trending.UI.LogBrowserDialog
{
    public class ControlLogInfoPresenterPair
    {
        private readonly Control _control;
        private readonly ILogGroupInfoPresenter _presenter;

        public Control Control
        {
            get { return _control; }
        }

        public ILogGroupInfoPresenter Presenter
        {
            get { return _presenter; }
        }

        public ControlLogInfoPresenterPair(Control control, ILogGroupInfoPresenter presenter)
        {
            // Both arguments are checked here, so Control and Presenter are never null.
            if(control == null) throw new ArgumentNullException("control");
            if(presenter == null) throw new ArgumentNullException("presenter");
            _control = control;
            _presenter = presenter;
        }
    }
}
