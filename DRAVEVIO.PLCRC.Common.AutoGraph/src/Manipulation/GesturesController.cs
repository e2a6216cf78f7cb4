/*
 * Tracks one mouse gesture from press to release and dispatches it to the gestures of the
 * component under the pointer. BeginGesture clears the history, picks the target by hit-testing
 * the component tree, and records the first event; ProcessGesture appends further events and calls
 * Acting on matching gestures' actions, then repaints; EndGesture appends the final event, calls
 * Act, and resets. Matching gestures are re-evaluated on every event because CanAct depends on the
 * growing history.
 */
using System.Collections.Generic;
using System.Linq;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation
{
    class GesturesController
    {
        private readonly GraphComponentContainer root;
        private readonly List<GestureInfo> history = new List<GestureInfo>();
        private GraphComponent activeComponent;

        public IEnumerable<GestureInfo> History
        {
            get { return history; }
        }

        public bool IsProcessed { get; private set; }

        public GesturesController(GraphComponentContainer root)
        {
            this.root = root;
        }

        public void BeginGesture(GestureInfo gestureInfo)
        {
            history.Clear();

            // The queue lists children before their parents, so the deepest component whose
            // HitTest passes becomes the target; null means no gesture will match.
            activeComponent = BuildBubblingQueue(root).FirstOrDefault(x => x.HitTest(gestureInfo.Location));
            IsProcessed = true;

            ProcessGesture(gestureInfo);
        }

        public void ProcessGesture(GestureInfo gestureInfo)
        {
            if (!CanProcessGesture(gestureInfo))
                return;

            history.Add(gestureInfo);
            ProcessGestures();
        }

        private bool CanProcessGesture(GestureInfo gestureInfo)
        {
            if (IsProcessed == false)
                return false;

            // Mouse moves are recorded only after a MouseDown is in the history, so hovering alone
            // never starts a drag.
            if (gestureInfo.Action == GestureAction.MouseMove)
                return history.Any(x => x.Action == GestureAction.MouseDown);

            return true;
        }

        public void EndGesture(GestureInfo gestureInfo)
        {
            // The final event is added without the CanProcessGesture check so Act always sees the
            // release; with no target the history is simply cleared.
            history.Add(gestureInfo);
            RunGestures();

            history.Clear();

            IsProcessed = false;
        }

        private void ProcessGestures()
        {
            foreach (var action in GetActiveGestures().SelectMany(gesture => gesture.Actions))
                action.Acting(history);

            root.Invalidate();
        }

        private void RunGestures()
        {
            foreach (var action in GetActiveGestures().SelectMany(gesture => gesture.Actions))
                action.Act(history);

            activeComponent = null;
        }

        private IEnumerable<Gesture> GetActiveGestures()
        {
            if (activeComponent != null && history.Any())
            {
                return activeComponent.Gestures.Where(x => x.CanAct(history));              
            }

            return Enumerable.Empty<Gesture>();
        }

        static IEnumerable<GraphComponent> BuildBubblingQueue(IEnumerable<GraphComponent> node)
        {
            foreach (var component in node)
            {
                // A component that is itself a container is expanded first, e.g. root, Graph,
                // Viewport yields the viewport's children, then Viewport, then Graph; the root
                // itself is never yielded.
                if (component is IEnumerable<GraphComponent>)
                {
                    foreach (var child in BuildBubblingQueue((IEnumerable<GraphComponent>)component))
                        yield return child;
                }

                yield return component;
            }
        }
    }
}
