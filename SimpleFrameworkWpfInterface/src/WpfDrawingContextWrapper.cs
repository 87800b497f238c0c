using System.Windows;
using System.Windows.Media;

using RosterViewerLib.SimpleFramework;
using RosterViewerLib.SimpleFramework.Media;

namespace SimpleFrameworkWpfInterface;

/// <summary>
/// A wrapper class that implements the <see cref="IDrawingContext"/> interface using a WPF <see cref="DrawingContext"/> object.
/// <para>
/// Member functions pass arguments into the wrapped <see cref="DrawingContext"/>, 
/// with primitives converted to their WPF type equivalents where necessary. 
/// Return values from the wrapped <see cref="DrawingContext"/> are converted back to their primitive equivalents 
/// where necessary, before being returned.
/// </para>
/// </summary>
internal class WpfDrawingContextWrapper : IDrawingContext
{
    /// <summary>
    /// The wrapped <see cref="DrawingContext"/>.
    /// </summary>
    internal DrawingContext? drawingContext;
    internal DrawingContext? DrawingContext
    {
        get { return drawingContext; }
    }

    /// <summary>
    /// Initializes a new <see cref="WpfDrawingContextWrapper"/> instance with the 
    /// specified <see cref="DrawingContext"/> object.
    /// </summary>
    /// <param name="drawingContext">
    /// The <see cref="DrawingContext"/> object that this <see cref="WpfDrawingContextWrapper"/> will wrap.
    /// </param>
    internal WpfDrawingContextWrapper(DrawingContext drawingContext)
    {
        this.drawingContext = drawingContext;
    }
    /// <summary>
    /// When implemented in a derived class, closes (and disposes) the <see cref="IDrawingContext"/>.
    /// </summary>
    public void Close()
    {
        drawingContext.Close();
    }

