/*
 * Generic contract for writing a subject to a destination.
 */
namespace DRAVEVIO.CT.Plugins.DeviceDataCollection.Serializers
{
    public interface ISerializer<TSubject, TDestination>
    {
        void Serialize(TSubject subject, TDestination destination);
    }
}
