/*
 * Pairs a standard ScrollBar with a SkinnedScrollBar built for it, horizontal when the control is
 * an HScrollBar and vertical otherwise. The constructor syncs the overlay once and then hooks six
 * scroll bar events. Visibility, location and resize events resync position and visibility;
 * enabled and value changes repaint; size changes do both. A skin change reruns the same sync, so
 * the overlay shows or hides with IsSkinActive.
 */
namespace Sunisoft.IrisSkin
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;


    /// <summary>
    /// Keeps a skinned SkinnedScrollBar overlay lying over a standard scroll bar, following its visibility,
    /// bounds and value.
    /// </summary>
    internal class ScrollBarSkin : BaseControlSkin
    {
        /// <summary>
        /// Overlay created once in the constructor and kept for the life of this skin; every
        /// handler works on this instance.
        /// </summary>
        private SkinnedScrollBar skinnedScrollBar;

        public ScrollBarSkin(Control control, SkinEngine engine) :
            base(control, engine)
        {
            ScrollBar scrollBar = (ScrollBar)control;
            if (control is HScrollBar)
            {
                skinnedScrollBar = new SkinnedScrollBar(scrollBar, engine, true);
            }
            else
            {
                skinnedScrollBar = new SkinnedScrollBar(scrollBar, engine, false);
            }
            // The first sync runs before the handlers are attached, so the overlay starts with the
            // right visibility and bounds even if no event fires.
            UpdateOverlay();
            scrollBar.VisibleChanged += new EventHandler(HandleVisibleChanged);
            scrollBar.SizeChanged += new EventHandler(HandleSizeChanged);
            scrollBar.LocationChanged += new EventHandler(HandleLocationChanged);
            scrollBar.Resize += new EventHandler(HandleResize);
            scrollBar.EnabledChanged += new EventHandler(HandleEnabledChanged);
            scrollBar.ValueChanged += new EventHandler(HandleValueChanged);
        }

        private void UpdateOverlay()
        {
            // Visible only when skinning is active, the scroll bar itself is visible and the
            // engine's SkinScrollBar option is on; bounds and z-order are updated only while
            // visible.
            skinnedScrollBar.Visible = IsSkinActive & control.Visible & skinEngine.SkinScrollBar;
            if (skinnedScrollBar.Visible)
            {
                // Inside a TableLayoutPanel, the panel's Left and Top are added to the scroll
                // bar's Bounds: a scroll bar at 10,20 in a panel at 100,50 gives overlay bounds at
                // 110,70. Any other parent uses the scroll bar's Bounds unchanged.
                if (control.Parent is TableLayoutPanel)
                {
                    Rectangle newRect = control.Bounds;
                    newRect.X += control.Parent.Left;
                    newRect.Y += control.Parent.Top;
                    skinnedScrollBar.Bounds = newRect;
                }
                else
                {
                    skinnedScrollBar.Bounds = control.Bounds;
                }

                // Raised to the front of its z-order on every sync while visible.
                skinnedScrollBar.BringToFront();
            }
        }

        private void HandleVisibleChanged(object sender, EventArgs e)
        {
            UpdateOverlay();
        }

        private void HandleSizeChanged(object sender, EventArgs e)
        {
            UpdateOverlay();
            // Size and value changes also repaint the overlay; moves and visibility
            // changes only reposition it.
            skinnedScrollBar.PaintToHandle();
        }

        private void HandleEnabledChanged(object sender, EventArgs e)
        {
            // Enabled changes repaint the overlay without resyncing its bounds.
            skinnedScrollBar.PaintToHandle();
        }

        private void HandleLocationChanged(object sender, EventArgs e)
        {
            UpdateOverlay();
        }

        private void HandleResize(object sender, EventArgs e)
        {
            UpdateOverlay();
        }

        private void HandleValueChanged(object sender, EventArgs e)
        {
            // Value changes repaint so the overlay reflects the new Value.
            skinnedScrollBar.PaintToHandle();
        }

        protected override void OnCurrentSkinChanged(object sender, SkinChangedEventArgs e)
        {
            // The base class handles the skin change first, then the overlay resyncs, so its
            // visibility follows the skin state after the change.
            base.OnCurrentSkinChanged(sender, e);
            UpdateOverlay();
        }
    }
}
