#region Using Directives

using System;

#endregion

namespace RENLEZA.Core.Exceptions
{
  #region Usings

  #endregion

  /// <summary>
  /// Exception
  /// </summary>
  public class CircularGroupReferenceException : Exception
  {
    /// <summary>
    /// Initilizes a new instance of this exception.
    /// </summary>
    /// <param name="message">The message of this exception.</param>
    public CircularGroupReferenceException(string message)
      : base(message)
    {
    }
  }
}
