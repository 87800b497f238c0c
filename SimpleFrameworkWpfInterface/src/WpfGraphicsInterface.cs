/*
 * Implements the framework's graphics interface on top of WPF, handing out wrapper objects that
 * each hold a WPF visual, transform, geometry, effect or typeface behind the framework's abstract
 * types. The wrappers expose their inner WPF objects through IWpfGeometry and IWpfTransform, and
 * the methods that combine or nest objects cast back to those interfaces. Those casts mean every
 * geometry or transform passed in must have been created here. The constructor reads the window's
 * DPI once and relays the canvas's size changes as framework events. Geometries are frozen when
 * created or closed, while transform wrappers stay mutable and update their WPF transform
 * directly.
 */
using RosterViewerLib.SimpleFramework;
using RosterViewerLib.SimpleFramework.Controls;
using RosterViewerLib.SimpleFramework.Media;
using RosterViewerLib.SimpleFramework.Media.Effects;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace SimpleFrameworkWpfInterface
{
    /// <summary>
    /// This class implements a platform specific version of IGraphicsInterface.
    /// </summary>
    public class WpfGraphicsInterface : IGraphicsInterface
    {
        public readonly WpfCanvas Canvas;

        /// <summary>
        /// This value is static, so it is shared by every instance, and each construction
        /// overwrites it with the DPI of the newest window.
        /// </summary>
        internal static float PixelsPerDip { get; set; }

        /// <summary>
        /// Captured once from the window in the constructor and not refreshed afterwards.
        /// </summary>
        double dpiX;
        double dpiY;

        public double DpiX
        {
            get
            {
                return dpiX;
            }
        }

        public double DpiY
        {
            get
            {
                return dpiY;
            }
        }

        public event System.EventHandler<RosterViewerLib.SimpleFramework.Controls.SizeChangedEventArgs> SizeChanged;

        /// <summary>
        /// The window is used only to read its DPI scale; all drawing and mouse capture go through
        /// the canvas.
        /// </summary>
        public WpfGraphicsInterface(System.Windows.Window window, WpfCanvas canvas)
        {
            DpiScale dpiScale = System.Windows.Media.VisualTreeHelper.GetDpi(window);
            PixelsPerDip = (float)dpiScale.PixelsPerDip;
            this.dpiX = dpiScale.PixelsPerInchX; 
            this.dpiY = dpiScale.PixelsPerInchY;

            Canvas = canvas;

            // The handler converts WPF's size event into the framework's argument type. The
            // null-conditional call makes it a no-op when nothing has subscribed.
            Canvas.SizeChanged += (o, e) =>
                SizeChanged?.Invoke(this, CreateSimpleSizeChangedEventArgs(e));
        }

        /// <summary>
        /// Copies the previous and new widths and heights field by field. For example, a resize
        /// from 800x600 to 1024x768 yields PreviousWidth 800, PreviousHeight 600, NewWidth 1024 and
        /// NewHeight 768.
        /// </summary>
        private RosterViewerLib.SimpleFramework.Controls.SizeChangedEventArgs CreateSimpleSizeChangedEventArgs(System.Windows.SizeChangedEventArgs e)
        {
            return new RosterViewerLib.SimpleFramework.Controls.SizeChangedEventArgs()
            {
                PreviousWidth = e.PreviousSize.Width,
                PreviousHeight = e.PreviousSize.Height,
                NewWidth = e.NewSize.Width,
                NewHeight = e.NewSize.Height
            };
        }

        public SVisual CreateContainerVisual(int zIndexCount)
        {
            return new WpfVisualWrapper(zIndexCount);
        }

        public SDrawingVisual CreateDrawingVisual()
        {
            return new WpfDrawingVisualWrapper();
        }

        /// <summary>
        /// The parameterless overloads delegate with identity values: offset 0,0 for translation
        /// and factor 1,1 for scaling.
        /// </summary>
        public STranslateTransform CreateTranslateTransform()
        {
            return CreateTranslateTransform(0, 0);
        }

        public STranslateTransform CreateTranslateTransform(double offsetX, double offsetY)
        {
            return new WpfTranslateTransformWrapper(offsetX, offsetY);
        }

        public SRotateTransform CreateRotateTransform(double angle, double centerX, double centerY)
        {
            return new WpfRotateTransformWrapper(angle, centerX, centerY);
        }

        public SScaleTransform CreateScaleTransform()
        {
            return CreateScaleTransform(1, 1);
        }

        public SScaleTransform CreateScaleTransform(double scaleX, double scaleY)
        {
            return new WpfScaleTransformWrapper(scaleX, scaleY);
        }

        public STransformGroup CreateTransformGroup()
        {
            return new WpfTransformGroupWrapper();
        }

        /// <summary>
        /// Returns null when WPF cannot obtain a glyph typeface for the name, so callers must
        /// handle a missing font.
        /// </summary>
        public SGlyphTypeface GetGlyphTypeface(string typefaceName)
        {
            Typeface typeFace = new Typeface(typefaceName);

            if (typeFace.TryGetGlyphTypeface(out GlyphTypeface wpfGlyphTypeface))
            {
                return new WpfGlyphTypefaceWrapper(wpfGlyphTypeface);
            }

            return null;
        }

        public SEffect CreateDropShadowEffect(RosterViewerLib.SimpleFramework.Media.SColor color, double shadowDepth, double opacity, double blurRadius)
        {
            DropShadowEffect dropShadowEffect = new DropShadowEffect
            {
                Color = WpfConverter.Convert(color),
                ShadowDepth = shadowDepth,
                Opacity = opacity,
                BlurRadius = blurRadius,
            };

            return new WpfEffectWrapper(dropShadowEffect);
        }

        /// <summary>
        /// The text is parsed as WPF path markup, and malformed markup throws from Geometry.Parse.
        /// The result is frozen so it cannot be changed after creation.
        /// </summary>
        public SGeometry GeometryParse(string geometry)
        {
            System.Windows.Media.Geometry parsedGeometry = System.Windows.Media.Geometry.Parse(geometry);
            parsedGeometry.Freeze();
            return new WpfGeometryWrapper(parsedGeometry);
        }

        public SGeometry GeometryCombine(SGeometry geometry1, SGeometry geometry2, SGeometryCombineMode combineMode)
        {
            System.Windows.Media.GeometryCombineMode wpfCombineMode;

            // Exclude, Intersect and Union map by name, and any other mode, including unexpected
            // values, becomes Xor.
            if (combineMode == SGeometryCombineMode.Exclude)
                wpfCombineMode = System.Windows.Media.GeometryCombineMode.Exclude;
            else if (combineMode == SGeometryCombineMode.Intersect)
                wpfCombineMode = System.Windows.Media.GeometryCombineMode.Intersect;
            else if (combineMode == SGeometryCombineMode.Union)
                wpfCombineMode = System.Windows.Media.GeometryCombineMode.Union;
            else
                wpfCombineMode = System.Windows.Media.GeometryCombineMode.Xor;

            // Both arguments are cast to IWpfGeometry, so a geometry not created by this interface
            // throws InvalidCastException. No transform is applied to the combination.
            System.Windows.Media.PathGeometry combinedGeometry = System.Windows.Media.Geometry.Combine(((IWpfGeometry)geometry1).WpfGeometry, ((IWpfGeometry)geometry2).WpfGeometry, wpfCombineMode, null);
            combinedGeometry.Freeze();
            return new WpfGeometryWrapper(combinedGeometry);
        }

        public SGeometry CreateRectGeometry(SRect rect)
        {
            System.Windows.Media.RectangleGeometry rectGeometry = new System.Windows.Media.RectangleGeometry(WpfConverter.Convert(rect));
            rectGeometry.Freeze();
            return new WpfGeometryWrapper(rectGeometry);
        }

        public SStreamGeometry CreateStreamGeometry()
        {
            // The stream geometry is returned unfrozen so the caller can fill it through Open and
            // then freeze it with Close.
            return new WpfStreamGeometryWrapper(new StreamGeometry());
        }

        public void AddMainWindowToCanvas(SimpleFrameworkElement mainWindow)
        {
            // The main window's container visual must be a WpfVisualWrapper. Setting Child
            // detaches any visual previously shown on the canvas.
            Canvas.Child = ((WpfVisualWrapper)mainWindow.ContainerVisual).WpfVisual;
        }

        public void CaptureMouse()
        {
            // While captured, mouse input is routed to the canvas until ReleaseMouseCapture is
            // called.
            Canvas.CaptureMouse();
        }

        public void ReleaseMouseCapture()
        {
            Canvas.ReleaseMouseCapture();
        }

        public void Invalidate(SimpleFrameworkElement frameworkElement)
        {
            // Stub
        }
    }

    /// <summary>
    /// Callers are expected to Open a context, draw figures, close that context, and then call
    /// Close here. Close freezes the geometry, so it cannot be modified afterwards.
    /// </summary>
    internal class WpfStreamGeometryWrapper : SStreamGeometry, IWpfGeometry
    {
        internal System.Windows.Media.StreamGeometry geometry;

        internal WpfStreamGeometryWrapper(System.Windows.Media.StreamGeometry geometry)
        {
            this.geometry = geometry;
        }

        public System.Windows.Media.Geometry WpfGeometry => geometry;

        public override void Close()
        {
            geometry.Freeze();
        }

        public override SStreamGeometryContext Open()
        {
            return new WpfStreamGeometryContextWrapper(geometry.Open());
        }
    }

    /// <summary>
    /// Each drawing call converts its framework points, sizes and sweep direction with WpfConverter
    /// and forwards them unchanged to the WPF context.
    /// </summary>
    internal class WpfStreamGeometryContextWrapper : SStreamGeometryContext
    {
        private System.Windows.Media.StreamGeometryContext streamGeometryContext;

        public WpfStreamGeometryContextWrapper(System.Windows.Media.StreamGeometryContext streamGeometryContext)
        {
            this.streamGeometryContext = streamGeometryContext;
        }

        public override void ArcTo(SPoint point, SSize size, double rotationAngle, bool isLargeArc, SSweepDirection sweepDirection, bool isStroked, bool isSmoothJoin)
        {
            streamGeometryContext.ArcTo(WpfConverter.Convert(point),
                                        WpfConverter.Convert(size),
                                        rotationAngle, isLargeArc,
                                        WpfConverter.Convert(sweepDirection),
                                        isStroked, isSmoothJoin);
        }

        public override void BeginFigure(SPoint startPoint, bool isFilled, bool isClosed)
        {
            streamGeometryContext.BeginFigure(WpfConverter.Convert(startPoint), isFilled, isClosed);
        }

        public override void Close()
        {
            streamGeometryContext.Close();
        }

        public override void LineTo(SPoint point, bool isStroked, bool isSmoothJoin)
        {
            streamGeometryContext.LineTo(WpfConverter.Convert(point), isStroked, isSmoothJoin);
        }

        public override void PolyLineTo(System.Collections.Generic.IList<SPoint> points, bool isStroked, bool isSmoothJoin)
        {
            streamGeometryContext.PolyLineTo(WpfConverter.Convert(points), isStroked, isSmoothJoin);
        }

        public override void BezierTo(SPoint point1, SPoint point2, SPoint point3, bool isStroked, bool isSmoothJoin)
        {
            streamGeometryContext.BezierTo(WpfConverter.Convert(point1), WpfConverter.Convert(point2), WpfConverter.Convert(point3), isStroked, isSmoothJoin);
        }

        public override void QuadraticBezierTo(SPoint point1, SPoint point2, bool isStroked, bool isSmoothJoin)
        {
            streamGeometryContext.QuadraticBezierTo(WpfConverter.Convert(point1), WpfConverter.Convert(point2), isStroked, isSmoothJoin);
        }
    }

    internal class WpfGeometryWrapper : SGeometry, IWpfGeometry
    {
        internal System.Windows.Media.Geometry geometry;

        public WpfGeometryWrapper(System.Windows.Media.Geometry geometry)
        {
            this.geometry = geometry;
        }

        public System.Windows.Media.Geometry WpfGeometry => geometry;
    }

    /// <summary>
    /// Only drop shadow effects can be wrapped, but the effect is stored under the general Effect
    /// type.
    /// </summary>
    internal class WpfEffectWrapper : SEffect
    {
        internal System.Windows.Media.Effects.Effect effect;

        internal WpfEffectWrapper(System.Windows.Media.Effects.DropShadowEffect effect)
        {
            this.effect = effect;
        }
    }

    internal class WpfGlyphTypefaceWrapper : SGlyphTypeface
    {
        public System.Windows.Media.GlyphTypeface glyphTypeface;

        public WpfGlyphTypefaceWrapper(System.Windows.Media.GlyphTypeface glyphTypeface)
        {
            this.glyphTypeface = glyphTypeface;
        }

        public override double Height => glyphTypeface.Height;

        public override double Baseline => glyphTypeface.Baseline;

        public override double CapsHeight => glyphTypeface.CapsHeight;

        /// <summary>
        /// A character missing from the font falls back to the glyph mapped for code point 63. If
        /// that code point is also unmapped, the dictionary lookup throws. The returned width is in
        /// the font's design units relative to the em size, as WPF's AdvanceWidths reports it.
        /// </summary>
        public override AdvanceWidth GetAdvanceWidth(char glyph)
        {
            if (!glyphTypeface.CharacterToGlyphMap.TryGetValue(glyph, out ushort index))
                index = glyphTypeface.CharacterToGlyphMap[63];

            return new AdvanceWidth(glyphTypeface.AdvanceWidths[index], index);
        }
    }

    /// <summary>
    /// The transform wrappers are not frozen. Their property setters change the WPF transform in
    /// place, so anything already using the instance exposed through WpfTransform sees the change.
    /// </summary>
    internal class WpfTranslateTransformWrapper : STranslateTransform, IWpfTransform
    {
        private System.Windows.Media.TranslateTransform transform;

        internal WpfTranslateTransformWrapper(double offsetX, double offsetY)
        {
            transform = new System.Windows.Media.TranslateTransform(offsetX, offsetY);
        }

        public System.Windows.Media.Transform WpfTransform => transform;

        public override double X { get => transform.X; set => transform.X = value; }
        public override double Y { get => transform.Y; set => transform.Y = value; }

        /// <summary>
        /// A point is mapped through the current WPF transform. For example, with X=10 and Y=5, the
        /// point (1,1) becomes (11,6).
        /// </summary>
        public override SPoint Transform(SPoint point)
        {
            System.Windows.Point transformedPoint = transform.Transform(new System.Windows.Point(point.X, point.Y));
            return new SPoint(transformedPoint.X, transformedPoint.Y);
        }
    }

    internal class WpfRotateTransformWrapper : SRotateTransform, IWpfTransform
    {
        private System.Windows.Media.RotateTransform transform;

        internal WpfRotateTransformWrapper(double angle, double centerX, double centerY)
        {
            transform = new System.Windows.Media.RotateTransform(angle, centerX, centerY);
        }

        public System.Windows.Media.Transform WpfTransform => transform;

        public override double Angle { get => transform.Angle; set => transform.Angle = value; }
        public override double CenterX { get => transform.CenterX; set => transform.CenterX = value; }
        public override double CenterY { get => transform.CenterY; set => transform.CenterY = value; }

        public override SPoint Transform(SPoint point)
        {
            System.Windows.Point transformedPoint = transform.Transform(new System.Windows.Point(point.X, point.Y));
            return new SPoint(transformedPoint.X, transformedPoint.Y);
        }
    }

    internal class WpfScaleTransformWrapper : SScaleTransform, IWpfTransform
    {
        private System.Windows.Media.ScaleTransform transform;

        internal WpfScaleTransformWrapper(double scaleX, double scaleY)
        {
            transform = new System.Windows.Media.ScaleTransform(scaleX, scaleY);
        }

        public System.Windows.Media.Transform WpfTransform => transform;

        public override double ScaleX { get => transform.ScaleX; set => transform.ScaleX = value; }
        public override double ScaleY { get => transform.ScaleY; set => transform.ScaleY = value; }
        public override double CenterX { get => transform.CenterX; set => transform.CenterX = value; }
        public override double CenterY { get => transform.CenterY; set => transform.CenterY = value; }

        public override SPoint Transform(SPoint point)
        {
            System.Windows.Point transformedPoint = transform.Transform(new System.Windows.Point(point.X, point.Y));
            return new SPoint(transformedPoint.X, transformedPoint.Y);
        }
    }

    /// <summary>
    /// A group can wrap a new empty TransformGroup or an existing one, and the second form is what
    /// Clone uses.
    /// </summary>
    internal class WpfTransformGroupWrapper : STransformGroup, IWpfTransform
    {
        private System.Windows.Media.TransformGroup transform;

        internal WpfTransformGroupWrapper()
        {
            transform = new System.Windows.Media.TransformGroup();
        }

        internal WpfTransformGroupWrapper(System.Windows.Media.TransformGroup transform)
        {
            this.transform = transform;
        }

        public System.Windows.Media.Transform WpfTransform => transform;

        /// <summary>
        /// The child is cast to IWpfTransform, so it must be one of the wrappers in this file. The
        /// group holds the child's live WPF transform, so later changes to that child also alter
        /// the group.
        /// </summary>
        public override void AddChild(STransform sTransform)
        {
            transform.Children.Add(((IWpfTransform)sTransform).WpfTransform);
        }

        public override SPoint Transform(SPoint point)
        {
            System.Windows.Point transformedPoint = transform.Transform(new System.Windows.Point(point.X, point.Y));
            return new SPoint(transformedPoint.X, transformedPoint.Y);
        }

        /// <summary>
        /// Freezable.Clone makes a deep, modifiable copy, so the clone's children are separate WPF
        /// transforms and later changes to the original's children do not reach it.
        /// </summary>
        public override STransformGroup Clone()
        {
            return new WpfTransformGroupWrapper(transform.Clone());
        }
    }
}
