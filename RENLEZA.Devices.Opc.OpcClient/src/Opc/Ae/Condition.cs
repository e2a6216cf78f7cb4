/*
 * Settable record of one condition's state, as returned by OpcServer.GetConditionState, which
 * gives null instead when the server throws NotImplementedException; OpcConditionData keeps it
 * beside its event.
 */
using System;

namespace RENLEZA.Devices.Opc.OpcClient.Opc.Ae
{
  internal class Condition
  {
    public short State { get; set; }
    public string Comment { get; set; }
    public string AcknowledgerId { get; set; }
    public DateTime CondLastActive { get; set; }
    public DateTime CondLastInactive { get; set; }
    public DateTime SubCondLastActive { get; set; }
    public DateTime LastAckTime { get; set; }
    public string ActiveSubConditionDescription { get; set; }
    public int ActiveSubConditionSeverity { get; set; }
    public string ActiveSubConditionDefinition { get; set; }
    public string ActiveSubConditionName { get; set; }
    public int Quality { get; set; }
  }
}
