namespace RosterViewerLib.SimpleFramework.Media;

/// <summary>
/// Draws into a drawing visual. Every push is matched by one Pop, and the context is closed when
/// the drawing is done.
/// </summary>
public interface IDrawingContext
{
    /// <summary>
    /// Ends the drawing; it shows on the visual from then on.
    /// </summary>
    void Close();

    /// <summary>
    /// Fills the geometry with the brush and outlines it with the pen; either may be null.
    /// </summary>
    void DrawGeometry(SBrush brush, SPen pen, SGeometry geometry);

    /// <summary>
    /// Draws the geometry snapped to the given guidelines on each axis; a null array gives none on
    /// that axis.
    /// </summary>
    void DrawGeometry(SBrush brush, SPen pen, SGeometry geometry, double[]? xGuidelines, double[]? yGuidelines);

    /// <summary>
    /// Draws a line between the two points.
    /// </summary>
    void DrawLine(SPen pen, SPoint point1, SPoint point2);

    /// <summary>
    /// Draws a rectangle.
    /// </summary>
    void DrawRectangle(SBrush brush, SPen pen, SRect rect);

    /// <summary>
    /// Draws a rectangle with corners rounded by the given radii.
    /// </summary>
    void DrawRoundedRectangle(SBrush brush, SPen pen, SRect rect, double radiusX, double radiusY);

    /// <summary>
    /// Undoes the most recent push.
    /// </summary>
    void Pop();

    /// <summary>
    /// Clips what is drawn next to the geometry, until the matching Pop.
    /// </summary>
    void PushClip(SGeometry clipGeometry);

    /// <summary>
    /// Transforms what is drawn next, until the matching Pop.
    /// </summary>
    void PushTransform(STransform transform);

    /// <summary>
    /// Draws a run of glyphs from the baseline origin.
    /// </summary>
    void DrawGlyphRun(SBrush brush, SGlyphTypeface glyphTypeface, int bidiLevel, bool isSideways, double renderingEmSize, ushort[] glyphIndices, SPoint baselineOrigin, double[] advanceWidths);

    /// <summary>
    /// Draws laid-out text with its top left corner at the origin.
    /// </summary>
    void DrawText(SimpleFormattedText formattedText, SBrush foreground, SPoint origin);
}
