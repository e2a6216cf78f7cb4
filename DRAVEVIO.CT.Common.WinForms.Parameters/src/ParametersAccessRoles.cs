namespace DRAVEVIO.CT.Common.WinForms.Parameters
{
  public static class ParametersAccessRoles
  {
    /// <summary>
    /// Access rights for toggling the parameter view options
    /// </summary>
    public static readonly string[] ViewDataPoints = { "Parameters: View Parameter Values Level 1", "Parameters: View Parameter Values Level 2", "Parameters: View Parameter Values Level 3", "Parameters: View Parameter Values Level 4", "Parameters: View Parameter Values Level 5" };

    /// <summary>
    /// Access rights for editing dataPoints
    /// </summary>
    public const string EditDataPoints = "Parameters: Edit Parameter Values";
  }
}
