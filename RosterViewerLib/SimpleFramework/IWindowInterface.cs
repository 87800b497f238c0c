using System;
using System.ComponentModel;
using System.Threading.Tasks;
using RosterViewerLib.SimpleFramework.Input;

namespace RosterViewerLib.SimpleFramework;

/// <summary>
/// The platform's window, with its clipboard, file dialogs and browser.
/// </summary>
public interface IWindowInterface
{
    /// <summary>
    /// Raised before the window closes; cancelling the event keeps it open.
    /// </summary>
    event CancelEventHandler? Closing;

    /// <summary>
    /// Raised when the window has been loaded.
    /// </summary>
    event EventHandler? Loaded;

    /// <summary>
    /// Sets the mouse cursor shown over the window.
    /// </summary>
    SCursorType Cursor { set; }

    /// <summary>
    /// How far the mouse must move sideways before a drag starts.
    /// </summary>
    double MinimumHorizontalDragDistance { get; }

    /// <summary>
    /// How far the mouse must move up or down before a drag starts.
    /// </summary>
    double MinimumVerticalDragDistance { get; }

    /// <summary>
    /// The position of the window's top edge.
    /// </summary>
    double WindowTop { get; set; }

    /// <summary>
    /// The position of the window's left edge.
    /// </summary>
    double WindowLeft { get; set; }

    /// <summary>
    /// The window's width.
    /// </summary>
    double WindowWidth { get; }

    /// <summary>
    /// The window's height.
    /// </summary>
    double WindowHeight { get; }

    /// <summary>
    /// Sets the window's width and height.
    /// </summary>
    void SetWindowSize(double width, double height);

    /// <summary>
    /// Whether the window is normal, minimized or maximized.
    /// </summary>
    SWindowState WindowState { get; set; }

    /// <summary>
    /// The window's title.
    /// </summary>
    string Title { get; set; }

    /// <summary>
    /// Reads what the clipboard holds now.
    /// </summary>
    ClipboardDataObject ClipboardGetDataObject();

    /// <summary>
    /// Puts data on the clipboard; when copy is true it stays there after the program ends.
    /// </summary>
    void ClipboardSetDataObject(object data, bool copy);

    /// <summary>
    /// Closes the window.
    /// </summary>
    void Close();

    /// <summary>
    /// Makes a dialog that chooses files to open.
    /// </summary>
    IFileDialog CreateOpenFileDialog();

    /// <summary>
    /// Makes a dialog that chooses a file to save to.
    /// </summary>
    IFileDialog CreateSaveFileDialog();

    /// <summary>
    /// Opens the address in the user's browser.
    /// </summary>
    void OpenUrl(string url);
}

/// <summary>
/// How a window is shown.
/// </summary>
public enum SWindowState
{
    /// <summary>
    /// At its own size and position.
    /// </summary>
    Normal,

    /// <summary>
    /// Hidden in the taskbar.
    /// </summary>
    Minimized,

    /// <summary>
    /// Filling the screen.
    /// </summary>
    Maximized
}

/// <summary>
/// What the clipboard held when it was read.
/// </summary>
public abstract class ClipboardDataObject
{
    /// <summary>
    /// The text on the clipboard, or null when there is none.
    /// </summary>
    public abstract Task<string?> GetTextDataAsync();

    /// <summary>
    /// Whether the clipboard holds text.
    /// </summary>
    public abstract Task<bool> GetTextDataPresentAsync();
}
