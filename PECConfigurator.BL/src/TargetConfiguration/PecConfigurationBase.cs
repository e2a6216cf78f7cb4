/*
 * Base for a target configuration section that can be read, written or cleared and that reports
 * unsaved edits. Each public action runs the subclass hook and then resets HasChanged to false; if
 * the hook throws, the flag keeps its value. Changed fires only when HasChanged actually flips.
 */
using System;

namespace PECConfigurator.BL.TargetConfiguration
{
    public abstract class PecConfigurationBase : IConfiguration
    {
        private bool _hasChanged;

        public bool HasChanged
        {
            get { return _hasChanged; }
            protected set
            {
                if (_hasChanged == value)
                {
                    return;
                }
                _hasChanged = value;
                OnChanged();
            }
        }

        public event EventHandler Changed;

        private void OnChanged()
        {
            var handler = Changed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
        
        public void Read()
        {
            ReadInternal();
            HasChanged = false;
        }

        public void Write()
        {
            WriteInternal();
            HasChanged = false;
        }

        public void Clear()
        {
            ClearInternal();
            HasChanged = false;
        }

        protected abstract void ReadInternal();
        protected abstract void WriteInternal();
        /// <summary>
        /// Does nothing by default, so Clear then only resets HasChanged.
        /// </summary>
        protected virtual void ClearInternal(){}
    }
}
