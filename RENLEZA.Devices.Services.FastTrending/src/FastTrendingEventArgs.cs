using System;

namespace RENLEZA.Devices.Services.FastTrending
{
	/// <summary>
	/// Basic event arguments for fast trending events.
	/// </summary>
	public class FastTrendingEventArgs : EventArgs
	{
		private readonly IFastTrendingRecorder _recorder;

		/// <summary>
		/// Gives the recorder that this event is about.
		/// </summary>
		public IFastTrendingRecorder Recorder
		{
			get { return _recorder; }
		}

		/// <summary>
		/// Intializes an instance of FastTrendingEventArgs.
		/// </summary>
		/// <param name="recorder">Recorder that this event is about.</param>
		public FastTrendingEventArgs(IFastTrendingRecorder recorder)
		{
			if (recorder == null)
			{
				throw new ArgumentNullException("recorder");
			}
			_recorder = recorder;
		}
	}
}