    /// <summary>
    /// When implemented in a derived class, renders content represented by a specified <see cref="SGeometry"/> object.
    /// </summary>
    /// <param name="brush">
    /// The <see cref="SBrush"/> that determines how the interior of <paramref name="geometry"/> is drawn.
    /// </param>
    /// <param name="pen">
    /// The <see cref="SPen"/> that specifies how the perimeter of <paramref name="geometry"/> is drawn.
    /// </param>
    /// <param name="geometry">
    /// A <see cref="SGeometry"/> object that describes the shape of the content that is rendered.
    /// </param>
    public void DrawGeometry(SBrush brush, SPen pen, SGeometry geometry)
    {
        drawingContext.DrawGeometry(WpfConverter.Convert(brush), WpfConverter.Convert(pen), ((IWpfGeometry)geometry).WpfGeometry);
    }
    /// <summary>
    /// When implemented in a derived class, renders content represented by a specified <see cref="SGeometry"/> object, using corrective guidelines to snap the drawn content to device pixel boundaries.
    /// </summary>
    /// <param name="brush">
    /// The <see cref="SBrush"/> that determines how the interior of <paramref name="geometry"/> is drawn.
    /// </param>
    /// <param name="pen">
    /// The <see cref="SPen"/> that specifies how the perimeter of <paramref name="geometry"/> is drawn.
    /// </param>
    /// <param name="geometry">
    /// A <see cref="SGeometry"/> object that describes the shape of the content that is rendered.
    /// </param>
    /// <param name="xGuidelines">
    /// A collection of double values.
    /// </param>
    /// <param name="yGuidelines">
    /// A collection of double values.
    /// </param>
    public void DrawGeometry(SBrush brush, SPen pen, SGeometry geometry, double[]? xGuidelines, double[]? yGuidelines)
    {
        // Guidelines are pushed only when at least one array is given, so the matching Pop below
        // must test the same condition; pushing without popping would leave the guideline set
        // applied to every later draw on this context.
        if (xGuidelines != null || yGuidelines != null)
        {
            System.Windows.Media.GuidelineSet guidelines = new System.Windows.Media.GuidelineSet();
            // Either array may be null on its own; an empty array still pushes a guideline set,
            // just with no lines on that axis.
            if (xGuidelines != null)
            {
                for (int i = 0; i < xGuidelines.Length; i++)
                    guidelines.GuidelinesX.Add(xGuidelines[i]);
            }
            if (yGuidelines != null)
            {
                for (int i = 0; i < yGuidelines.Length; i++)
                    guidelines.GuidelinesY.Add(yGuidelines[i]);
            }
            drawingContext.PushGuidelineSet(guidelines);
        }
        // Drawn between push and pop so that only this geometry snaps to the guidelines.
        drawingContext.DrawGeometry(WpfConverter.Convert(brush), WpfConverter.Convert(pen), ((IWpfGeometry)geometry).WpfGeometry);
        if (xGuidelines != null || yGuidelines != null)
            drawingContext.Pop();
    }
    /// <summary>
    /// When implemented in a derived class, draws a line.
    /// </summary>
    /// <param name="pen">
    /// The <see cref="SPen"/> object with which to stroke the line.
    /// </param>
    /// <param name="point1">
    /// An <see cref="SPoint"/> object that specifies the beginning of the line.
    /// </param>
    /// <param name="point2">
    /// An <see cref="SPoint"/> object that specifies the end of the line.
    /// </param>
    public void DrawLine(SPen pen, SPoint point1, SPoint point2)
    {
        // The offset accounts for the center of the pen being used to stroke the line.
        // The offset has no effect on thickness 0 pens (which always render at 1px).
        double offset = pen != null ? pen.Thickness / 2d : 1;
        // Guidelines sit at the stroke's outer edge rather than its centre line, which is what
        // makes the edge land on a pixel boundary. For example, a 2-unit pen at X = 10 puts the X
        // guideline at 11.
        System.Windows.Media.GuidelineSet guidelines = new System.Windows.Media.GuidelineSet();
        guidelines.GuidelinesX.Add(point1.X + offset);
        guidelines.GuidelinesX.Add(point2.X + offset);
        guidelines.GuidelinesY.Add(point1.Y + offset);
        guidelines.GuidelinesY.Add(point2.Y + offset);
        // Every push in this wrapper is matched by one Pop before the method returns, so callers'
        // own push and pop pairs stay balanced.
        drawingContext.PushGuidelineSet(guidelines);

        drawingContext.DrawLine(WpfConverter.Convert(pen), 
                                new System.Windows.Point(point1.X, point1.Y), 
                                new System.Windows.Point(point2.X, point2.Y));

        drawingContext.Pop();
    }
    /// <summary>
    /// When implemented in a derived class, draws a rectangle, optionally using corrective guidelines to snap the new rectangle to device pixel boundaries.
    /// </summary>
    /// <param name="brush">
    /// The <see cref="SBrush"/> used to paint the rectangle.
    /// </param>
    /// <param name="pen">
    /// The <see cref="SPen"/> used to stroke the rectangle.
    /// </param>
    /// <param name="rect">
    /// The <see cref="SRect"/> object that specifies the rectangular area.
    /// </param>
    public void DrawRectangle(SBrush brush, SPen pen, SRect rect)
    {
        // A null pen takes an offset of 1, the same rule as in DrawLine. For example, a rect from
        // 0 to 100 with a 1-unit pen gets guidelines at 0.5 and 100.5.
        double lineOffset = pen != null ? pen.Thickness / 2d : 1;
        System.Windows.Media.GuidelineSet guidelines = new System.Windows.Media.GuidelineSet();
        guidelines.GuidelinesX.Add(rect.Left + lineOffset);
        guidelines.GuidelinesX.Add(rect.Right + lineOffset);
        guidelines.GuidelinesY.Add(rect.Top + lineOffset);
        guidelines.GuidelinesY.Add(rect.Bottom + lineOffset);
        drawingContext.PushGuidelineSet(guidelines);

        drawingContext.DrawRectangle(WpfConverter.Convert(brush), 
                                     WpfConverter.Convert(pen), 
                                     WpfConverter.Convert(rect));

        drawingContext.Pop();
    }
    /// <summary>
    /// When implemented in a derived class, draws a rounded rectangle, optionally using corrective guidelines to snap the new rectangle to device pixel boundaries.
    /// </summary>
    /// <param name="brush">
    /// The <see cref="SBrush"/> used to paint the rectangle.
    /// </param>
    /// <param name="pen">
    /// The <see cref="SPen"/> used to stroke the rectangle.
    /// </param>
    /// <param name="rect">
    /// The <see cref="SRect"/> object that specifies the rounded rectangle.
    /// </param>
    /// <param name="radiusX">
    /// The x-radius of the ellipse that is used to round the corners of the rectangle.
    /// </param>
    /// <param name="radiusY">
    /// The y-radius of the ellipse that is used to round the corners of the rectangle.
    /// </param>
    public void DrawRoundedRectangle(SBrush brush, SPen pen, SRect rect, double radiusX, double radiusY)
    {
        // Only the bounding rectangle is snapped; the corner radii are passed through unchanged.
        double lineOffset = pen != null ? pen.Thickness / 2d : 1;
        System.Windows.Media.GuidelineSet guidelines = new System.Windows.Media.GuidelineSet();
        guidelines.GuidelinesX.Add(rect.Left + lineOffset);
        guidelines.GuidelinesX.Add(rect.Right + lineOffset);
        guidelines.GuidelinesY.Add(rect.Top + lineOffset);
        guidelines.GuidelinesY.Add(rect.Bottom + lineOffset);
        drawingContext.PushGuidelineSet(guidelines);

        drawingContext.DrawRoundedRectangle(WpfConverter.Convert(brush),
                                            WpfConverter.Convert(pen),
                                            WpfConverter.Convert(rect),
                                            radiusX,
                                            radiusY);

        drawingContext.Pop();
    }

