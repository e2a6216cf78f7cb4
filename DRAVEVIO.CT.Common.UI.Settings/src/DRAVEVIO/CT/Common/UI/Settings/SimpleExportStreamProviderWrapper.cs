using System;

namespace DRAVEVIO.CT.Common.UI.Settings
{
	///<summary>
	/// Represents a simple <see cref="IExportStreamProvider"/> implementation
	/// providing the specified stream.
	///</summary>
	public class SimpleExportStreamProviderWrapper : IExportStreamProvider
	{
		private readonly System.IO.Stream _stream;

		///<summary>
		/// Initializes a new <see cref="SimpleExportStreamProviderWrapper"/> instance using the specified stream.
		///</summary>
		/// <param name="stream">The stream that shall be wrapped.</param>
		///<exception cref="ArgumentNullException"><paramref name="stream"/> is null.</exception>
		public SimpleExportStreamProviderWrapper(System.IO.Stream stream)
		{
			if (stream == null)
				throw new ArgumentNullException("stream");

			this._stream = stream;
		}

		#region Implementation of IExportStreamProvider

		/// <summary>
		/// Opens the export stream.
		/// </summary>
		/// <returns>Returns a writable stream used for exporting the configurations.</returns>
		public System.IO.Stream OpenExportStream()
		{
			return _stream;
		}

		#endregion
	}
}
