/*
 * Carries the recorder from before a change and the recorder after it to event handlers, with both
 * values fixed at construction and exposed read-only.
 */
using System;

namespace RENLEZA.Win.UI.TouchPanel.Modules.FastTrending
{
    internal class RecorderChangedEventArgs : EventArgs
    {
        readonly RENLEZA.Devices.Services.FastTrending.IFastTrendingRecorder _oldRecorder;
        readonly RENLEZA.Devices.Services.FastTrending.IFastTrendingRecorder _newRecorder;
        public RENLEZA.Devices.Services.FastTrending.IFastTrendingRecorder OldRecorder
        {
            get { return _oldRecorder; }
        }

        public RENLEZA.Devices.Services.FastTrending.IFastTrendingRecorder NewRecorder
        {
            get { return _newRecorder; }
        }

        /// <summary>
        /// Both arguments are stored exactly as given, null included, with no checks.
        /// </summary>
        public RecorderChangedEventArgs(RENLEZA.Devices.Services.FastTrending.IFastTrendingRecorder oldRecorder, RENLEZA.Devices.Services.FastTrending.IFastTrendingRecorder newRecorder)
        {
            _oldRecorder = oldRecorder;
            _newRecorder = newRecorder;
        }
    }
}
