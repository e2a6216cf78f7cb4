/*
 * A single bindable value: views bind to Value, and PropertyChanged ("Value") is raised only when
 * a different value is set.
 */
using RENLEZA.Win.UI.ViewCommon.ViewModels;

namespace DRAVEVIO.CT.WPF.Common
{
    public class ObjectProperty<T> : ViewModelBase
    {
        private T _value;

        public T Value
        {
            get { return _value; }
            set { SetProperty(ref _value, value); }
        }
    }
}
