/*
 * Translates values between the framework's own S-prefixed graphics and input types and their WPF
 * counterparts, in both directions. Drawing resources (pens, brushes, dash styles, gradient stops,
 * dash arrays) are built fresh on each call and frozen before they are returned, so callers get
 * read-only WPF objects that cannot be changed afterwards. Enum mappings either throw on a value
 * they do not recognise or fall back to a default, depending on the method. Null pens and brushes
 * pass through as null, so a caller can express "no stroke" or "no fill".
 */
using RosterViewerLib.SimpleFramework;
using RosterViewerLib.SimpleFramework.Input;
using RosterViewerLib.SimpleFramework.Media;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace SimpleFrameworkWpfInterface
{
    internal static class WpfConverter
    {
        internal static System.Windows.Rect Convert(SRect rect)
        {
            return new System.Windows.Rect(rect.X, rect.Y, rect.Width, rect.Height);
        }

        internal static System.Windows.Media.Color Convert(SColor color)
        {
            return System.Windows.Media.Color.FromArgb(color.a, color.r, color.g, color.b);
        }

        /// <summary>
        /// A null pen becomes a null WPF pen, and a pen whose brush is null gets a null WPF brush
        /// through the brush conversion below.
        /// </summary>
        internal static System.Windows.Media.Pen Convert(SPen pen)
        {
            if (pen == null)
                return null;

            System.Windows.Media.Pen outPen = new System.Windows.Media.Pen()
            {
                Thickness = pen.Thickness,
                Brush = Convert(pen.Brush),
                DashStyle = Convert(pen.DashStyle)
            };
            // The brush and dash style are frozen before the pen is frozen, and freezing the pen
            // makes it immutable as a whole.
            outPen.Freeze();
            return outPen;
        }

        /// <summary>
        /// Offset is copied unchanged, and the dash lengths are copied into a new frozen
        /// collection, so the result shares no state with the source style.
        /// </summary>
        private static System.Windows.Media.DashStyle Convert(SDashStyle dashStyle)
        {
            System.Windows.Media.DashStyle wpfDashStyle = new System.Windows.Media.DashStyle();
            wpfDashStyle.Offset = dashStyle.Offset;
            wpfDashStyle.Dashes = Convert(dashStyle.Dashes);
            wpfDashStyle.Freeze();
            return wpfDashStyle;
        }

        private static System.Windows.Media.DoubleCollection Convert(FrugalStructList<double> dashes)
        {
            // The collection is created with the capacity of the source list. An empty list
            // produces an empty, frozen collection.
            System.Windows.Media.DoubleCollection doubleCollection = new System.Windows.Media.DoubleCollection(dashes.Count);
            for (int i = 0; i < dashes.Count; i++)
                doubleCollection.Add(dashes[i]);

            doubleCollection.Freeze();

            return doubleCollection;
        }

        /// <summary>
        /// Only solid and linear gradient brushes are supported. Any other brush type throws
        /// InvalidOperationException rather than silently drawing nothing.
        /// </summary>
        internal static System.Windows.Media.Brush Convert(SBrush brush)
        {
            if (brush == null)
                return null;
            SSolidColorBrush solidBrush = brush as SSolidColorBrush;
            if (solidBrush != null)
            {
                SolidColorBrush wpfSolidBrush = new SolidColorBrush(Convert(solidBrush.Color));
                // Opacity lives on the base brush, so both branches copy it from brush and not
                // from the cast variable.
                wpfSolidBrush.Opacity = brush.Opacity;
                wpfSolidBrush.Freeze();
                return wpfSolidBrush;
            }
            SLinearGradientBrush linearGradientBrush = brush as SLinearGradientBrush;
            if (linearGradientBrush != null)
            {
                System.Windows.Media.LinearGradientBrush wpfLinearGradientBrush = new LinearGradientBrush();
                wpfLinearGradientBrush.Opacity = brush.Opacity;
                wpfLinearGradientBrush.StartPoint = Convert(linearGradientBrush.StartPoint);
                wpfLinearGradientBrush.EndPoint = Convert(linearGradientBrush.EndPoint);
                wpfLinearGradientBrush.GradientStops = Convert(linearGradientBrush.GradientStops);
                wpfLinearGradientBrush.MappingMode = Convert(linearGradientBrush.MappingMode);
                wpfLinearGradientBrush.SpreadMethod = Convert(linearGradientBrush.SpreadMethod);
                // The gradient stop collection was already frozen by its own conversion before
                // being assigned here.
                wpfLinearGradientBrush.Freeze();
                return wpfLinearGradientBrush;
            }

            throw new InvalidOperationException("Unknown brush type");
        }

        /// <summary>
        /// Each supported spread method maps by name, and an unrecognised value throws instead of
        /// falling back to Pad.
        /// </summary>
        private static GradientSpreadMethod Convert(SGradientSpreadMethod spreadMethod)
        {
            if (spreadMethod == SGradientSpreadMethod.Pad)
                return GradientSpreadMethod.Pad;

            if (spreadMethod == SGradientSpreadMethod.Reflect)
                return GradientSpreadMethod.Reflect;

            if (spreadMethod == SGradientSpreadMethod.Repeat)
                return GradientSpreadMethod.Repeat;

            throw new InvalidOperationException("Unknown GradientSpreadMethod");
        }

        private static BrushMappingMode Convert(SBrushMappingMode mappingMode)
        {
            if (mappingMode == SBrushMappingMode.Absolute)
                return BrushMappingMode.Absolute;

            if (mappingMode == SBrushMappingMode.RelativeToBoundingBox)
                return BrushMappingMode.RelativeToBoundingBox;

            throw new InvalidOperationException("Unknown BrushMappingMode");
        }

        /// <summary>
        /// Each stop is converted one at a time, preserving the source order. For example, stops at
        /// offsets 0 and 1 become two WPF stops at 0 and 1 in the same positions.
        /// </summary>
        private static System.Windows.Media.GradientStopCollection Convert(FrugalStructList<SGradientStop> gradientStops)
        {
            System.Windows.Media.GradientStopCollection collection = new System.Windows.Media.GradientStopCollection(gradientStops.Count);

            for (int i = 0; i < gradientStops.Count; i++)
                collection.Add(Convert(gradientStops[i]));
            collection.Freeze();

            return collection;
        }

        private static System.Windows.Media.GradientStop Convert(SGradientStop sGradientStop)
        {
            return new System.Windows.Media.GradientStop(Convert(sGradientStop.Color), sGradientStop.Offset);
        }

        internal static System.Windows.Point Convert(SPoint point)
        {
            return new System.Windows.Point(point.X, point.Y);
        }

        internal static System.Windows.Size Convert(SSize size)
        {
            return new System.Windows.Size(size.Width, size.Height);
        }

        /// <summary>
        /// The result is a new array of the same length, so later changes to the source list do not
        /// affect it. An empty list gives an empty array.
        /// </summary>
        internal static System.Collections.Generic.IList<System.Windows.Point> Convert(System.Collections.Generic.IList<SPoint> points)
        {
            System.Windows.Point[] pointArray = new System.Windows.Point[points.Count];
            for (int i = 0; i < points.Count; i++)
            {
                SPoint pt = points[i];
                pointArray[i] = new System.Windows.Point(pt.X, pt.Y);
            }

            return pointArray;
        }

        /// <summary>
        /// Only Clockwise is checked explicitly, so every other value, including unexpected ones,
        /// becomes Counterclockwise.
        /// </summary>
        internal static System.Windows.Media.SweepDirection Convert(SSweepDirection sweepDirection)
        {
            if (sweepDirection == SSweepDirection.Clockwise)
                return System.Windows.Media.SweepDirection.Clockwise;

            return System.Windows.Media.SweepDirection.Counterclockwise;
        }

        internal static RosterViewerLib.SimpleFramework.SRect Convert(Rect rect)
        {
            return new RosterViewerLib.SimpleFramework.SRect(rect.X, rect.Y, rect.Width, rect.Height);
        }

        /// <summary>
        /// This is the only input mapping here that throws, with ArgumentException, for a button
        /// outside the five listed.
        /// </summary>
        internal static SMouseButton Convert(MouseButton button)
        {
            switch (button)
            {
                case MouseButton.Left:
                    return SMouseButton.Left;
                case MouseButton.Middle:
                    return SMouseButton.Middle;
                case MouseButton.Right:
                    return SMouseButton.Right;
                case MouseButton.XButton1:
                    return SMouseButton.XButton1;
                case MouseButton.XButton2:
                    return SMouseButton.XButton2;
                default:
                    throw new ArgumentException("Unknown MouseButton");
            }
        }

        /// <summary>
        /// Any state other than Pressed is reported as Released.
        /// </summary>
        internal static SimpleMouseButtonState Convert(MouseButtonState button)
        {
            if (button == MouseButtonState.Pressed)
                return SimpleMouseButtonState.Pressed;

            return SimpleMouseButtonState.Released;
        }

        /// <summary>
        /// Unlike the other conversions, this one is public. It returns null both for Default and
        /// for any cursor type not listed, so the caller receives no WPF cursor object in either
        /// case.
        /// </summary>
        public static System.Windows.Input.Cursor Convert(SCursorType cursor)
        {
            switch (cursor)
            {
                case SCursorType.Default:
                    return null;
                case SCursorType.Hand:
                    return System.Windows.Input.Cursors.Hand;
                case SCursorType.IBeam:
                    return System.Windows.Input.Cursors.IBeam;
                case SCursorType.SizeNS:
                    return System.Windows.Input.Cursors.SizeNS;
                case SCursorType.SizeWE:
                    return System.Windows.Input.Cursors.SizeWE;
                case SCursorType.SizeNESW:
                    return System.Windows.Input.Cursors.SizeNESW;
                case SCursorType.SizeNWSE:
                    return System.Windows.Input.Cursors.SizeNWSE;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Maximized and Minimized map directly, and every other WPF state becomes Normal. The
        /// reverse method below applies the same rule in the other direction.
        /// </summary>
        internal static SWindowState Convert(WindowState windowState)
        {
            if (windowState == System.Windows.WindowState.Maximized)
                return SWindowState.Maximized;
            if (windowState == System.Windows.WindowState.Minimized)
                return SWindowState.Minimized;
            
            return SWindowState.Normal;
        }

        internal static System.Windows.WindowState Convert(SWindowState windowState)
        {
            if (windowState == SWindowState.Maximized)
                return System.Windows.WindowState.Maximized;
            if (windowState == SWindowState.Minimized)
                return System.Windows.WindowState.Minimized;

            return System.Windows.WindowState.Normal;
        }

        internal static SPoint Convert(System.Windows.Point pt)
        {
            return new SPoint(pt.X, pt.Y);
        }
    }
}
