using System;

namespace RosterViewerLib.SimpleFramework.Input;

/// <summary>
/// The state of the mouse buttons when a mouse event was raised.
/// </summary>
public class SimpleMouseEventArgs : EventArgs
{
    /// <summary>
    /// The state of the left button.
    /// </summary>
    public SimpleMouseButtonState LeftButton { get; set; }

    /// <summary>
    /// The state of the right button.
    /// </summary>
    public SimpleMouseButtonState RightButton { get; set; }
}

/// <summary>
/// A mouse button that was pressed or released.
/// </summary>
public class SimpleMouseButtonEventArgs : SimpleMouseEventArgs
{
    /// <summary>
    /// The button that changed.
    /// </summary>
    public SMouseButton ChangedButton { get; set; }
}

/// <summary>
/// A turn of the mouse wheel.
/// </summary>
public class SimpleMouseWheelEventArgs : SimpleMouseEventArgs
{
    /// <summary>
    /// How far the wheel turned; positive is away from the user, and one notch is 120.
    /// </summary>
    public int Delta { get; set; }
}

/// <summary>
/// A key that was pressed or released.
/// </summary>
public class SimpleKeyEventArgs : EventArgs
{
    /// <summary>
    /// The key.
    /// </summary>
    public SKey Key { get; set; }

    /// <summary>
    /// Whether the key is held down and repeating.
    /// </summary>
    public bool IsRepeat { get; set; }

    /// <summary>
    /// Whether the key is down.
    /// </summary>
    public bool IsDown { get; set; }

    /// <summary>
    /// Whether the key is up.
    /// </summary>
    public bool IsUp { get; set; }

    /// <summary>
    /// Whether the key is toggled on, as Caps Lock can be.
    /// </summary>
    public bool IsToggled { get; set; }
}

/// <summary>
/// Text that was typed.
/// </summary>
public class SimpleTextCompositionEventArgs : EventArgs
{
    /// <summary>
    /// The text typed.
    /// </summary>
    public string Text { get; set; } = string.Empty;

    /// <summary>
    /// The control characters typed.
    /// </summary>
    public string ControlText { get; set; } = string.Empty;

    /// <summary>
    /// The text typed with the Alt key.
    /// </summary>
    public string SystemText { get; set; } = string.Empty;
}

/// <summary>
/// Something dropped on the window; it can be read only while the drop is handled.
/// </summary>
public abstract class SimpleDragEventArgs : EventArgs
{
    /// <summary>
    /// Whether files were dropped.
    /// </summary>
    public abstract bool GetFileDataPresent();

    /// <summary>
    /// The files dropped, in the order the source listed them.
    /// </summary>
    public abstract IFile[] GetFiles();

    /// <summary>
    /// Where the drop happened, relative to the drawing surface.
    /// </summary>
    public abstract SPoint GetMousePosition();
}
