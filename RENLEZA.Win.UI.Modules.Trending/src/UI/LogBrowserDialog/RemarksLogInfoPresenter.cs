/*
 * Presenter that shows a log group's Description in a remarks view by passing it to SetDescription
 * whenever Refresh is called.
 */
using System;
using RENLEZA.Util.Logs;

namespace RENLEZA.Win.UI.Modules.Trending.UI.LogBrowserDialog
{
    public class RemarksLogInfoPresenter:ILogGroupInfoPresenter
    {
        private readonly IRemarksLogInfoControlView _view;

        public RemarksLogInfoPresenter(IRemarksLogInfoControlView view)
        {
            if(view == null) throw new ArgumentNullException("view");
            _view = view;
        }

        public void Refresh(ILogGroupInfo info)
        {
            _view.SetDescription(info.Description);
        }
    }
}
