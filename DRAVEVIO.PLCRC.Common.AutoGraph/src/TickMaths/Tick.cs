/*
 * Immutable tick holding its axis position, label text, element kind (first, regular or last) and
 * major or minor type, all set only by the constructor.
 */
namespace DRAVEVIO.PLCRC.Common.AutoGraph.TickMaths
{
  public class Tick
  {
    public Tick(double position, string label, TickElement element, TickType tickType)
    {
      Position = position;
      Element = element;
      TickType = tickType;
      Label = label;
    }

    public TickType TickType { get; private set; }

    public TickElement Element { get; private set; }

    public string Label { get; private set; }

    public double Position { get; private set; }
  }
}
