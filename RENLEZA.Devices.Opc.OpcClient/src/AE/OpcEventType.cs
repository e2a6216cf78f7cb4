namespace RENLEZA.Devices.Opc.OpcClient.AE
{
    /// <summary>
    /// Kind of an OPC alarms and events notification (see <see cref="OpcEventUtil.ConvertEventType"/>).
    /// </summary>
    public enum OpcEventType
    {
        Simple,
        Tracking,
        Condition,
    }
}
