using System.Collections.Generic;

namespace RosterViewerLib.SimpleFramework.Media;

/// <summary>
/// A shape, made by the graphics interface.
/// </summary>
public abstract class SGeometry
{
}

/// <summary>
/// A shape drawn figure by figure through its context.
/// </summary>
public abstract class SStreamGeometry : SGeometry
{
    /// <summary>
    /// Opens the geometry to describe its figures.
    /// </summary>
    public abstract SStreamGeometryContext Open();

    /// <summary>
    /// Ends the geometry; it cannot be opened again.
    /// </summary>
    public abstract void Close();
}

/// <summary>
/// Describes the figures of a stream geometry.
/// </summary>
public abstract class SStreamGeometryContext
{
    /// <summary>
    /// Draws an elliptical arc to the point.
    /// </summary>
    public abstract void ArcTo(SPoint point, SSize size, double rotationAngle, bool isLargeArc, SSweepDirection sweepDirection, bool isStroked, bool isSmoothJoin);

    /// <summary>
    /// Starts a new figure at the point.
    /// </summary>
    public abstract void BeginFigure(SPoint startPoint, bool isFilled, bool isClosed);

    /// <summary>
    /// Ends the description; the geometry can then be drawn.
    /// </summary>
    public abstract void Close();

    /// <summary>
    /// Draws a straight line to the point.
    /// </summary>
    public abstract void LineTo(SPoint point, bool isStroked, bool isSmoothJoin);

    /// <summary>
    /// Draws straight lines through the points in turn.
    /// </summary>
    public abstract void PolyLineTo(IList<SPoint> points, bool isStroked, bool isSmoothJoin);

    /// <summary>
    /// Draws a cubic Bezier curve to point3, with point1 and point2 as control points.
    /// </summary>
    public abstract void BezierTo(SPoint point1, SPoint point2, SPoint point3, bool isStroked, bool isSmoothJoin);

    /// <summary>
    /// Draws a quadratic Bezier curve to point2, with point1 as control point.
    /// </summary>
    public abstract void QuadraticBezierTo(SPoint point1, SPoint point2, bool isStroked, bool isSmoothJoin);
}

/// <summary>
/// How two geometries are combined.
/// </summary>
public enum SGeometryCombineMode
{
    /// <summary>
    /// The area in either.
    /// </summary>
    Union,

    /// <summary>
    /// The area in both.
    /// </summary>
    Intersect,

    /// <summary>
    /// The area in one but not both.
    /// </summary>
    Xor,

    /// <summary>
    /// The area in the first but not the second.
    /// </summary>
    Exclude
}

/// <summary>
/// Which way an arc is drawn.
/// </summary>
public enum SSweepDirection
{
    /// <summary>
    /// Against the clock.
    /// </summary>
    Counterclockwise,

    /// <summary>
    /// With the clock.
    /// </summary>
    Clockwise
}
