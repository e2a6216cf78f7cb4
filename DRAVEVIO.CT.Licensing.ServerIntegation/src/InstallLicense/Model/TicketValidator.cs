/*
 * A FluentValidation validator for raw ticket text. A string passes only if splitting on hyphens,
 * with empty segments dropped, gives exactly five segments of exactly five characters each. Any
 * other string adds one failure with an empty property name and the resource message.
 */
using System;
using System.Linq;
using FluentValidation;
using FluentValidation.Results;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Model
{
    public class TicketValidator : AbstractValidator<string>
    {
        public TicketValidator()
        {
            RuleFor(ticketText => ticketText).Custom((ticketText, context) =>
            {
                var failure = Magiccheck(ticketText);
                if (failure != null) context.AddFailure(failure);
            });
        }

        private bool Magic(string ticketText)
        {
            // Null input throws instead of being reported as a validation failure.
            if (ticketText == null) throw new ArgumentNullException("ticketText");
            var ticketParts = ticketText.Split(new[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
            if (ticketParts.Length != 5)
            {
                return false;
            }
            // For example, "ABCDE-FGHIJ-KLMNO-PQRST-UVWXY" passes, but
            // "ABCDE-FGHIJ-KLMNO-PQRST-UVWX" fails here because its last segment has four
            // characters.
            if (ticketParts.Any(part => part.Length != 5))
            {
                return false;
            }
            return true;
        }

        private ValidationFailure Magiccheck(string ticketText)
        {
            if (!Magic(ticketText))
            {
                return new ValidationFailure("", Properties.Resources.ticketfail);
            }
            return null;
        }
    }
}
