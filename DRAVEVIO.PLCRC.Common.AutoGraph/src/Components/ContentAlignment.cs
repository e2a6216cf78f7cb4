using System;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Components
{
  [Flags]
  public enum ContentAlignment
  {
    /// <summary>
    /// The content is vertically top aligned.
    /// </summary>
    Top = 0x0002,
    /// <summary>
    /// The content is vertically bottom aligned.
    /// </summary>
    Bottom = 0x0004,
    /// <summary>
    /// The content is vertically middle aligned.
    /// </summary>
    Middle = 0x0008,
    /// <summary>
    /// The content is horizontally left aligned.
    /// </summary>
    Left = 0x0010,
    /// <summary>
    /// The content is horizontally right aligned.
    /// </summary>
    Right = 0x0020,
    /// <summary>
    /// The content is horizontally aligned at the center.
    /// </summary>
    Center = 0x0040,
    MiddleLeft = Middle | Left,
    MiddleCenter = Middle | Center,
    BottomLeft = Bottom | Left,
    BottomRight = Bottom | Right
  }
}
