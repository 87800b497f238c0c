/*
 * Checks where a RosterViewerWindow puts its container visual, using fakes that record what the
 * window does. The window's constructor reads the static FrameworkInterfaces.GraphicsInterface, so
 * each test installs a fresh recorder there before it builds a window. Without a parent panel, the
 * visual the window asks for should become its ContainerVisual and the window should go onto the
 * canvas. With a parent, that visual should become a child of the panel's visual instead.
 */
using System;
using System.Collections.Generic;
using RosterViewerLib.SimpleFramework;
using RosterViewerLib.SimpleFramework.Controls;
using RosterViewerLib.SimpleFramework.Media;
using RosterViewerLib.SimpleFramework.Media.Effects;
using Xunit;

namespace RosterViewerLib.Tests;

public class RosterViewerWindowTests
{
    [Fact]
    public void MainWindowGoesOntoTheCanvasInItsOwnContainerVisual()
    {
        var graphics = new RecordingGraphicsInterface();
        // Must come before the window is built, because the base constructor asks this interface
        // for the container visual.
        FrameworkInterfaces.GraphicsInterface = graphics;

        // The cast only gives null a type for the single constructor parameter.
        var window = new RosterViewerWindow((SimplePanel?)null);

        // Exactly one container visual is asked for, which is the one the window creates for
        // itself through the base constructor.
        RecordingVisual visual = Assert.Single(graphics.ContainerVisuals);
        Assert.Same(visual, window.ContainerVisual);
        Assert.Same(window, Assert.Single(graphics.MainWindows));
    }

    [Fact]
    public void WindowInAPanelGoesIntoThePanelsVisualAndNotOntoTheCanvas()
    {
        var graphics = new RecordingGraphicsInterface();
        FrameworkInterfaces.GraphicsInterface = graphics;
        // Made directly rather than through the recorder, so the window's own visual stays the
        // only one the recorder sees.
        var panelVisual = new RecordingVisual();

        var window = new RosterViewerWindow(new SimplePanel(panelVisual));

        // The window's visual should be the panel visual's only child.
        Assert.Same(window.ContainerVisual, Assert.Single(panelVisual.Children));
        Assert.Empty(graphics.MainWindows);
    }

    /// <summary>
    /// Keeps the children added to it in a list so a test can see what a window attached; the
    /// zIndex is ignored.
    /// </summary>
    private class RecordingVisual : SVisual
    {
        public List<SVisual> Children { get; } = new List<SVisual>();

        public override SVector VisualOffset { get; set; }

        public override STransform? VisualTransform { get; set; }

        /// <summary>
        /// Clips are accepted and dropped, since no test reads them.
        /// </summary>
        public override SGeometry? VisualClip { set { } }

        public override void AddVisualChild(SVisual visual, int zIndex) => Children.Add(visual);

        public override void RemoveVisualChild(SVisual visual, int zIndex) => Children.Remove(visual);

        /// <summary>
        /// Not reached by these tests, so any call fails the test.
        /// </summary>
        public override void RemoveDrawingVisuals() => throw new NotImplementedException();
    }

    /// <summary>
    /// Records the container visuals it creates and the windows put on the canvas, in order.
    /// </summary>
    private class RecordingGraphicsInterface : IGraphicsInterface
    {
        public List<RecordingVisual> ContainerVisuals { get; } = new List<RecordingVisual>();

        public List<SimpleFrameworkElement> MainWindows { get; } = new List<SimpleFrameworkElement>();

        /// <summary>
        /// The layer count is ignored; every visual made is recorded before it is returned.
        /// </summary>
        public SVisual CreateContainerVisual(int zIndexCount)
        {
            var visual = new RecordingVisual();
            ContainerVisuals.Add(visual);
            return visual;
        }

        public void AddMainWindowToCanvas(SimpleFrameworkElement mainWindow) => MainWindows.Add(mainWindow);

        /// <summary>
        /// The constructor uses only CreateContainerVisual and AddMainWindowToCanvas, so these
        /// members throw and any other call fails the test.
        /// </summary>
        public double DpiX => throw new NotImplementedException();
        public double DpiY => throw new NotImplementedException();
        /// <summary>
        /// Accepts and drops handlers, so subscribing never fails.
        /// </summary>
        public event EventHandler<SizeChangedEventArgs> SizeChanged { add { } remove { } }
        public SDrawingVisual CreateDrawingVisual() => throw new NotImplementedException();
        public STranslateTransform CreateTranslateTransform() => throw new NotImplementedException();
        public STranslateTransform CreateTranslateTransform(double offsetX, double offsetY) => throw new NotImplementedException();
        public SRotateTransform CreateRotateTransform(double angle, double centerX, double centerY) => throw new NotImplementedException();
        public SScaleTransform CreateScaleTransform() => throw new NotImplementedException();
        public SScaleTransform CreateScaleTransform(double scaleX, double scaleY) => throw new NotImplementedException();
        public STransformGroup CreateTransformGroup() => throw new NotImplementedException();
        public SGlyphTypeface GetGlyphTypeface(string typefaceName) => throw new NotImplementedException();
        public SEffect CreateDropShadowEffect(SColor color, double shadowDepth, double opacity, double blurRadius) => throw new NotImplementedException();
        public SGeometry GeometryParse(string geometry) => throw new NotImplementedException();
        public SGeometry GeometryCombine(SGeometry geometry1, SGeometry geometry2, SGeometryCombineMode combineMode) => throw new NotImplementedException();
        public SGeometry CreateRectGeometry(SRect rect) => throw new NotImplementedException();
        public SStreamGeometry CreateStreamGeometry() => throw new NotImplementedException();
        public void CaptureMouse() => throw new NotImplementedException();
        public void ReleaseMouseCapture() => throw new NotImplementedException();
        public void Invalidate(SimpleFrameworkElement frameworkElement) => throw new NotImplementedException();
    }
}
