namespace RosterViewerLib.SimpleFramework.Media.Effects;

/// <summary>
/// An effect applied to a drawing visual, made by the graphics interface.
/// </summary>
public abstract class SEffect
{
}
