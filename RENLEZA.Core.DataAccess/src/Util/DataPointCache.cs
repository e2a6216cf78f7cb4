using System.Linq;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Util;

namespace RENLEZA.Core.DataAccess.Util
{
	/// <summary>
	/// A datapoint cache has a set size, which will store recently used datapoints, while discarding unused ones.
	/// It is only useful for sequences of retrieved datapoints (for instance when browsing a server tree)
	/// </summary>
	internal class DataPointCache
	{
		private const int MaxCacheSize	= 80;
		
		private readonly DataPointDescriptorCollection	_cache = new DataPointDescriptorCollection();

		public IDataPointDescriptor TryGetDataPoint( int dataPointId ) {
			lock ( _cache ) {
				IDataPointDescriptor info = _cache.TryGetByKey( dataPointId );
				if ( info != null )
					MarkAsRecentlyUsed( info );
				return info;
			}
		}

		public IDataPointDescriptor TryGetDataPoint( string qualifiedName ) {
			lock ( _cache ) {
				IDataPointDescriptor info = _cache.SingleOrDefault( p => p.QualifiedName == qualifiedName );
				if ( info != null )
					MarkAsRecentlyUsed( info );
				return info;
			}
		}

		public void AddItem( IDataPointDescriptor descriptor ) {
			lock ( _cache ) {
				MarkAsRecentlyUsed( descriptor );

				if ( _cache.Count > MaxCacheSize )
					_cache.RemoveAt( _cache.Count - 1 );
			}
		}

		private void MarkAsRecentlyUsed( IDataPointDescriptor descriptor ) {
			_cache.Remove( descriptor.DataPointId );
			_cache.Insert( 0, descriptor );
		}
	}
}
