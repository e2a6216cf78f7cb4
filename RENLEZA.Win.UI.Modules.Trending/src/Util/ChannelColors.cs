/*
 * Maps a channel number to one of twelve fixed colours, wrapping around by modulo.
 */
using System.Drawing;

namespace RENLEZA.Win.UI.Modules.Trending.Util
{
  public static class ChannelColors
  {
    public static Color GetColor(int channelNumber)
    {
      // Channel 13 gives 13 % 12 = 1, which is Blue. A negative number gives a negative index, and
      // the array access throws.
      return Colors[channelNumber % Colors.Length];
    }

    private static readonly Color[] Colors = new[]
      {
        Color.Green,
        Color.Blue,
        Color.Indigo,
        Color.Red,
        Color.SteelBlue,
        Color.Chocolate,
        Color.DeepPink,
        Color.SeaGreen,
        Color.Yellow,
        Color.Orange,
        Color.DarkCyan,
        Color.DarkViolet
      };
  }
}
