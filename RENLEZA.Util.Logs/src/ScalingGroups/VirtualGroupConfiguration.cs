/*
 * Holds the settings of one virtual scaling group: whether it is enabled, its scale mode, and a
 * scaling configuration object kept for the instance's whole lifetime. Scale and Enabled raise
 * change events only when their value actually differs. Assigning the scaling configuration copies
 * its Y-axis range into the existing object and raises no event. Update copies another instance's
 * settings in a fixed order, Clone builds an independent copy with a cloned scaling configuration,
 * and DefaultConfiguration pins Enabled to true.
 */
using System;
using RENLEZA.Core.Util;

namespace RENLEZA.Util.Logs.ScalingGroups
{
    /// <summary>
    /// Scaling configuration for virtual group
    /// </summary>
    public class VirtualGroupConfiguration: IVirtualGroupConfiguration
    {
        #region Scale property and event
        
        private ScaleMode _scale;

        /// <summary>
        /// Gets or sets the scaling mode of this group
        /// </summary>
        public ScaleMode Scale
        {
            get
            {
                return _scale;
            }
            set
            {
                // The new value is stored before the comparison, so ScaleChanged fires only when
                // the value differs, and by then _scale already holds it.
                var oldValue = _scale;
                _scale = value;
                if (oldValue == value) return;
                OnScaleChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Occurs when the Scale property changes
        /// </summary>
        public event EventHandler ScaleChanged;

        private void OnScaleChanged(EventArgs e)
        {
            // Copying the delegate to a local keeps the null check and the invocation on the same
            // subscriber list, even if a handler is removed in between.
            var handler = ScaleChanged;
            if (handler != null)
            {
                handler(this,e);
            }
        }

        #endregion

        #region ScaleConfiguration property

        /// <summary>
        /// Readonly, so the same instance lives as long as this object, and code holding a
        /// reference to it sees later range changes.
        /// </summary>
        private readonly ScalingConfiguration _scalingConfiguration;
        
        /// <summary>
        /// Gets scaling configuration with details about mode of scaling
        /// </summary>
        public ScalingConfiguration ScaleConfiguration
        {
            get
            {
                return _scalingConfiguration;
            }
            private set
            {
                if (value == null) throw new ArgumentNullException("value");
                // Assigning the same reference does nothing; otherwise only the Y-axis range is
                // copied into the existing object through Update.
                if (_scalingConfiguration == value) return;
                _scalingConfiguration.YAxisRange.Update(value.YAxisRange);
            }
        }
        #endregion

        #region Enabled property and event
        private bool _enabled = true;

        /// <summary>
        /// Gets or sets value that shows if this scalig group is active
        /// </summary>
        public virtual bool Enabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                OnEnabledChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Occurs when the Enabled property changes
        /// </summary>
        public event EventHandler EnabledChanged;

        private void OnEnabledChanged(EventArgs e)
        {
            var handler = EnabledChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        #endregion

        #region Ctors

        /// <summary>
        /// A null argument yields a ScalingConfiguration built from null, so _scalingConfiguration
        /// is never null.
        /// </summary>
        public VirtualGroupConfiguration(ScalingConfiguration scalingConfiguration=null)
        {
            _scalingConfiguration = scalingConfiguration ?? new ScalingConfiguration(null);
        }

        private VirtualGroupConfiguration(VirtualGroupConfiguration source)
        {
            // Fields are copied directly rather than through the setters, so building a clone
            // raises no change events.
            _enabled = source._enabled;
            _scale = source._scale;
            _scalingConfiguration = (ScalingConfiguration)source._scalingConfiguration.Clone();
        }


        #endregion

        /// <summary>
        /// Each setter raises its own event only if the value differs. On a DefaultConfiguration, a
        /// disabled source makes the first assignment throw, leaving the scaling configuration and
        /// Scale unchanged.
        /// </summary>
        public void Update(VirtualGroupConfiguration configuration)
        {
            Enabled = configuration.Enabled;
            ScaleConfiguration = configuration.ScaleConfiguration;
            Scale = configuration.Scale;
        }

        #region Implementation of ICloneable

        public Object Clone()
        {
            return new VirtualGroupConfiguration(this);
        }

        #endregion
    }

    /// <summary>
    /// Default scaling configuration
    /// </summary>
    public class DefaultConfiguration : VirtualGroupConfiguration
    {
        /// <summary>
        /// Gets or sets value that shows if this scalig group is active
        /// </summary>
        public override bool Enabled
        {
            get
            {
                return true;
            }
            set
            {
                // Setting true is accepted and ignored; only false throws.
                if(!value) throw new InvalidOperationException("Enabled is read-only for default configuration");
            }
        }

        #region Ctors

        internal  DefaultConfiguration()
            :base(null)
        {
        }

        internal DefaultConfiguration(ScalingConfiguration scalingConfiguration)
            : base(scalingConfiguration)
        { 
        }
        #endregion
    }
}
