/*
 * Combines validators so that an address passes when at least one of them accepts it. Checking
 * stops at the first acceptance, and an empty set rejects every address.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RENLEZA.Device.Identification
{
    public class CompositeValidator : IDeviceAddressValidator
    {
        private readonly IEnumerable<IDeviceAddressValidator> _validator;

        public CompositeValidator(IEnumerable<IDeviceAddressValidator> validator)
        {
            if (validator == null)
            {
                throw new ArgumentNullException("validator");
            }

            this._validator = validator;
        }

        public bool Validate(string address)
        {
            return this._validator.Any(validator => validator.Validate(address));
        }
    }
}
