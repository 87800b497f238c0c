namespace RosterViewerLib.SimpleFramework.Media;

/// <summary>
/// A change of coordinates, made by the graphics interface.
/// </summary>
public abstract class STransform
{
    /// <summary>
    /// Returns the point after the transform.
    /// </summary>
    public abstract SPoint Transform(SPoint point);
}

/// <summary>
/// A move by an offset.
/// </summary>
public abstract class STranslateTransform : STransform
{
    /// <summary>
    /// The horizontal offset.
    /// </summary>
    public abstract double X { get; set; }

    /// <summary>
    /// The vertical offset.
    /// </summary>
    public abstract double Y { get; set; }
}

/// <summary>
/// A rotation about a centre.
/// </summary>
public abstract class SRotateTransform : STransform
{
    /// <summary>
    /// The angle in degrees, clockwise.
    /// </summary>
    public abstract double Angle { get; set; }

    /// <summary>
    /// The horizontal coordinate of the centre.
    /// </summary>
    public abstract double CenterX { get; set; }

    /// <summary>
    /// The vertical coordinate of the centre.
    /// </summary>
    public abstract double CenterY { get; set; }
}

/// <summary>
/// A scaling about a centre.
/// </summary>
public abstract class SScaleTransform : STransform
{
    /// <summary>
    /// The horizontal factor.
    /// </summary>
    public abstract double ScaleX { get; set; }

    /// <summary>
    /// The vertical factor.
    /// </summary>
    public abstract double ScaleY { get; set; }

    /// <summary>
    /// The horizontal coordinate of the centre.
    /// </summary>
    public abstract double CenterX { get; set; }

    /// <summary>
    /// The vertical coordinate of the centre.
    /// </summary>
    public abstract double CenterY { get; set; }
}

/// <summary>
/// Transforms applied one after another, in the order they were added.
/// </summary>
public abstract class STransformGroup : STransform
{
    /// <summary>
    /// Adds a transform at the end of the group.
    /// </summary>
    public abstract void AddChild(STransform sTransform);

    /// <summary>
    /// Returns a copy of the group and its transforms.
    /// </summary>
    public abstract STransformGroup Clone();
}
