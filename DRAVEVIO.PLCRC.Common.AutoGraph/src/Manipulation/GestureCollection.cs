/*
 * Ordered list of the gestures attached to one graph component, remembering that component as its
 * owner.
 */
using System.Collections.ObjectModel;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation
{
    public class GestureCollection : Collection<Gesture>
    {
        private readonly GraphComponent owner;

        public GestureCollection(GraphComponent owner)
        {
            this.owner = owner;
        }
    }
}
