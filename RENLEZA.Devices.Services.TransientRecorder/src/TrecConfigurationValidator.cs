/*
 * Checks proposed transient recorder settings and returns a ValidationResult that holds error
 * messages, or one built with null when the value passes. The device and recorder ids are used
 * only in message text, while the minimum and maximum sampling intervals bound
 * ValidateSamplingInterval. Each method reports at most one error, for the first rule that is
 * broken.
 */
using RENLEZA.Framework.Plugins.Validators;

namespace RENLEZA.Devices.Services.TransientRecorder
{
    public class TrecConfigurationValidator
    {
        private readonly string _deviceId;
        private readonly int _recorderId;
        private readonly int _minSamplingInterval;
        private readonly long _maxSamplingInterval;

        public TrecConfigurationValidator(string deviceId, int recorderId,
            int minSamplingInterval, long maxSamplingInterval)
        {
            _deviceId = deviceId;
            _recorderId = recorderId;
            _minSamplingInterval = minSamplingInterval;
            _maxSamplingInterval = maxSamplingInterval;
        }

        public ValidationResult ValidateLogSize(long newLogSize)
        {
            // Zero fails along with negative values, so a log size must be at least 1.
            if (newLogSize <= 0)
            {
                return new ValidationResult(new[]
                {
                    "Number of samples should be grater than 0."
                });
            }
            return new ValidationResult(null);
        }

        public ValidationResult ValidatePreTriggerItemCount(long newPreTrigCount)
        {
            // Only negative values fail here, so a count of 0 passes.
            if (newPreTrigCount < 0)
            {
                return new ValidationResult(new[]
                {
                    "PreTriggerItem should be grater than 0."
                });
            }
            return new ValidationResult(null);
        }

        /// <summary>
        /// The checks run in order: negative, above the maximum, then not a multiple of the
        /// minimum. The first one that matches decides the message.
        /// </summary>
        public ValidationResult ValidateSamplingInterval(int newSamplingInterval)
        {
            if (newSamplingInterval < 0)
            {
                var s = Properties.Resources.Error_NegativeSamplingInterval;
                s = string.Format(s, newSamplingInterval, _recorderId, _deviceId);
                return new ValidationResult(new[] { s });
            }

            if (newSamplingInterval > _maxSamplingInterval)
            {
                var s = Properties.Resources.Error_SamplingIntervalAboveMaximum;
                s = string.Format(s, newSamplingInterval, _recorderId, _deviceId, _maxSamplingInterval);
                return new ValidationResult(new[] { s });
            }

            // The minimum acts as a step size rather than a lower bound. With a minimum of 50, 150
            // passes, 120 fails because 120 % 50 is 20, and 0 passes because 0 % 50 is 0. A
            // minimum of zero or less turns the check off.
            var multiple = _minSamplingInterval;
            if (multiple > 0 && (newSamplingInterval%multiple) > 0)
            {
                var s = Properties.Resources.Error_InvalidSamplingIntervalFactor;
                s = string.Format(s, newSamplingInterval, _recorderId, _deviceId, multiple);
                return new ValidationResult(new[] { s });
            }

            return new ValidationResult(null);
        }
    }
}
