using System.Collections.Generic;
using System.Linq;

namespace RENLEZA.Framework.Plugins.Validators
{
    /// <summary>
    /// Outcome of a validation: valid when it holds no error.
    /// </summary>
    public class ValidationResult
    {
        public static readonly ValidationResult NoErrors = new ValidationResult(null);

        public ValidationResult(params string[] errors)
        {
            Errors = errors ?? new string[0];
        }

        public IEnumerable<string> Errors { get; private set; }

        public bool IsValid
        {
            get { return !Errors.Any(); }
        }
    }
}
