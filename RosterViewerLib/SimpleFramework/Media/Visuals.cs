using System;
using RosterViewerLib.SimpleFramework.Media.Effects;

namespace RosterViewerLib.SimpleFramework.Media;

/// <summary>
/// A node of the visual tree, made by the graphics interface. A container visual holds drawing
/// visuals in z-index layers and other container visuals above them.
/// </summary>
public abstract class SVisual
{
    /// <summary>
    /// How far the visual is moved from its parent's origin.
    /// </summary>
    public abstract SVector VisualOffset { get; set; }

    /// <summary>
    /// The transform applied to the visual, or null for none.
    /// </summary>
    public abstract STransform? VisualTransform { get; set; }

    /// <summary>
    /// Sets the shape outside which the visual is not drawn, or null for none.
    /// </summary>
    public abstract SGeometry? VisualClip { set; }

    /// <summary>
    /// Adds a child visual; a drawing visual goes into the layer zIndex, a container visual above
    /// all layers.
    /// </summary>
    public abstract void AddVisualChild(SVisual visual, int zIndex);

    /// <summary>
    /// Removes a child visual, given the same zIndex it was added with.
    /// </summary>
    public abstract void RemoveVisualChild(SVisual visual, int zIndex);

    /// <summary>
    /// Removes every drawing visual and keeps the container visuals.
    /// </summary>
    public abstract void RemoveDrawingVisuals();
}

/// <summary>
/// A visual that is drawn into. It is a leaf of the visual tree, placed by the container that holds
/// it, so it has no offset, clip or children of its own.
/// </summary>
public abstract class SDrawingVisual : SVisual
{
    /// <summary>
    /// The effect applied to the drawing, or null for none.
    /// </summary>
    public abstract SEffect? VisualEffect { get; set; }

    /// <summary>
    /// The opacity of the drawing, from 0 to 1.
    /// </summary>
    public abstract double VisualOpacity { get; set; }

    /// <summary>
    /// Opens the visual for drawing; what was drawn before is replaced once the context is closed.
    /// </summary>
    public abstract IDrawingContext RenderOpen();

    /// <summary>
    /// Not supported: a drawing visual is placed by its container.
    /// </summary>
    public override SVector VisualOffset
    {
        get => throw NotAContainer();
        set => throw NotAContainer();
    }

    /// <summary>
    /// Not supported: a drawing visual is clipped by its container.
    /// </summary>
    public override SGeometry? VisualClip
    {
        set => throw NotAContainer();
    }

    /// <summary>
    /// Not supported: a drawing visual holds no child visuals.
    /// </summary>
    public override void AddVisualChild(SVisual visual, int zIndex) => throw NotAContainer();

    /// <summary>
    /// Not supported: a drawing visual holds no child visuals.
    /// </summary>
    public override void RemoveVisualChild(SVisual visual, int zIndex) => throw NotAContainer();

    /// <summary>
    /// Not supported: a drawing visual holds no child visuals.
    /// </summary>
    public override void RemoveDrawingVisuals() => throw NotAContainer();

    private static NotSupportedException NotAContainer()
    {
        return new NotSupportedException("A drawing visual is not a container visual.");
    }
}
