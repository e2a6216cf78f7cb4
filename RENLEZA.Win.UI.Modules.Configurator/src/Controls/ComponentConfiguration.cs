/*
 * Exposes a Component's installed flag, name and description as plain read/write properties,
 * forwarding every get and set to the wrapped component's value objects so that changes land on
 * the component itself rather than on a copy.
 */
using PECConfigurator.BL.TargetConfigurationElements;

namespace RENLEZA.Win.UI.Modules.Configurator.Controls
{
    internal class ComponentConfiguration
    {
        private readonly Component _component;

        public Component Component
        {
            get
            {
                return _component;
            }
        }

        /// <summary>
        /// Enable maps onto Installed, so toggling it changes whether the wrapped component counts
        /// as installed.
        /// </summary>
        public bool Enable
        {
            get
            {
                return _component.Installed.Value;
            }

            set
            {
                _component.Installed.Value = value;
            }
        }

        public string ComponentName
        {
           get
           {
               return _component.Name.Value;
           }

            set
            {
                _component.Name.Value = value;
            }
        }

        public string Description
        {
            get
            {
                return _component.Descr.Value;
            }

            set
            {
                _component.Descr.Value = value;
            }
        }

        public ComponentConfiguration(Component component)
        {
            // Rejecting null here lets every accessor dereference _component without checking.
            if (component == null)
            {
                throw new System.ArgumentNullException("component");
            }

            _component = component;
        }
    }
}
