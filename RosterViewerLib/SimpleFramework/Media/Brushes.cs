namespace RosterViewerLib.SimpleFramework.Media;

/// <summary>
/// What an area is painted with.
/// </summary>
public abstract class SBrush
{
    /// <summary>
    /// The opacity of the whole brush, from 0 to 1.
    /// </summary>
    public double Opacity { get; set; } = 1;
}

/// <summary>
/// A brush of one colour.
/// </summary>
public class SSolidColorBrush : SBrush
{
    /// <summary>
    /// The colour painted.
    /// </summary>
    public SColor Color { get; set; }
}

/// <summary>
/// A brush whose colour changes along a line.
/// </summary>
public class SLinearGradientBrush : SBrush
{
    /// <summary>
    /// Where the gradient starts.
    /// </summary>
    public SPoint StartPoint { get; set; }

    /// <summary>
    /// Where the gradient ends.
    /// </summary>
    public SPoint EndPoint { get; set; }

    /// <summary>
    /// The colours along the line and where they stand.
    /// </summary>
    public FrugalStructList<SGradientStop> GradientStops { get; set; }

    /// <summary>
    /// Whether the start and end points are absolute or relative to the painted area.
    /// </summary>
    public SBrushMappingMode MappingMode { get; set; }

    /// <summary>
    /// How the area beyond the start and end points is painted.
    /// </summary>
    public SGradientSpreadMethod SpreadMethod { get; set; }
}

/// <summary>
/// A colour and where it stands in a gradient.
/// </summary>
public struct SGradientStop
{
    /// <summary>
    /// The colour.
    /// </summary>
    public SColor Color { get; set; }

    /// <summary>
    /// Where the colour stands, from 0 at the start to 1 at the end.
    /// </summary>
    public double Offset { get; set; }
}

/// <summary>
/// How a gradient's points are read.
/// </summary>
public enum SBrushMappingMode
{
    /// <summary>
    /// In the coordinates of the drawing.
    /// </summary>
    Absolute,

    /// <summary>
    /// As fractions of the painted area's bounds.
    /// </summary>
    RelativeToBoundingBox
}

/// <summary>
/// How a gradient paints beyond its start and end points.
/// </summary>
public enum SGradientSpreadMethod
{
    /// <summary>
    /// With the end colours.
    /// </summary>
    Pad,

    /// <summary>
    /// Again in reverse.
    /// </summary>
    Reflect,

    /// <summary>
    /// Again from the start.
    /// </summary>
    Repeat
}
