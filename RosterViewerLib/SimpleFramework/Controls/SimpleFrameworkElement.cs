using RosterViewerLib.SimpleFramework.Media;

namespace RosterViewerLib.SimpleFramework.Controls;

/// <summary>
/// An element of the viewer, drawn into its own container visual.
/// </summary>
public class SimpleFrameworkElement
{
    /// <summary>
    /// Creates the element with the visual that holds its drawing.
    /// </summary>
    public SimpleFrameworkElement(SVisual containerVisual)
    {
        ContainerVisual = containerVisual;
    }

    /// <summary>
    /// The visual that holds the element's drawing and the visuals of its children.
    /// </summary>
    public SVisual ContainerVisual { get; }
}

/// <summary>
/// An element that hosts other elements in its container visual.
/// </summary>
public class SimplePanel : SimpleFrameworkElement
{
    /// <summary>
    /// Creates the panel with the visual that holds its children.
    /// </summary>
    public SimplePanel(SVisual containerVisual)
        : base(containerVisual)
    {
    }
}