    /// <summary>
    /// Pops the most recent drawing instruction off its appropriate stack.
    /// </summary>
    public void Pop()
    {
        // Removes whichever push on the wrapped context is most recent, whether a clip, transform
        // or guideline set. Each Pop must pair with one earlier push.
        drawingContext.Pop();
    }

    /// <summary>
    /// When implemented in a derived class, clips all region drawn in this <see cref="DrawingContext"/> to a specified <see cref="SGeometry"/> object.
    /// </summary>
    /// <param name="clipGeometry">
    /// The <see cref="SGeometry"/> object to clip to.
    /// </param>
    public void PushClip(SGeometry clipGeometry)
    {
        // The geometry must be one of the WPF-backed implementations, or the cast throws
        // InvalidCastException.
        drawingContext.PushClip(((IWpfGeometry)clipGeometry).WpfGeometry);
    }

    /// <summary>
    /// When implemented in a derived class, sets a <see cref="STransform"/> transformation.
    /// </summary>
    /// <param name="transform">
    /// The <see cref="STransform"/> object to apply.
    /// </param>
    public void PushTransform(STransform transform)
    {
        // A null transform is passed straight through rather than cast, so callers can still push
        // and later Pop in pairs.
        System.Windows.Media.Transform wpfTransform = transform == null ? null : ((IWpfTransform)transform).WpfTransform;
        drawingContext.PushTransform(wpfTransform);
    }
    /// <summary>
    /// When implemented in a derived class, draws a representation of a <see cref="SGlyphRun"/> object to the drawing surface.
    /// </summary>
    /// <param name="brush">
    /// The brush used to paint the <see cref="SGlyphRun"/> object.
    /// </param>
    /// <param name="glyphTypeface">
    /// A <see cref="SGlyphTypeface"/> object, which contains information about how the glyphs look.
    /// </param>
    /// <param name="bidiLevel">
    /// The level of the bidirectional algorithm assigned to the run.
    /// </param>
    /// <param name="isSideways">
    /// Specifies whether the <see cref="SGlyphRun"/> is rendered with its body rotated 90 degrees to the left.
    /// </param>
    /// <param name="renderingEmSize">
    /// The font size to use in device-independent units (1/96th inch per unit).
    /// </param>
    /// <param name="glyphIndices">
    /// The collection of the index values into the font's glyph subsystem.
    /// </param>
    /// <param name="baselineOrigin">
    /// The point that defines where to draw the glyph run.
    /// </param>
    /// <param name="advanceWidths">
    /// The collection of ideal horizontal width in device-independent units for each glyph.
    /// </param>
    public void DrawGlyphRun(SBrush brush,
                             SGlyphTypeface glyphTypeface,
                             int bidiLevel,
                             bool isSideways,
                             double renderingEmSize,
                             ushort[] glyphIndices,
                             SPoint baselineOrigin,
                             double[] advanceWidths)
    {
        // The glyph typeface must be a WpfGlyphTypefaceWrapper. The current PixelsPerDip is used
        // so that glyphs are laid out for the display's DPI.
        System.Windows.Media.GlyphRun wpfGlyphRun = new System.Windows.Media.GlyphRun(
           ((WpfGlyphTypefaceWrapper)glyphTypeface).glyphTypeface,
           bidiLevel,
           isSideways,
           renderingEmSize,
           WpfGraphicsInterface.PixelsPerDip,
           glyphIndices,
           new System.Windows.Point(baselineOrigin.X, baselineOrigin.Y),
           advanceWidths,
           null,
           null,
           null,
           null,
           null,
           null);

        // Only a Y guideline is set, at the baseline, so the text snaps vertically while its
        // horizontal positions keep their sub-pixel advances.
        System.Windows.Media.GuidelineSet guidelines = new System.Windows.Media.GuidelineSet(
            null, 
            new double[] { wpfGlyphRun.BaselineOrigin.Y });

        // Freezing makes the guideline set unchangeable once it is pushed, since it is never
        // modified afterwards.
        guidelines.Freeze();
        drawingContext.PushGuidelineSet(guidelines);
        drawingContext.DrawGlyphRun(WpfConverter.Convert(brush), wpfGlyphRun);
        drawingContext.Pop();
    }

