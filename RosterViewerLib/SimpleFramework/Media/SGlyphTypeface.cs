namespace RosterViewerLib.SimpleFramework.Media;

/// <summary>
/// A font's glyphs and metrics. Metrics are in ems: multiply by the font size to get units.
/// </summary>
public abstract class SGlyphTypeface
{
    /// <summary>
    /// The height of a line.
    /// </summary>
    public abstract double Height { get; }

    /// <summary>
    /// The distance from the top of a line to its baseline.
    /// </summary>
    public abstract double Baseline { get; }

    /// <summary>
    /// The height of the capital letters above the baseline.
    /// </summary>
    public abstract double CapsHeight { get; }

    /// <summary>
    /// Returns the glyph that shows the character, and its width.
    /// </summary>
    public abstract AdvanceWidth GetAdvanceWidth(char glyph);
}

/// <summary>
/// A glyph's index in its font and how far it moves the pen, in ems.
/// </summary>
public struct AdvanceWidth
{
    /// <summary>
    /// Creates the advance width of the glyph with the given index.
    /// </summary>
    public AdvanceWidth(double width, ushort glyphIndex)
    {
        Width = width;
        GlyphIndex = glyphIndex;
    }

    /// <summary>
    /// How far the glyph moves the pen, in ems.
    /// </summary>
    public double Width { get; }

    /// <summary>
    /// The glyph's index in its font.
    /// </summary>
    public ushort GlyphIndex { get; }
}
