using RENLEZA.Core.Platform;

namespace RENLEZA.Framework.Plugins.ResourceAccessAssessors
{
    /// <summary>
    /// Grants access to the data points that can be written.
    /// </summary>
    public class DatapointWriteAssessor : IResourceAccessAssessor<IDataPointDescriptor>
    {
        public bool CanAccess(IDataPointDescriptor resource)
        {
            return resource.Access == DPAccess.ReadWrite || resource.Access == DPAccess.Write;
        }
    }
}
