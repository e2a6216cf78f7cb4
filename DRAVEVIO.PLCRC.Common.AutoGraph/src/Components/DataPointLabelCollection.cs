/*
 * Holds Label components bound to a parent container; only this assembly can create one.
 */
namespace DRAVEVIO.PLCRC.Common.AutoGraph.Components
{
    public class DataPointLabelCollection : ComponentCollection<Label>
    {
        internal DataPointLabelCollection(
            GraphComponentContainer parent)
            : base(parent)
        {
        }
    }
}
