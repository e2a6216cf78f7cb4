/*
 * Credentials entry step whose properties read and write straight through to the shared
 * Credentials object, so edits reach the context immediately. IsValid is a quick local check,
 * while Execute runs the injected validator against those same credentials.
 */
using System;
using FluentValidation.Results;
using DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Model;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Steps.ViewModels
{
    internal class CredentialsViewModel : IInstallationStep
    {
        private readonly Credentials _credentials;
        private readonly FluentValidation.IValidator<Credentials> _validator;

        public CredentialsViewModel(Credentials credentials, FluentValidation.IValidator<Credentials> validator)
        {
            if (credentials == null) throw new ArgumentNullException("credentials");
            if (validator == null) throw new ArgumentNullException("validator");

            _credentials = credentials;
            _validator = validator;
        }

        public String UserName
        {
            get
            {
                return _credentials.UserName;
            }
            set
            {
                _credentials.UserName = value;
            }
        }

        public String UserPassword
        {
            get
            {
                return _credentials.UserPassword;
            }
            set
            {
                _credentials.UserPassword = value;
            }

        }

        public String CustomerName
        {
            get
            {
                return _credentials.CustomerName;
            }
            set
            {
                _credentials.CustomerName = value;
            }
        }

        public bool IsValid()
        {
            // Customer name is optional. Only user name and password must be non-empty, and
            // whitespace counts as filled.
            return !String.IsNullOrEmpty(UserName) && !String.IsNullOrEmpty(UserPassword);
        }

        public bool Execute()
        {
            // This result decides whether the step succeeds. With the ticket-listing validator, a
            // throwing store makes it false.
            return _validator.Validate(_credentials).IsValid;
        }
    }
}
