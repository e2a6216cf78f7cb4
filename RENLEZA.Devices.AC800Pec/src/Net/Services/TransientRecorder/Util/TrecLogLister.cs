using System.Collections.Generic;
using System.Linq;
using RENLEZA.Devices.AC800Pec.Net.PecTime;
using RENLEZA.Devices.AC800Pec.Net.Simulink;
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
using RENLEZA.Devices.Services.TransientRecorder;

namespace RENLEZA.Devices.AC800Pec.Net.Services.TransientRecorder.Util
{
    /// <summary>
    /// Lists the logs (records in memory and files) the transient recorders of a controller hold, from the recorder
    /// blocks the controller lists. Browsing leaves out the logs of hidden recorders; the auto read lists the logs of
    /// the recorders it is given.
    /// </summary>
    internal class TrecLogLister
    {
        private const long MicroSecondsToTicks = 10;

        private readonly PecManager _pecManager;
        private readonly SimulinkServiceHandler _serviceHandler;
        private readonly HiddenTrecsReader _hiddenTrecsReader;

        public TrecLogLister(PecManager pecManager, SimulinkServiceHandler serviceHandler, HiddenTrecsReader hiddenTrecsReader)
        {
            _pecManager = pecManager;
            _serviceHandler = serviceHandler;
            _hiddenTrecsReader = hiddenTrecsReader;
        }

        public void GetTrecLogList(uint recorderId, TrecLogInformationHandler callback)
        {
            _serviceHandler.ListAllTransientRecorderBlocks(recorders =>
            {
                TransRec block = (recorders ?? new TransRec[0]).FirstOrDefault(r => r.StaticConfig.uiRecorderId == recorderId && !IsHidden(r));
                ITrecManager manager = _pecManager.ServiceProvider.TryGetDeviceService<ITrecManager>();
                ITransientRecorder recorder = manager == null ? null : manager.GetRecorders().FirstOrDefault(r => r.RecorderId == recorderId);
                callback(recorder, block == null ? new TrecLogInformationCollection(_pecManager.DeviceId, (int)recorderId) : GetLogInformation(block));
            }, _pecManager.GetConfiguration().IsProductionEnvironment);
        }

        public void GetAllTrecsLogList(ITrecManager manager, RecorderBrowseHandler callback)
        {
            _serviceHandler.ListAllTransientRecorderBlocks(recorders =>
                callback(manager, (recorders ?? new TransRec[0]).Where(r => !IsHidden(r))
                    .ToDictionary(r => (int)r.StaticConfig.uiRecorderId, GetLogInformation)),
                _pecManager.GetConfiguration().IsProductionEnvironment);
        }

        public void GetMultipleTrecLogList(TransientRecorderCollection recorders, TrecMultipleLogInformationHandler callback)
        {
            _serviceHandler.ListAllTransientRecorderBlocks(blocks =>
            {
                var listed = new List<ITransientRecorder>();
                var infos = new List<TrecLogInformationCollection>();
                foreach (ITransientRecorder recorder in recorders)
                {
                    TransRec block = (blocks ?? new TransRec[0]).FirstOrDefault(r => r.StaticConfig.uiRecorderId == recorder.RecorderId);
                    if (block != null)
                    {
                        listed.Add(recorder);
                        infos.Add(GetLogInformation(block));
                    }
                }
                callback(listed, infos);
            }, _pecManager.GetConfiguration().IsProductionEnvironment);
        }

        private bool IsHidden(TransRec block)
        {
            return _hiddenTrecsReader.IsHiddenTrec(block.StaticConfig.sRecorderName);
        }

        private TrecLogInformationCollection GetLogInformation(TransRec block)
        {
            var infos = new TrecLogInformationCollection(_pecManager.DeviceId, (int)block.StaticConfig.uiRecorderId);
            uint sampleTime = block.SampleConfig.uiNumDec * block.StaticConfig.uiRecorderSampleTime;
            foreach (TransRecRecordHeaderShort record in block.Records ?? new TransRecRecordHeaderShort[0])
            {
                var info = new TrecLogInformation
                {
                    DeviceId = _pecManager.DeviceId,
                    RecorderId = (int)record.uiRecorderId,
                    FileId = (int)record.uiFileNumber,
                    SamplingInterval = (int)sampleTime,
                    LogSize = block.SampleConfig.uiNumSamples,
                    TriggerTime = PecDateTimeConverter.PecTimestampToLocalTime(record.dTriggerTime)
                };
                info.FirstTimestamp = info.TriggerTime.AddTicks(-(long)block.SampleConfig.uiNumPretrig * sampleTime * MicroSecondsToTicks).ToLocalTime();
                info.LastTimestamp = info.TriggerTime.AddTicks(((long)block.SampleConfig.uiNumSamples - block.SampleConfig.uiNumPretrig) * sampleTime * MicroSecondsToTicks).ToLocalTime();
                if (!infos.Contains(info.FileId))
                {
                    infos.Add(info);
                }
            }
            return infos;
        }
    }
}
