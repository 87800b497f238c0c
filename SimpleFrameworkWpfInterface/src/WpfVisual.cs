using System.Windows.Media;

using RosterViewerLib.SimpleFramework;
using RosterViewerLib.SimpleFramework.Media;

namespace SimpleFrameworkWpfInterface;

/// <summary>
/// An object that represents a Visual (or in WPF terminology, a <i>Containter</i>).
/// <para>
/// A Visual is a collection of <see cref="System.Windows.Media.DrawingVisual"/> objects and their child visuals,
/// organized into a tree structure.
/// </para>
/// </summary>
internal class WpfVisual : Visual
{
    /// <summary>
    /// Layers 0 to zIndexCount-1 hold drawing visuals; the last slot holds nested container
    /// visuals, which therefore always draw on top.
    /// </summary>
    protected VisualCollection[] childrenArray;
    private STransform visualTransform;
    private int DrawingVisualsEndIndex;

    internal WpfVisual(int zIndexCount)
    {
        this.DrawingVisualsEndIndex = zIndexCount;
        // The extra slot, one past zIndexCount, is the one for container children.
        this.childrenArray = new VisualCollection[zIndexCount + 1];
        for (int i = 0; i < this.childrenArray.Length; i++)
        {
            this.childrenArray[i] = new VisualCollection(this);
        }
    }

    /// <summary>
    /// Gets or sets a <see cref="SVector"/> representing the offset to apply to the visual.
    /// </summary>
    public SVector WpfVisualOffset
    {
        get => new SVector(VisualOffset.X, VisualOffset.Y);
        set => VisualOffset = new System.Windows.Vector(value.X, value.Y);
    }

    /// <summary>
    /// Gets or sets a <see cref="STransform"/> representing transformations on the visual.
    /// </summary>
    internal STransform WpfVisualTransform
    {
        get => this.visualTransform;
        set
        {
            this.visualTransform = value;
            base.VisualTransform = value == null ? null : ((IWpfTransform)value).WpfTransform;
        }
    }

    /// <summary>
    /// Sets the clip that clips the visual.
    /// </summary>
    internal SGeometry WpfVisualClip
    {
        set => base.VisualClip = value == null ? null : ((IWpfGeometry)value).WpfGeometry;
    }

    protected override int VisualChildrenCount
    {
        get
        {
            // Layers are read in order, so a child's global index is the sum of the counts of all
            // lower layers plus its position within its own layer.
            int totalChildren = 0;
            for (int i = 0; i < this.childrenArray.Length; i++)
            {
                totalChildren += this.childrenArray[i].Count;
            }
            return totalChildren;
        }
    }

    protected override Visual GetVisualChild(int index)
    {
        int childIndex = index;
        // Maps the flat index onto a layer. For example, with layers of 2 and 3 children, index 3
        // is item 1 of the second layer.
        for (int i = 0; i < this.childrenArray.Length; i++)
        {
            VisualCollection children = this.childrenArray[i];
            if (childIndex < children.Count) return children[childIndex];
            else
            {
                childIndex -= children.Count;
            }
        }

        // Reached only when the index is beyond VisualChildrenCount.
        return null;
    }

    public void AddVisual(Visual visual, int zIndex)
    {
        // zIndex must be between 0 and zIndexCount-1, or the array access throws
        // IndexOutOfRangeException.
        if(visual is DrawingVisual)
            this.childrenArray[zIndex].Add(visual);
        else
            this.childrenArray[this.DrawingVisualsEndIndex].Add(visual);
    }

    public void RemoveVisual(Visual visual, int zIndex)
    {
        if (visual is DrawingVisual)
            this.childrenArray[zIndex].Remove(visual);
        else
            this.childrenArray[this.DrawingVisualsEndIndex].Remove(visual);
    }

    public void RemoveDrawingVisuals()
    {
        // The container slot is left alone, so nested visuals survive a clear.
        for(int i = 0; i < this.DrawingVisualsEndIndex; i++)
        {
            this.childrenArray[i].Clear();
        }
    }
}
