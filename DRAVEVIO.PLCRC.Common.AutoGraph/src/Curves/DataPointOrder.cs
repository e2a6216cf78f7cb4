/*
 * Monotonic order of data points, with a sign that matches the direction and zero for neither.
 */
namespace DRAVEVIO.PLCRC.Common.AutoGraph.Curves
{
  internal enum DataPointOrder
  {
    Descending = -1,
    NotMonotonic = 0,
    Ascending = 1,
    
  }
}
