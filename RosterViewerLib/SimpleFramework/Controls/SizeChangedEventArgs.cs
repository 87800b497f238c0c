using System;

namespace RosterViewerLib.SimpleFramework.Controls;

/// <summary>
/// The size of the drawing surface before and after a change.
/// </summary>
public class SizeChangedEventArgs : EventArgs
{
    /// <summary>
    /// The width before the change.
    /// </summary>
    public double PreviousWidth { get; set; }

    /// <summary>
    /// The height before the change.
    /// </summary>
    public double PreviousHeight { get; set; }

    /// <summary>
    /// The width after the change.
    /// </summary>
    public double NewWidth { get; set; }

    /// <summary>
    /// The height after the change.
    /// </summary>
    public double NewHeight { get; set; }
}
