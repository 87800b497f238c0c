using RosterViewerLib.SimpleFramework;
using RosterViewerLib.SimpleFramework.Media;

namespace SimpleFrameworkWpfInterface;

/// <summary>
/// A wrapper class that implements the <see cref="SVisual"/> interface using a custom WPF <see cref="Visual"/> object.
/// <para>
/// Member functions pass arguments into the wrapped <see cref="Visual"/>, 
/// with primitives converted to their WPF type equivalents where necessary. 
/// Return values from the wrapped <see cref="Visual"/> are converted back to their primitive equivalents 
/// where necessary, before being returned.
/// </para>
/// </summary>
internal class WpfVisualWrapper : SVisual
{
    internal readonly WpfVisual WpfVisual;

    internal WpfVisualWrapper(int zIndexCount)
    {
        // The count sets how many z-index layers of drawing visuals the child WpfVisual keeps.
        this.WpfVisual = new WpfVisual(zIndexCount);
    }

    public override SVector VisualOffset 
    { 
        get => this.WpfVisual.WpfVisualOffset;
        set => this.WpfVisual.WpfVisualOffset = value; 
    }

    public override STransform VisualTransform 
    { 
        get => this.WpfVisual.WpfVisualTransform;
        set => this.WpfVisual.WpfVisualTransform = value; 
    }

    public override SGeometry VisualClip { set => this.WpfVisual.WpfVisualClip = value; }

    public override void AddVisualChild(SVisual visual, int zIndex)
    {
        // Drawing visuals go into the layer given by zIndex. Any other visual must be a
        // WpfVisualWrapper; its zIndex is ignored and it is placed after all drawing layers.
        if (visual is SDrawingVisual)
            this.WpfVisual.AddVisual(((WpfDrawingVisualWrapper)visual).wpfDrawingVisual, zIndex);
        else
            this.WpfVisual.AddVisual(((WpfVisualWrapper)visual).WpfVisual, 0);
    }

    public override void RemoveVisualChild(SVisual visual, int zIndex)
    {
        // Removal has to use the same zIndex that was given when the visual was added, or the
        // visual is not found in that layer.
        if (visual is SDrawingVisual)
            this.WpfVisual.RemoveVisual(((WpfDrawingVisualWrapper)visual).wpfDrawingVisual, zIndex);
        else
            this.WpfVisual.RemoveVisual(((WpfVisualWrapper)visual).WpfVisual, 0);
    }

    public override void RemoveDrawingVisuals()
    {
        this.WpfVisual.RemoveDrawingVisuals();
    }
}
