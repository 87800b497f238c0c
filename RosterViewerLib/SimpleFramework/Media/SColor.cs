namespace RosterViewerLib.SimpleFramework.Media;

/// <summary>
/// A colour given by its alpha, red, green and blue bytes.
/// </summary>
public struct SColor
{
    /// <summary>
    /// The alpha byte; 0 is fully transparent, 255 fully opaque.
    /// </summary>
    public byte a;

    /// <summary>
    /// The red byte.
    /// </summary>
    public byte r;

    /// <summary>
    /// The green byte.
    /// </summary>
    public byte g;

    /// <summary>
    /// The blue byte.
    /// </summary>
    public byte b;
}
