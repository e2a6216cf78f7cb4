/*
 * Access filter for data point items. Items that the inner DataPointFilter rejects pass as valid.
 * Every other item is valid only when the injected assessor grants access to its descriptor.
 */
using System;
using RENLEZA.Core.Platform;
using RENLEZA.Framework.Plugins.ResourceAccessAssessors;

namespace DRAVEVIO.CT.Common.WinForms.Parameters.Filter
{
    internal class DataPointDescriptorRolesFilter : IFilter<UI.IDataPointItem>
    {
        private readonly IResourceAccessAssessor<IDataPointDescriptor> _assessor;
        private readonly DataPointFilter _dataPointFilter = new DataPointFilter();

        public DataPointDescriptorRolesFilter(IResourceAccessAssessor<IDataPointDescriptor> assessor)
        {
            if (assessor == null) { throw new ArgumentNullException("assessor"); }
            
            _assessor = assessor;
        }

        public bool IsItemValid(UI.IDataPointItem item)
        {
            // Note the inversion: failing DataPointFilter returns true, so only items that
            // DataPointFilter accepts reach the assessor check.
            if (!_dataPointFilter.IsItemValid(item)) { return true; }

            return _assessor.CanAccess(item.DataPointDescriptor);
        }
    }
}
