using RENLEZA.Devices.Opc.OpcClient.Opc.Ae;

namespace RENLEZA.Devices.Opc.OpcClient.AE
{
  /// <summary>
  /// Holds data about OPC condition.
  /// </summary>
  public class OpcConditionData
  {
    private readonly OpcEvent opcEvent;

    /// <summary>
    /// OPC event that this condition refers to.
    /// </summary>
    public OpcEvent OpcEvent
    {
      get { return opcEvent; }
    }

    /// <summary>
    /// Condition state.
    /// </summary>
    internal Condition ConditionState { get; private set; }

    /// <summary>
    /// Event's condition state,
    /// <see cref="OpcEvent.NewState"/>.
    /// </summary>
    internal OpcEventConditionState EventConditionState
    {
      get { return (OpcEventConditionState) opcEvent.NewState; }
    }

    /// <summary>
    /// Whether a condition is enabled or not, 
    /// <see cref="OpcRcw.Ae.OPCCONDITIONSTATE.wState"/>.
    /// </summary>
    public bool IsConditionEnabled
    {
      get
      {
        OpcEventConditionState state = EventConditionState;
        return ( state & OpcEventConditionState.Enabled ) == OpcEventConditionState.Enabled;
      }
    }

    /// <summary>
    /// Whether the condition is active or not, 
    /// <see cref="OpcRcw.Ae.OPCCONDITIONSTATE.wState"/>.
    /// </summary>
    public bool IsConditionActive
    {
      get
      {
        OpcEventConditionState state = EventConditionState;
        return ( state & OpcEventConditionState.Active ) == OpcEventConditionState.Active;
      }
    }

    /// <summary>
    /// Whether the condition is acknowledged or not, 
    /// <see cref="OpcRcw.Ae.OPCCONDITIONSTATE.wState"/>.
    /// </summary>
    public bool IsAcknowledged
    {
      get
      {
        OpcEventConditionState state = EventConditionState;
        return ( state & OpcEventConditionState.Acknowledged ) == OpcEventConditionState.Acknowledged;
      }
    }

    /// <summary>
    /// Constructs object.
    /// </summary>
    /// <param name="opcEvent">OPC event that this condition refers to.</param>
    /// <param name="conditionState">Condition state.</param>
    internal OpcConditionData( OpcEvent opcEvent, Condition conditionState )
    {
      this.opcEvent = opcEvent;
      ConditionState = conditionState;
    }
  }
}
