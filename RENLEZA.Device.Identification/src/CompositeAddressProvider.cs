/*
 * Chains several address providers. GetAddress asks each provider's validator, in enumeration
 * order, and lets the first one that accepts the input build the URIs. Validator reports whether
 * any provider would accept the input.
 */
namespace RENLEZA.Device.Identification
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class CompositeAddressProvider : IDeviceAddressProvider
    {
        private readonly IEnumerable<IDeviceAddressProvider> _addressProviders;
        private readonly CompositeValidator _validator;

        public CompositeAddressProvider(IEnumerable<IDeviceAddressProvider> addressProviders)
        {
            if (addressProviders == null)
            {
                throw new ArgumentNullException("addressProviders");
            }

            this._addressProviders = addressProviders;
            // Select is lazy, so the composite validator reads the provider sequence again on
            // every Validate call. It accepts exactly the inputs that GetAddress can convert.
            this._validator = new CompositeValidator(this._addressProviders.Select(provider => provider.Validator));
        }

        public IEnumerable<Uri> GetAddress(string pattern, int port)
        {
            foreach (IDeviceAddressProvider addressProvider in this._addressProviders)
            {
                if (addressProvider.Validator.Validate(pattern))
                {
                    // Once one provider accepts, the later ones are never asked, so enumeration
                    // order decides which format wins.
                    return addressProvider.GetAddress(pattern, port);
                }
            }

            // When no provider accepts the input, the result is an empty sequence rather than an
            // exception.
            return Enumerable.Empty<Uri>();
        }

        public IDeviceAddressValidator Validator 
        {
            get { return this._validator; }
        }
    }
}
