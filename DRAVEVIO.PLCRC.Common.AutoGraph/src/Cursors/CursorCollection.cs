/*
 * Collection of cursors attached to a Graph; it adds no members beyond the constructor passing the
 * graph to ComponentCollection.
 */
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Cursors
{
	/// <summary>	Collection of cursors. </summary>
	public class CursorCollection : ComponentCollection<SingleCursor>
	{
		internal CursorCollection(Graph parent) : base(parent)
		{
		}
	}
}
