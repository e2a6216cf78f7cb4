using RENLEZA.Core.Platform;

namespace RENLEZA.Core.DataAccess.Util
{
    internal class GroupModelCache : DataModelStore
    {
        /// <summary>
        /// Don't store data in this model.
        /// </summary>
        protected override void ProcessDataPoints(IDataPointGroup processedGroup, DataPointDescriptorCollection dataPoints, IDataPointGroup mainGroup)
        {
        }
    }
}
