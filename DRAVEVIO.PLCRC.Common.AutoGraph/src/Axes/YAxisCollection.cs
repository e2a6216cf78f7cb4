/*
 * Holds a graph's y axes; removing an axis also removes its entry from the owner's curve
 * collection, so the owner must be a Graph.
 */
using System.Drawing.Design;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Axes
{
	public class YAxisCollection : ComponentCollection<YAxis>
	{
		internal YAxisCollection( GraphComponentContainer parent )
			: base( parent )
		{
		}

		protected override void RemoveItem( int index )
		{
			var existing = this[index];
			base.RemoveItem( index );
			if( existing == null )
				return;
			var g = (Graph)Owner;
			g.Curves.Remove( existing );
		}
	}
}
