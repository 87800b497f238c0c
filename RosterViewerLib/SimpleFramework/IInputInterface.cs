using System;
using RosterViewerLib.SimpleFramework.Input;

namespace RosterViewerLib.SimpleFramework;

/// <summary>
/// The platform's mouse, keyboard and drop input, with positions relative to the drawing surface.
/// </summary>
public interface IInputInterface
{
    /// <summary>
    /// Raised when a mouse button is pressed.
    /// </summary>
    event EventHandler<SimpleMouseButtonEventArgs>? MouseDown;

    /// <summary>
    /// Raised when a mouse button is released.
    /// </summary>
    event EventHandler<SimpleMouseButtonEventArgs>? MouseUp;

    /// <summary>
    /// Raised when the mouse moves.
    /// </summary>
    event EventHandler<SimpleMouseEventArgs>? MouseMove;

    /// <summary>
    /// Raised when the mouse wheel turns.
    /// </summary>
    event EventHandler<SimpleMouseWheelEventArgs>? MouseWheel;

    /// <summary>
    /// Raised when the mouse leaves the window.
    /// </summary>
    event EventHandler<SimpleMouseEventArgs>? MouseLeave;

    /// <summary>
    /// Raised when a key is pressed.
    /// </summary>
    event EventHandler<SimpleKeyEventArgs>? KeyDown;

    /// <summary>
    /// Raised when a key is released.
    /// </summary>
    event EventHandler<SimpleKeyEventArgs>? KeyUp;

    /// <summary>
    /// Raised when text is typed.
    /// </summary>
    event EventHandler<SimpleTextCompositionEventArgs>? TextInput;

    /// <summary>
    /// Raised when something is dropped on the window.
    /// </summary>
    event EventHandler<SimpleDragEventArgs>? Drop;

    /// <summary>
    /// The state of the left mouse button now.
    /// </summary>
    SimpleMouseButtonState MouseLeftButtonState { get; }

    /// <summary>
    /// The mouse position now, relative to the drawing surface.
    /// </summary>
    SPoint GetMousePosition();
}
