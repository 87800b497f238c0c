using System.Windows.Media;

using RosterViewerLib.SimpleFramework;
using RosterViewerLib.SimpleFramework.Media;
using RosterViewerLib.SimpleFramework.Media.Effects;

namespace SimpleFrameworkWpfInterface;

/// <summary>
/// A class that wraps a WPF <see cref="System.Windows.Media.DrawingVisual"/>.
/// This class inherits from <see langword="abstract"/> class <see cref="SDrawingVisual"/>.
/// </summary>
public class WpfDrawingVisualWrapper : SDrawingVisual
{
    internal DrawingVisual wpfDrawingVisual;
    private STransform? visualTransform = null;
    private SEffect? visualEffect = null;

    /// <summary>
    /// Initializes a new instance of the <see cref="WpfDrawingVisualWrapper"/> class.
    /// </summary>
    public WpfDrawingVisualWrapper()
    {
        wpfDrawingVisual = new DrawingVisual();
    }
    /// <summary>
    /// When overriden in a derived class, gets or sets the transform that will be 
    /// applied to this <see cref="SDrawingVisual"/>.
    /// </summary>
    public override STransform? VisualTransform
    {
        get { return visualTransform; }
        set 
        { 
            // The WPF transform is set before the field, so a non-WPF transform throws before any
            // state changes.
            wpfDrawingVisual.Transform = value == null ? null : ((IWpfTransform)value).WpfTransform;
            visualTransform = value;
        }
    }
    /// <summary>
    /// When overriden in a derived class, gets or sets a customized <see cref="System.Windows.Media.Effects.Effect"/> for this <see cref="SDrawingVisual"/>.
    /// </summary>
    public override SEffect? VisualEffect
    {
        get 
        { 
            return visualEffect; 
        }
        set
        {
            // The effect must be a WpfEffectWrapper; null clears the effect on the WPF visual.
            wpfDrawingVisual.Effect = value == null ? null : ((WpfEffectWrapper)value).effect;
            visualEffect = value;
        }
    }
    /// <summary>
    /// When overriden in a derived class, gets or sets the opacity of this <see cref="SDrawingVisual"/>.
    /// </summary>
    public override double VisualOpacity
    {
        get
        {
            return wpfDrawingVisual.Opacity;
        }
        set
        {
            wpfDrawingVisual.Opacity = value;
        }
    }

    /// <summary>
    /// When overriden in a derived class, opens this <see cref="SDrawingVisual"/> for rendering.
    /// </summary>
    #pragma warning disable CA1716 // Identifier conflicts a keyword
    public override IDrawingContext RenderOpen()
    #pragma warning restore CA1716
    {
        // The returned context must be closed before the drawn content shows on the visual.
        DrawingContext dc = wpfDrawingVisual.RenderOpen();
        return new WpfDrawingContextWrapper(dc);
    }
}
