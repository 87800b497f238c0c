namespace RosterViewerLib.SimpleFramework.Controls;

/// <summary>
/// The platform interfaces that the program registers at start, before any element is made.
/// </summary>
public static class FrameworkInterfaces
{
    /// <summary>
    /// The platform's window.
    /// </summary>
    public static IWindowInterface WindowInterface { get; set; } = null!;

    /// <summary>
    /// The platform's drawing surface.
    /// </summary>
    public static IGraphicsInterface GraphicsInterface { get; set; } = null!;

    /// <summary>
    /// The platform's input.
    /// </summary>
    public static IInputInterface InputInterface { get; set; } = null!;
}
