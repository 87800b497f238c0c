/*
 * Checks that SimpleFormattedText splits its text into lines and turns each line into glyph
 * indexes and advance widths, using a typeface with known metrics.
 */
using RosterViewerLib.SimpleFramework.Media;
using Xunit;

namespace RosterViewerLib.Tests;

public class SimpleFormattedTextTests
{
    [Fact]
    public void EachLineIsASegmentOfTheTypefacesGlyphsScaledToTheFontSize()
    {
        // Both "\r\n" and "\n" should end a line, giving "ab", an empty line and "c"; at size 20
        // 'a', 'b' and 'c' should advance 20, 40 and 60.
        var text = new SimpleFormattedText("ab\r\n\nc", new TestTypeface(), 20);

        Assert.Equal(3, text.GlyphIndexes.Length);
        Assert.Equal(3, text.AdvanceWidths.Length);
        Assert.Equal(new ushort[] { 197, 198 }, text.GlyphIndexes[0]);
        Assert.Equal(new double[] { 20, 40 }, text.AdvanceWidths[0]);
        Assert.Empty(text.GlyphIndexes[1]);
        Assert.Empty(text.AdvanceWidths[1]);
        Assert.Equal(new ushort[] { 199 }, text.GlyphIndexes[2]);
        Assert.Equal(new double[] { 60 }, text.AdvanceWidths[2]);
    }

    /// <summary>
    /// Gives 'a' a width of 1 em, 'b' of 2 and so on, and each glyph the index 100 past its code.
    /// </summary>
    private class TestTypeface : SGlyphTypeface
    {
        public override double Height => 1.2;

        public override double Baseline => 0.8;

        public override double CapsHeight => 0.7;

        public override AdvanceWidth GetAdvanceWidth(char glyph)
        {
            // 'c' gives a width of 'c' - 'a' + 1 = 3 em and index 99 + 100 = 199.
            return new AdvanceWidth(glyph - 'a' + 1, (ushort)(glyph + 100));
        }
    }
}
