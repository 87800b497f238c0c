using System;
using System.Windows;
using System.Windows.Media;

namespace SimpleFrameworkWpfInterface
{
    /// <summary>
    /// WpfCanvas is a FrameworkElement that can contain child visual objects.
    /// </summary>
    public class WpfCanvas : FrameworkElement
    {
        public WpfCanvas()
        {
            // Lets drag-and-drop events reach this element so they can be passed on to the hosted
            // visual tree.
            this.AllowDrop = true;
            // Without a focus visual style, keyboard focus draws no dashed rectangle over the
            // viewer's own drawing.
            this.FocusVisualStyle = null;
        }

        Visual _child;

        /// <summary>
        /// Get/Set the Visual of the child that might need to be rendered.
        /// </summary>
        public Visual Child
        {
            get
            {
                return _child;
            }

            set
            {
                // Setting the same visual again is skipped, because adding a visual that is
                // already a child would throw.
                if (!object.ReferenceEquals(_child,value))
                {
                    // The old child must be detached before the new one is attached; a visual can
                    // have only one parent.
                    RemoveVisualChild(_child);
                    _child = value;
                    AddVisualChild(_child);
                }
            }
        }

        /// <summary>
        /// If the child is not null then return 1 and return 0 if it is null.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get
            {
                // The canvas holds at most one child, so the count is either 0 or 1.
                return _child == null ? 0 : 1;
            }
        }

        /// <summary>
        /// Get the child of the canvas or throw ArgumentOutOfRangeException if
        /// there are no children.
        /// </summary>
        /// <param name="index">Parameter index is ignored.</param>
        /// <returns>The child of the canvas.</returns>
        protected override Visual GetVisualChild(int index)
        {
            if (_child == null)
            {
                // Only an empty canvas throws; any index returns the single child when one is
                // present.
                throw new ArgumentOutOfRangeException();
            }

            return _child;
        }
    }
}
