namespace RosterViewerLib.SimpleFramework;

/// <summary>
/// A point in the viewer's coordinate space.
/// </summary>
public struct SPoint
{
    /// <summary>
    /// Creates a point at the given coordinates.
    /// </summary>
    public SPoint(double x, double y)
    {
        X = x;
        Y = y;
    }

    /// <summary>
    /// The horizontal coordinate.
    /// </summary>
    public double X { get; }

    /// <summary>
    /// The vertical coordinate.
    /// </summary>
    public double Y { get; }
}

/// <summary>
/// A width and a height.
/// </summary>
public struct SSize
{
    /// <summary>
    /// The width.
    /// </summary>
    public double Width { get; set; }

    /// <summary>
    /// The height.
    /// </summary>
    public double Height { get; set; }
}

/// <summary>
/// A displacement in the viewer's coordinate space.
/// </summary>
public struct SVector
{
    /// <summary>
    /// Creates a vector with the given components.
    /// </summary>
    public SVector(double x, double y)
    {
        X = x;
        Y = y;
    }

    /// <summary>
    /// The horizontal component.
    /// </summary>
    public double X { get; }

    /// <summary>
    /// The vertical component.
    /// </summary>
    public double Y { get; }
}

/// <summary>
/// A rectangle given by its top left corner and its size.
/// </summary>
public struct SRect
{
    /// <summary>
    /// Creates a rectangle with its top left corner at x, y.
    /// </summary>
    public SRect(double x, double y, double width, double height)
    {
        X = x;
        Y = y;
        Width = width;
        Height = height;
    }

    /// <summary>
    /// The horizontal coordinate of the left side.
    /// </summary>
    public double X { get; }

    /// <summary>
    /// The vertical coordinate of the top side.
    /// </summary>
    public double Y { get; }

    /// <summary>
    /// The width.
    /// </summary>
    public double Width { get; }

    /// <summary>
    /// The height.
    /// </summary>
    public double Height { get; }

    /// <summary>
    /// The horizontal coordinate of the left side, the same as X.
    /// </summary>
    public double Left => X;

    /// <summary>
    /// The vertical coordinate of the top side, the same as Y.
    /// </summary>
    public double Top => Y;

    /// <summary>
    /// The horizontal coordinate of the right side.
    /// </summary>
    public double Right => X + Width;

    /// <summary>
    /// The vertical coordinate of the bottom side.
    /// </summary>
    public double Bottom => Y + Height;
}
