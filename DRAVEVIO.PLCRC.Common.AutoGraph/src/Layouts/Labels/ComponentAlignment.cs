/*
 * Bit flags for alignment. Middle combines Top and Bottom, Center combines Left and Right, and In
 * sits apart.
 */
using System;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Layouts.Labels
{
  [Flags]
  public enum ComponentAlignment
  {
    In = 0x0001,
    Top = 0x0002,
    Bottom = 0x0004,
    Left = 0x0008,
    Right = 0x0010,
    Middle = Top | Bottom,
    Center = Left | Right
  }
}