    /// <summary>
    /// Draws a formatted string that uses the specified <see cref="SBrush"/> and at the specified origin point.
    /// </summary>
    /// <param name="formattedText">The <see cref="SimpleFormattedText"/> to draw.</param>
    /// <param name="foreground">The brush to draw with.</param>
    /// <param name="origin">The origin point of the text to draw.</param>
    public void DrawText(SimpleFormattedText formattedText, SBrush foreground, SPoint origin)
    {
        // The origin is the top of the text, while a GlyphRun is placed by its baseline. Baseline
        // is a fraction of the em, so for example 0.8 at size 20 moves the origin down 16 units.
        System.Windows.Point glyphRunBaselineOrigin = new System.Windows.Point(
            origin.X,
            origin.Y + (formattedText.GlyphTypeface.Baseline * formattedText.FontSize));

        System.Windows.Media.GlyphTypeface glyphTypeface = ((WpfGlyphTypefaceWrapper)formattedText.GlyphTypeface).glyphTypeface;

        // Each segment is one line of text. GlyphIndexes and AdvanceWidths must have the same
        // length and be aligned index by index.
        for(int i = 0; i < formattedText.GlyphIndexes.Length; i++)
        {
            ushort[] glyphSegment = formattedText.GlyphIndexes[i];
            // Empty segments are skipped because GlyphRun rejects an empty glyph list. The
            // baseline still advances below, so a blank line keeps its height.
            if (glyphSegment.Length > 0)
            {
                System.Windows.Media.GlyphRun wpfGlyphRun = new System.Windows.Media.GlyphRun(
                    glyphTypeface,
                    0,
                    false,
                    formattedText.FontSize,
                    WpfGraphicsInterface.PixelsPerDip,
                    formattedText.GlyphIndexes[i],
                    glyphRunBaselineOrigin,
                    formattedText.AdvanceWidths[i],
                    null,
                    null,
                    null,
                    null,
                    null,
                    null);

                System.Windows.Media.GuidelineSet guidelines = new System.Windows.Media.GuidelineSet(
                    null,
                    new double[] { wpfGlyphRun.BaselineOrigin.Y });

                guidelines.Freeze();
                drawingContext.PushGuidelineSet(guidelines);
                drawingContext.DrawGlyphRun(WpfConverter.Convert(foreground), wpfGlyphRun);
                drawingContext.Pop();
            }

            // Calculate baseline for next segment
            glyphRunBaselineOrigin = new Point(
                glyphRunBaselineOrigin.X,
                glyphRunBaselineOrigin.Y + formattedText.GlyphTypeface.Height * formattedText.FontSize);
        }
    }
}
