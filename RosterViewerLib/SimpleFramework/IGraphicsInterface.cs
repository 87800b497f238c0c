using System;
using RosterViewerLib.SimpleFramework.Controls;
using RosterViewerLib.SimpleFramework.Media;
using RosterViewerLib.SimpleFramework.Media.Effects;

namespace RosterViewerLib.SimpleFramework;

/// <summary>
/// The platform's drawing surface: it makes the visuals, transforms, geometries and effects that
/// the viewer draws with, and holds the main window's visual.
/// </summary>
public interface IGraphicsInterface
{
    /// <summary>
    /// The display's horizontal resolution in dots per inch.
    /// </summary>
    double DpiX { get; }

    /// <summary>
    /// The display's vertical resolution in dots per inch.
    /// </summary>
    double DpiY { get; }

    /// <summary>
    /// Raised when the drawing surface changes size.
    /// </summary>
    event EventHandler<SizeChangedEventArgs> SizeChanged;

    /// <summary>
    /// Makes a visual that holds drawing visuals in zIndexCount layers, and other container
    /// visuals above them.
    /// </summary>
    SVisual CreateContainerVisual(int zIndexCount);

    /// <summary>
    /// Makes a visual that can be drawn into.
    /// </summary>
    SDrawingVisual CreateDrawingVisual();

    /// <summary>
    /// Makes a translation that does not move anything.
    /// </summary>
    STranslateTransform CreateTranslateTransform();

    /// <summary>
    /// Makes a translation by the given offsets.
    /// </summary>
    STranslateTransform CreateTranslateTransform(double offsetX, double offsetY);

    /// <summary>
    /// Makes a rotation by angle degrees about the given centre.
    /// </summary>
    SRotateTransform CreateRotateTransform(double angle, double centerX, double centerY);

    /// <summary>
    /// Makes a scaling that does not change size.
    /// </summary>
    SScaleTransform CreateScaleTransform();

    /// <summary>
    /// Makes a scaling by the given factors.
    /// </summary>
    SScaleTransform CreateScaleTransform(double scaleX, double scaleY);

    /// <summary>
    /// Makes an empty group of transforms.
    /// </summary>
    STransformGroup CreateTransformGroup();

    /// <summary>
    /// Finds the glyph typeface of the given font name, or returns null when there is none.
    /// </summary>
    SGlyphTypeface GetGlyphTypeface(string typefaceName);

    /// <summary>
    /// Makes a drop shadow effect.
    /// </summary>
    SEffect CreateDropShadowEffect(SColor color, double shadowDepth, double opacity, double blurRadius);

    /// <summary>
    /// Makes a geometry from path markup.
    /// </summary>
    SGeometry GeometryParse(string geometry);

    /// <summary>
    /// Combines two geometries made by this interface.
    /// </summary>
    SGeometry GeometryCombine(SGeometry geometry1, SGeometry geometry2, SGeometryCombineMode combineMode);

    /// <summary>
    /// Makes a rectangle geometry.
    /// </summary>
    SGeometry CreateRectGeometry(SRect rect);

    /// <summary>
    /// Makes an empty geometry that is filled through its context.
    /// </summary>
    SStreamGeometry CreateStreamGeometry();

    /// <summary>
    /// Puts the main window's container visual on the drawing surface.
    /// </summary>
    void AddMainWindowToCanvas(SimpleFrameworkElement mainWindow);

    /// <summary>
    /// Sends all mouse input to the drawing surface until it is released.
    /// </summary>
    void CaptureMouse();

    /// <summary>
    /// Ends a mouse capture.
    /// </summary>
    void ReleaseMouseCapture();

    /// <summary>
    /// Asks for the element to be drawn again.
    /// </summary>
    void Invalidate(SimpleFrameworkElement frameworkElement);
}
