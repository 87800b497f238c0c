using RosterViewerLib.SimpleFramework.Controls;

namespace RosterViewerLib;

/// <summary>
/// The viewer's main element.
/// </summary>
public class RosterViewerWindow : SimpleFrameworkElement
{
    /// <summary>
    /// The file that errors are logged to; when unset the program picks its own.
    /// </summary>
    public static string? ErrorLogPath { get; set; }

    /// <summary>
    /// Creates the viewer inside the given panel; with no panel it is the main window and goes
    /// straight onto the drawing surface. The platform interfaces must be registered first.
    /// </summary>
    public RosterViewerWindow(SimplePanel? parent)
        : base(FrameworkInterfaces.GraphicsInterface.CreateContainerVisual(1))
    {
        if (parent == null)
        {
            FrameworkInterfaces.GraphicsInterface.AddMainWindowToCanvas(this);
        }
        else
        {
            parent.ContainerVisual.AddVisualChild(ContainerVisual, 0);
        }
    }
}
