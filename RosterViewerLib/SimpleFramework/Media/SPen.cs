namespace RosterViewerLib.SimpleFramework.Media;

/// <summary>
/// How an outline is drawn.
/// </summary>
public class SPen
{
    /// <summary>
    /// The width of the line.
    /// </summary>
    public double Thickness { get; set; }

    /// <summary>
    /// What the line is painted with.
    /// </summary>
    public SBrush? Brush { get; set; }

    /// <summary>
    /// The pattern of dashes; a pen made without one draws a solid line.
    /// </summary>
    public SDashStyle DashStyle { get; set; } = new SDashStyle();
}

/// <summary>
/// A pattern of dashes and gaps.
/// </summary>
public class SDashStyle
{
    /// <summary>
    /// How far into the pattern the line starts.
    /// </summary>
    public double Offset { get; set; }

    /// <summary>
    /// The lengths of dashes and gaps in turn, in multiples of the pen's thickness; empty draws a
    /// solid line.
    /// </summary>
    public FrugalStructList<double> Dashes { get; set; }
}
