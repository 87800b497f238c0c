using System;

namespace RosterViewerLib.SimpleFramework.Media;

/// <summary>
/// Text laid out as glyphs of one typeface and size, one segment per line.
/// </summary>
public class SimpleFormattedText
{
    private static readonly string[] LineBreaks = { "\r\n", "\r", "\n" };

    /// <summary>
    /// Lays out the text; each line break starts a new segment.
    /// </summary>
    public SimpleFormattedText(string text, SGlyphTypeface glyphTypeface, double fontSize)
    {
        GlyphTypeface = glyphTypeface;
        FontSize = fontSize;

        string[] lines = text.Split(LineBreaks, StringSplitOptions.None);
        GlyphIndexes = new ushort[lines.Length][];
        AdvanceWidths = new double[lines.Length][];
        for (int i = 0; i < lines.Length; i++)
        {
            string line = lines[i];
            GlyphIndexes[i] = new ushort[line.Length];
            AdvanceWidths[i] = new double[line.Length];
            for (int j = 0; j < line.Length; j++)
            {
                AdvanceWidth advanceWidth = glyphTypeface.GetAdvanceWidth(line[j]);
                GlyphIndexes[i][j] = advanceWidth.GlyphIndex;
                AdvanceWidths[i][j] = advanceWidth.Width * fontSize;
            }
        }
    }

    /// <summary>
    /// The typeface the text is laid out in.
    /// </summary>
    public SGlyphTypeface GlyphTypeface { get; }

    /// <summary>
    /// The font size in units.
    /// </summary>
    public double FontSize { get; }

    /// <summary>
    /// The glyph indexes of each line.
    /// </summary>
    public ushort[][] GlyphIndexes { get; }

    /// <summary>
    /// The advance widths of each line's glyphs, in units.
    /// </summary>
    public double[][] AdvanceWidths { get; }
}
