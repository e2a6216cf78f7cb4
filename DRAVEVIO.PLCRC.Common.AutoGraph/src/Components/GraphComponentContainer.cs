/*
 * Extends a graph component with child components, which it exposes through GraphComponents and
 * through enumeration. Every drawing phase is passed on to each child. The container prepares and
 * draws itself before its children, but runs its own post-draw after theirs, so its gesture
 * feedback lands on top. Under gathers hits from the children before adding the container itself.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Components
{
    /// <summary>
    /// base type for the containers operating over primitive graphic components
    /// </summary>
    /// <remarks>
    /// use container when you need to draw to different layers with <see cref="Graph"/>
    /// which contains the <see cref="PrimaryCanvasPlugin"/> and <see cref="OverlappingCanvasPlugin"/>
    /// containers, taking care of the specific type of drawing
    /// </remarks>
    /// <seealso cref="PrimaryCanvasPlugin"/>
    /// <seealso cref="OverlappingCanvasPlugin"/>
    public abstract class GraphComponentContainer : GraphComponent, IEnumerable<GraphComponent>
    {
        protected GraphComponentContainer(GraphComponentContainer parent)
            : base(parent)
        {
        }

        /// <summary>
        /// gets the enumeration of component collection
        /// </summary>
        protected virtual IEnumerable<GraphComponent> GraphComponents
        {
            // Empty by default, so a container without an override behaves like a single
            // component.
            get { return Enumerable.Empty<GraphComponent>(); }
        }

        #region Evaluation
        /// <summary>
        /// pre-drawing phase of the container evaluation
        /// </summary>
        /// <param name="canvas">canvas for drawing informations</param>
        internal override void PreDraw(ICanvas canvas)
        {
            // Parent layout runs first, so children can read bounds that the parent set during
            // this pass.
            base.PreDraw(canvas);
            foreach (var component in GraphComponents)
                component.PreDraw(canvas);
        }
        /// <summary>
        /// drawing phase of the container evaluation
        /// </summary>
        /// <param name="canvas">canvas for drawing informations</param>
        internal override void Draw(ICanvas canvas)
        {
            base.Draw(canvas);
            foreach (var component in GraphComponents)
                component.Draw(canvas);
        }
        /// <summary>
        /// post-drawing phase of the container evaluation
        /// </summary>
        /// <param name="canvas">canvas for drawing informations</param>
        internal override void PostDraw(ICanvas canvas)
        {
            // Children first, then base, so the container's action presenters are painted over its
            // children.
            foreach (var component in GraphComponents)
                component.PostDraw(canvas);
            base.PostDraw(canvas);
        }
        #endregion

        internal override IEnumerable<GraphComponent> Under(Point p)
        {
            // Children are searched in reverse drawing order, so hits from the last drawn,
            // visually topmost child come first. For children A then B, both hit at p, the result
            // starts with B's nested hits and then A's.
            var actual = GraphComponents.Reverse().SelectMany(g => g.Under(p));
            // The container joins the result only when its own HitTest passes, after the hits of
            // its children.
            return HitTest(p) ? actual.ConcatSingle(this) : actual;
        }

        public IEnumerator<GraphComponent> GetEnumerator()
        {
            // Enumeration yields the same sequence that the drawing phases walk.
            return GraphComponents.GetEnumerator();
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
