using System;
using FluentValidation;
using DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Model;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Steps.ViewModels
{
    public partial class CredentialsValidator
    {
        public CredentialsValidator(ITicketsStore ticketsStore)
        {
            if (ticketsStore == null) throw new ArgumentNullException("ticketsStore");
            _ticketsStore = ticketsStore;

            RuleFor(credentials => credentials).Custom((credentials, context) =>
            {
                var failure = CheckCredentials(credentials);
                if (failure != null) context.AddFailure(failure);
            });
        }
    }
}
