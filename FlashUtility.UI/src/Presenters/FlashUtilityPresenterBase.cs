/*
 * Base for flash-utility presenters, holding the shared model and a view that Init binds and
 * UnbindView clears. The constructor subscribes to the model's OperationPendingChanged and
 * responds by calling UpdateEnabled, so enabled states follow the pending flag.
 * ExecuteIfViewAvailable and UnbindView share one lock, so an action never runs while the view is
 * being cleared.
 */
using System;

namespace FlashUtility.UI.Presenters
{
    internal abstract class FlashUtilityPresenterBase
    {
        private IFlashUtilityView _view;
        private readonly object _viewLock = new object();
        private readonly FlashUtilityModel _model;

        protected IFlashUtilityView View
        {
            get { return _view; }
        }

        protected FlashUtilityModel Model
        {
            get { return _model; }
        }

        protected FlashUtilityPresenterBase(FlashUtilityModel model)
        {
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            _model = model;
            model.OperationPendingChanged += ModelOperationPendingChanged;
        }

        private void ModelOperationPendingChanged(object sender, EventArgs e)
        {
            UpdateEnabled();
        }

        protected abstract void UpdateEnabled();

        protected virtual bool CanBeEnabled
        {
            // Derived checks combine with this through base.CanBeEnabled, so a pending operation
            // always disables their controls.
            get { return !Model.IsOperationPending; }
        }

        public virtual void Init(IFlashUtilityView view)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            // Init can be called again to bind the presenter to a view after UnbindView.
            _view = view;
        }

        public void UnbindView()
        {
            lock (_viewLock)
            {
                _view = null;
            }
        }

        protected void ExecuteIfViewAvailable(Action specificAction)
        {
            lock (_viewLock)
            {
                if (View == null)
                {
                    return;
                }

                // The action runs while the lock is held, so a call to UnbindView on another
                // thread waits until it returns.
                specificAction();
            }
        }
    }
}
