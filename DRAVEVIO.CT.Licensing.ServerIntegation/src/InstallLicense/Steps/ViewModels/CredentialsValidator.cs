/*
 * Validator for credentials that checks them by attempting a ticket listing.
 */
using System;
using FluentValidation;
using FluentValidation.Results;
using DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Model;
using Properties=DRAVEVIO.CT.Licensing.ServerIntegation.Properties;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Steps.ViewModels
{
    public partial class CredentialsValidator : AbstractValidator<Credentials>
    {
        private readonly ITicketsStore _ticketsStore;

        /// <summary>
        /// Any exception from ListTickets becomes a failure with an empty property name and the
        /// bad-credentials resource text. A successful listing returns null.
        /// </summary>
        private ValidationFailure CheckCredentials(Credentials credentials)
        {
            try
            {
                _ticketsStore.ListTickets(credentials);
            }
            catch (Exception)
            {
                return new ValidationFailure(string.Empty, Properties.Resources.LicensingBadCredentialsError);
            }
            return null;
        }
    }
}
