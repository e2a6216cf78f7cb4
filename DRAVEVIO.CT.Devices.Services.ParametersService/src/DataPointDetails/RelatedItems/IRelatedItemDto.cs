/*
 * Common shape of a related item entry: just its name.
 */
namespace DRAVEVIO.CT.Devices.Services.ParametersService.DataPointDetails.RelatedItems
{
    public interface IRelatedItemDto
    {
        string Name { get; }
    }
}
