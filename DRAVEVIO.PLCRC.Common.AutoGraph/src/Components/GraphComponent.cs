/*
 * Defines the base for every drawable chart part: it holds appearance state (font, foreground
 * color, visibility, bounds), a set of gestures and a reference to the owning container. Changes
 * to appearance send a repaint request up through the owner chain via Invalidate, so a part with
 * no owner requests nothing. A container drives each part through PreDraw, Draw and PostDraw, in
 * that order, on every pass. PreDraw prepares layout, Draw paints, and PostDraw paints any gesture
 * actions that present themselves. Hit testing combines visibility, bounds and the IsHitTestable
 * flag, and Under reports the part when a point hits it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation;
using DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation.Gestures;
using DRAVEVIO.PLCRC.Common.AutoGraph.TickMaths;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Components
{
    /// <summary>
    /// abstract representation of a graph component
    /// </summary>
    public abstract class GraphComponent
    {
        /// <summary>
        /// Starts true, so a new component is drawn and can be hit until it is hidden.
        /// </summary>
        private bool visible = true;
        private Font font;
        /// <summary>
        /// reference to the parent container
        /// </summary>
        protected GraphComponentContainer owner;
        /// <summary>
        /// Click and DoubleClick subscriptions are forwarded to these Event objects. Each one is
        /// built with this component and a factory for a gesture that accepts the left, right and
        /// middle buttons.
        /// </summary>
        private readonly Event clickEvent;
        private readonly Event doubleClickEvent;

        /// <summary>
        /// Private, so every component goes through the protected constructor and gets an owner
        /// argument; this one sets the shared defaults for all components.
        /// </summary>
        private GraphComponent()
        {
            clickEvent = new Event(this, () => new ClickGestures
                                              {
                                                  MouseButtons =
                                                      MouseButtons.Left | MouseButtons.Right | MouseButtons.Middle
                                              });

            doubleClickEvent = new Event(this, () => new DoubleClickGesture
                                                         {
                                                             MouseButtons =
                                                                 MouseButtons.Left | MouseButtons.Right |
                                                                 MouseButtons.Middle
                                                         });
            // Defaults come from the system font and the control text color, so components match
            // the surrounding UI until they are changed.
            font = SystemFonts.DefaultFont;
            ForeColor = SystemColors.ControlText;
            // Gestures exists before any derived constructor body runs, so derived constructors
            // can add gestures straight away, as Axis does.
            Gestures = new GestureCollection(this);
            IsHitTestable = true;
        }
        /// <summary>
        /// creates a new instance of the graph component 
        /// with support of child components
        /// </summary>
        /// <param name="parent">the owning container</param>
        protected GraphComponent(GraphComponentContainer parent)
            : this()
        {
            // May be null, as Axis passes it; Invalidate then does nothing until SetParent assigns
            // a container.
            owner = parent;
        }

        private System.ComponentModel.EventHandlerList events;
        /// <summary>
        /// list of component's events
        /// </summary>
        protected System.ComponentModel.EventHandlerList Events
        {
            // Created lazily on first access, so components that never use it carry no list.
            get { return events ?? (events = new System.ComponentModel.EventHandlerList()); }
        }

        /// <summary>
        /// occurs when the component is clicked
        /// </summary>
        public event EventHandler<MouseEventArgs> Click
        {
            add
            {
                // Subscriptions are stored on clickEvent; this accessor only forwards them.
                clickEvent.Occured += value;
            }
            remove
            {
                clickEvent.Occured -= value;
            }
        }
        /// <summary>
        /// occurs when the component is double clicked
        /// </summary>
        public event EventHandler<MouseEventArgs> DoubleClick
        {
            add
            {
                // Subscriptions are stored on doubleClickEvent; this accessor only forwards them.
                doubleClickEvent.Occured += value;
            }
            remove
            {
                doubleClickEvent.Occured -= value;
            }
        }

        /// <summary>
        /// actions bound to the component
        /// </summary>
        [Category("Actions")]
        public GestureCollection Gestures { get; private set; }


        /// <summary>
        /// gets or sets the font
        /// </summary>
        [Category("Appearance")]
        public Font Font
        {
            get
            {
                return font;
            }
            set
            {
                // The change flag and the old font are taken before assignment, so the previous
                // font can still be passed to OnFontChanged.
                var changed = value != font;
                var oldFont = font;
                font = value;
                if (changed)
                {
                    // OnFontChanged runs before Invalidate, so an override can adjust layout data
                    // before the repaint is requested; assigning the same font raises neither.
                    OnFontChanged(oldFont, value);
                    Invalidate();
                }
            }
        }

        private Color foreColor;
        /// <summary>
        /// gets or sets the foreground color
        /// </summary>
        [Category("Appearance")]
        public Color ForeColor
        {
            get
            {
                return foreColor;
            }
            set
            {
                // Assigning the current color is ignored, so no repaint is requested.
                if (foreColor != value)
                {
                    foreColor = value;
                    Invalidate();
                    
                }
            }
        }

        /// <summary>
        /// determines if the component is owned by a container
        /// </summary>
        [Browsable(false)]
        public bool IsOwned
        {
            get
            {
                return owner != null;
            }
        }

        /// <summary>
        /// gets or sets the context menu strip assigned to componenet or null
        /// </summary>
        [Category("Behavior")]
        public ContextMenuStrip ContextMenuStrip { get; set; }

        /// <summary>
        /// determines whether the component is visible or not
        /// </summary>
        [Category("Behavior")]
        public bool Visible
        {
            get { return visible; }
            set
            {
                // Invalidate is called before OnVisibleChanged; assigning the value the component
                // already has calls neither.
                var changed = value != visible;
                visible = value;
                if (changed)
                {
                    Invalidate();
                    OnVisibleChanged();
                }
            }
        }
        /// <summary>
        /// gets or sets the bounds of the component
        /// </summary>
        public virtual Rectangle Bounds { get; set; }

        /// <summary>
        /// invalidates a component
        /// </summary>
        public virtual void Invalidate()
        {
            // Without an owner the request is dropped; with one it is passed to the owner, which
            // by default passes it on to its own owner.
            if (owner != null)
            {
                owner.Invalidate();
            }
        }
        /// <summary>
        /// invalidates a component area
        /// </summary>
        /// <param name="area">the area to be invalidated</param>
        public virtual void Invalidate(Rectangle area)
        {
            // Same forwarding as the parameterless overload, limited to the given area; without an
            // owner the request is dropped.
            if (owner != null)
            {
                owner.Invalidate(area);
            }
        }

        public override string ToString()
        {
            return GetType().Name;
        }

        #region Event handlers
        /// <summary>
        /// implements the font changed logic
        /// </summary>
        /// <param name="oldFont">the font before change</param>
        /// <param name="newFont">the font after change</param>
        protected virtual void OnFontChanged(Font oldFont, Font newFont)
        {
        }

        /// <summary>
        /// informs the component in order to prepare it's layout for the next draw pass
        /// </summary>
        /// <param name="canvas"></param>
        protected virtual void PrepareComponentsLayout(ICanvas canvas)
        {
        }

        /// <summary>
        /// resolves the cursor to be presented
        /// </summary>
        /// <param name="location">the location of the cursor in the graph control</param>
        /// <returns><see cref="Cursor"/> type if specific cursor is resolved, <see cref="Cursors.Default"/> else</returns>
        public virtual Cursor ResolveCursor(Point location)
        {
            // Used by components with no special pointer behavior; Axis overrides this to show
            // cursors for its resize regions.
            return System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// informs the component that it has been assigned to a container
        /// </summary>
        internal virtual void SetParent(GraphComponentContainer parent)
        {
            // Reassigning the same container returns early; any other value, null included,
            // replaces the owner.
            if (owner == parent) return;
            owner = parent;
        }
        #endregion

        #region Evaluation
        /// <summary>
        /// pre-drawing phase of the container evaluation
        /// </summary>
        /// <param name="canvas">canvas for drawing informations</param>
        internal virtual void PreDraw(ICanvas canvas)
        {
            // Layout is prepared here so that Draw can rely on bounds computed for the current
            // pass.
            PrepareComponentsLayout(canvas);
        }
        /// <summary>
        /// drawing phase of the container evaluation
        /// </summary>
        /// <param name="canvas">canvas for drawing informations</param>
        internal virtual void Draw(ICanvas canvas)
        {
        }
        /// <summary>
        /// post-drawing phase of the container evaluation
        /// </summary>
        /// <param name="canvas">canvas for drawing informations</param>
        internal virtual void PostDraw(ICanvas canvas)
        {
            // Walks every action of every gesture and draws only those that implement
            // IActionPresenter and report CanDraw, so gesture feedback is painted after the
            // component itself.
            foreach (var actionPresenter in from action in Gestures from x in action.Actions
                                            let y = x as IActionPresenter
                                            where y != null
                                            where y.CanDraw()
                                            select y)
            {
                actionPresenter.Draw(canvas);
            }
        }
        #endregion
        /// <summary>
        /// determines whether the hit testing can be performed
        /// </summary>
        public bool IsHitTestable { get; set; }
        /// <summary>
        /// determines whether the point is present in the dedicated 
        /// bounds of the component
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public virtual bool HitTest(Point point)
        {
            // Hidden components never hit, whatever their bounds.
            if (!this.Visible) return false;
            return Bounds.Contains(point) && IsHitTestable;
        }
        /// <summary>
        /// the on-visible-changed event provider
        /// </summary>
        protected virtual void OnVisibleChanged()
        {
            
        }

        internal virtual IEnumerable<GraphComponent> Under(Point p)
        {
            // A plain component reports at most itself; containers override this to include their
            // children.
            return HitTest(p) ? new[] { this } : Enumerable.Empty<GraphComponent>();
        }
    }
}
