using System;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Framework.Plugins.ResourceAccessAssessors;

namespace RENLEZA.Framework.Plugins.Editors
{
    /// <summary>
    /// Writes parameter values through the data provider and keeps the values before the edits in the
    /// <see cref="ParametersCache"/> under <see cref="CacheId"/>; the assessor decides which parameters may be edited.
    /// </summary>
    public class RevertibleParametersEditor : IRevertibleParametersEditor
    {
        private readonly ParametersCache _cache;
        private readonly IResourceAccessAssessor<IDataPointDescriptor> _assessor;

        public RevertibleParametersEditor(ParametersCache cache, IResourceAccessAssessor<IDataPointDescriptor> assessor)
        {
            if (cache == null)
            {
                throw new ArgumentNullException("cache");
            }
            if (assessor == null)
            {
                throw new ArgumentNullException("assessor");
            }
            _cache = cache;
            _assessor = assessor;
        }

        public string CacheId { get; set; }

        public IDeviceDataProvider DataProvider { get; set; }

        public bool IsEditable(IDataPointDescriptor descriptor)
        {
            return DataProvider != null && _assessor.CanAccess(descriptor);
        }

        public void EditValue(IDataPointDescriptor descriptor, object newValue, object oldValue)
        {
            _cache.SaveValue(CacheId, descriptor.DataPointId, oldValue);
            DataProvider.WriteDataPoint(descriptor, newValue);
        }

        public bool CanRevert(IDataPointDescriptor descriptor)
        {
            object value;
            return IsEditable(descriptor) && _cache.TryGetValue(CacheId, descriptor.DataPointId, out value);
        }

        public object GetSavedValue(IDataPointDescriptor descriptor)
        {
            object value;
            return _cache.TryGetValue(CacheId, descriptor.DataPointId, out value) ? value : null;
        }

        public void Revert(IDataPointDescriptor descriptor)
        {
            object value;
            if (!_cache.TryGetValue(CacheId, descriptor.DataPointId, out value))
            {
                return;
            }
            if (DataProvider.WriteDataPoint(descriptor, value))
            {
                _cache.Remove(CacheId, descriptor.DataPointId);
            }
        }
    }
}
