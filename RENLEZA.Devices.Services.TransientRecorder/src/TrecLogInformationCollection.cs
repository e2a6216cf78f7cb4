/*
 * Keyed collection of transient recorder log information for one recorder of one device.
 */
using System;
using RENLEZA.Core.Util;

namespace RENLEZA.Devices.Services.TransientRecorder
{
    [Serializable]
    public class TrecLogInformationCollection : NumericallyKeyedCollection<ITrecLogInformation>
    {
        #region Private Members

        private readonly string deviceId;
        private readonly int recorderId;
        #endregion

        #region Public Members

        public string DeviceId
        {
            get { return deviceId; }
        }

        public int RecorderId
        {
            get { return recorderId; }
        }
        #endregion

        #region Constructors

        public TrecLogInformationCollection(string deviceId, int recorderId)
        {
            this.deviceId = deviceId;
            this.recorderId = recorderId;
        }
        #endregion

        #region Overriden Methods

        /// <summary>
        /// Each item's key is its FileId, so the numeric key used to look up entries is that file
        /// id and not a list position.
        /// </summary>
        protected override int GetKeyForItem(ITrecLogInformation item)
        {
            return item.FileId;
        }
        #endregion
    }
}
