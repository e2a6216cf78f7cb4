using System;
using System.Globalization;
using System.Net;
using PECConfigurator.BL.TargetConfigurationElements;

namespace PECConfigurator.BL.Validation
{
    /// <summary>Validates argument values by the type and range of their argument element.</summary>
    public class DefaultValidator : IValidator
    {
        public void Validate(string value, object item)
        {
            var argInt = item as ArgInt;
            if (argInt != null)
            {
                var number = long.Parse(value, CultureInfo.InvariantCulture);
                if ((argInt.Min != null && number < argInt.Min.Value) || (argInt.Max != null && number > argInt.Max.Value))
                    throw new ArgumentOutOfRangeException("value", value, "Value out of range");
                return;
            }
            var argDouble = item as ArgDouble;
            if (argDouble != null)
            {
                var number = double.Parse(value, CultureInfo.InvariantCulture);
                if ((argDouble.Min != null && number < argDouble.Min.Value) || (argDouble.Max != null && number > argDouble.Max.Value))
                    throw new ArgumentOutOfRangeException("value", value, "Value out of range");
                return;
            }
            if (item is ArgBool)
            {
                bool.Parse(value);
                return;
            }
            if (item is ArgIP)
            {
                IPAddress.Parse(value);
            }
        }
    }
}
