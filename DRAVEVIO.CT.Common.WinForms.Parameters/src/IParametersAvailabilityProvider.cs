/*
 * A single yes/no query, CanStoreColdRetain, about whether cold-retain storing is possible.
 */
namespace DRAVEVIO.CT.Common.WinForms.Parameters
{
    public interface IParametersAvailabilityProvider
    {
        bool CanStoreColdRetain();
    }
}
