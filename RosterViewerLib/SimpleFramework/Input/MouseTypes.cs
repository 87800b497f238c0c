namespace RosterViewerLib.SimpleFramework.Input;

/// <summary>
/// A button on the mouse.
/// </summary>
public enum SMouseButton
{
    /// <summary>
    /// The left button.
    /// </summary>
    Left,

    /// <summary>
    /// The middle button or the wheel.
    /// </summary>
    Middle,

    /// <summary>
    /// The right button.
    /// </summary>
    Right,

    /// <summary>
    /// The first extra button.
    /// </summary>
    XButton1,

    /// <summary>
    /// The second extra button.
    /// </summary>
    XButton2
}

/// <summary>
/// Whether a mouse button is down.
/// </summary>
public enum SimpleMouseButtonState
{
    /// <summary>
    /// The button is up.
    /// </summary>
    Released,

    /// <summary>
    /// The button is down.
    /// </summary>
    Pressed
}

/// <summary>
/// The shape of the mouse cursor.
/// </summary>
public enum SCursorType
{
    /// <summary>
    /// The usual arrow.
    /// </summary>
    Default,

    /// <summary>
    /// A hand, over something that can be clicked.
    /// </summary>
    Hand,

    /// <summary>
    /// A text cursor.
    /// </summary>
    IBeam,

    /// <summary>
    /// Arrows up and down.
    /// </summary>
    SizeNS,

    /// <summary>
    /// Arrows left and right.
    /// </summary>
    SizeWE,

    /// <summary>
    /// Arrows to the top right and bottom left.
    /// </summary>
    SizeNESW,

    /// <summary>
    /// Arrows to the top left and bottom right.
    /// </summary>
    SizeNWSE
}
