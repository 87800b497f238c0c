/*
 * Adapts a WPF window's input to the framework's IInputInterface. The constructor subscribes to
 * the main window's mouse, keyboard, text and drop events. It re-raises each one through the
 * matching public event, with this adapter as sender, after converting the WPF arguments into the
 * framework's Simple* types. Mouse, button and wheel conversions share one button-state copy step
 * and then add their own fields. Keys are translated through a static Key-to-SKey table that
 * throws on keys it lacks. Positions, both for live mouse queries and for drops, are measured
 * relative to the canvas element given at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using RosterViewerLib.SimpleFramework.Input;
using RosterViewerLib.SimpleFramework;
using System.Windows;
using DataFormats = System.Windows.DataFormats;
using DataObject = System.Windows.DataObject;

namespace SimpleFrameworkWpfInterface;

public class WpfInputInterface : IInputInterface
{
    /// <summary>
    /// Reference element for every position this class reports; it is also handed to each drag
    /// wrapper so drop positions use the same origin.
    /// </summary>
    private IInputElement Canvas;

    public event EventHandler<SimpleMouseButtonEventArgs>?  MouseDown;
    public event EventHandler<SimpleMouseButtonEventArgs>?  MouseUp;
    public event EventHandler<SimpleMouseEventArgs>?    MouseMove;
    public event EventHandler<SimpleMouseWheelEventArgs>?   MouseWheel;
    public event EventHandler<SimpleMouseEventArgs>?       MouseLeave;

    public event EventHandler<SimpleKeyEventArgs>? KeyDown;
    public event EventHandler<SimpleKeyEventArgs>? KeyUp;
    public event EventHandler<SimpleTextCompositionEventArgs>? TextInput;

    public event EventHandler<SimpleDragEventArgs>? Drop;
    

    /// <summary>
    /// Handlers go on the window, not the canvas, so input anywhere in the window is reported while
    /// coordinates stay canvas-relative. No handler is removed in this class, so the window keeps
    /// this adapter reachable while it lives.
    /// </summary>
    public WpfInputInterface(Window mainWindow, IInputElement canvas)
    {
        Canvas = canvas;
        // With the null-conditional call, the Create... argument is evaluated only when the event
        // has a subscriber, so no conversion work is done and no conversion error can occur for
        // unobserved events.
        mainWindow.MouseDown +=         (o, e) => MouseDown?.Invoke(this, CreateSimpleMouseButtonEventArgs(e)    );
        mainWindow.MouseUp +=           (o, e) => MouseUp?.Invoke(this, CreateSimpleMouseButtonEventArgs(e)    );
        mainWindow.MouseMove +=         (o, e) => MouseMove?.Invoke(this, CreateSimpleMouseEventArgs(e)      );
        mainWindow.MouseWheel +=        (o, e) => MouseWheel?.Invoke(this, CreateSimpleMouseWheelEventArgs(e) );
        mainWindow.MouseLeave +=        (o, e) => MouseLeave?.Invoke(this, CreateSimpleMouseEventArgs(e)      );

        // Key conversion throws ArgumentException for any key missing from KeyMapping, and that
        // exception surfaces inside the WPF event handler.
        mainWindow.KeyDown +=           (o, e) => KeyDown?.Invoke(this, CreateSimpleKeyEventArgs(e)         );
        mainWindow.KeyUp +=             (o, e) => KeyUp?.Invoke(this, CreateSimpleKeyEventArgs(e)         );
        mainWindow.TextInput +=         (o, e) => TextInput?.Invoke(this, CreateSimpleTextCompositionEventArgs(e));
        mainWindow.Drop +=              (o, e) => Drop?.Invoke(this, CreateSimpleDragEventArgs(e));
    }

    /// <summary>
    /// The wrapper keeps the live DragEventArgs instead of copying the data, so file lists and
    /// positions are read only when a handler asks for them.
    /// </summary>
    SimpleDragEventArgs CreateSimpleDragEventArgs(DragEventArgs e)
    {
        return new WpfSimpleDragEventArgsWrapper(e, Canvas);
    }

    
    #region Input Event Conversions    

    SimpleMouseEventArgs CreateSimpleMouseEventArgs(MouseEventArgs e)
    {
        var args = new SimpleMouseEventArgs();
        CopyMouseEventArgs(args, e);
        return args;
    }

    /// <summary>
    /// Button events fill the shared left/right state first and then record which button changed.
    /// </summary>
    SimpleMouseButtonEventArgs CreateSimpleMouseButtonEventArgs(MouseButtonEventArgs e)
    {
        var args = new SimpleMouseButtonEventArgs();
        CopyMouseEventArgs(args, e);
        CopyMouseButtonEventArgs(args, e);
        return args;
    }

    SimpleMouseWheelEventArgs CreateSimpleMouseWheelEventArgs(MouseWheelEventArgs e)
    {
        var args = new SimpleMouseWheelEventArgs();
        CopyMouseEventArgs(args, e);
        CopyMouseWheelEventArgs(args, e);
        return args;
    }

    /// <summary>
    /// Only the left and right button states are carried over; the framework args here have no
    /// fields for other buttons.
    /// </summary>
    void CopyMouseEventArgs(SimpleMouseEventArgs args, MouseEventArgs e)
    {
        args.RightButton = WpfConverter.Convert(e.RightButton);
        args.LeftButton  = WpfConverter.Convert(e.LeftButton);
    }

    void CopyMouseButtonEventArgs(SimpleMouseButtonEventArgs args, MouseButtonEventArgs e)
    {
        args.ChangedButton = WpfConverter.Convert(e.ChangedButton);
    }

    void CopyMouseWheelEventArgs(SimpleMouseWheelEventArgs args, MouseWheelEventArgs e)
    {
        // The raw WPF wheel delta is passed through unscaled: one notch on a standard wheel is
        // 120, positive when rolled away from the user.
        args.Delta = e.Delta;
    }

    SimpleKeyEventArgs CreateSimpleKeyEventArgs(KeyEventArgs e)
    {
        var args = new SimpleKeyEventArgs();
        CopyKeyEventArgs(args, e);
        return args;
    }
    
    /// <summary>
    /// The key code goes through the static lookup, and the press flags are copied straight from
    /// WPF's KeyEventArgs.
    /// </summary>
    void CopyKeyEventArgs(SimpleKeyEventArgs args, KeyEventArgs e)
    {
        args.Key = Convert(e.Key);
        args.IsRepeat = e.IsRepeat;
        args.IsDown = e.IsDown;
        args.IsUp = e.IsUp;
        args.IsToggled = e.IsToggled;
    }

    SimpleTextCompositionEventArgs CreateSimpleTextCompositionEventArgs(TextCompositionEventArgs e)
    {
        var args = new SimpleTextCompositionEventArgs();

        // All three text channels are copied as-is, so handlers can tell ordinary, control and
        // system text apart.
        args.Text = e.Text;
        args.ControlText = e.ControlText;
        args.SystemText = e.SystemText;
        return args;
    }

    /// <summary>
    /// Key has alias names that share a value (Key.Enter equals Key.Return, Key.PageUp equals
    /// Key.Prior), so each value needs only one entry. The collection initializer uses Add, so
    /// listing a value twice under either alias would throw when the type is first used.
    /// </summary>
    static Dictionary<Key, SKey> KeyMapping = new()
    {

        #region Key Mapping
{ Key.None,	SKey.None },
{ Key.Cancel,	SKey.Cancel },
{ Key.Back,	SKey.Back },
{ Key.Tab,	SKey.Tab },
{ Key.LineFeed,	SKey.LineFeed },
{ Key.Clear,	SKey.Clear },
{ Key.Return,	SKey.Return },
{ Key.Pause,	SKey.Pause },
{ Key.Capital,	SKey.Capital },
{ Key.KanaMode,	SKey.KanaMode },
{ Key.JunjaMode,	SKey.JunjaMode },
{ Key.FinalMode,	SKey.FinalMode },
{ Key.HanjaMode,	SKey.HanjaMode },
{ Key.Escape,	SKey.Escape },
{ Key.ImeConvert,	SKey.ImeConvert },
{ Key.ImeNonConvert,	SKey.ImeNonConvert },
{ Key.ImeAccept,	SKey.ImeAccept },
{ Key.ImeModeChange,	SKey.ImeModeChange },
{ Key.Space,	SKey.Space },
{ Key.Prior,	SKey.Prior },
{ Key.Next,	SKey.Next },
{ Key.End,	SKey.End },
{ Key.Home,	SKey.Home },
{ Key.Left,	SKey.Left },
{ Key.Up,	SKey.Up },
{ Key.Right,	SKey.Right },
{ Key.Down,	SKey.Down },
{ Key.Select,	SKey.Select },
{ Key.Print,	SKey.Print },
{ Key.Execute,	SKey.Execute },
{ Key.Snapshot,	SKey.Snapshot },
{ Key.Insert,	SKey.Insert },
{ Key.Delete,	SKey.Delete },
{ Key.Help,	SKey.Help },
{ Key.D0,	SKey.D0 },
{ Key.D1,	SKey.D1 },
{ Key.D2,	SKey.D2 },
{ Key.D3,	SKey.D3 },
{ Key.D4,	SKey.D4 },
{ Key.D5,	SKey.D5 },
{ Key.D6,	SKey.D6 },
{ Key.D7,	SKey.D7 },
{ Key.D8,	SKey.D8 },
{ Key.D9,	SKey.D9 },
{ Key.A,	SKey.A },
{ Key.B,	SKey.B },
{ Key.C,	SKey.C },
{ Key.D,	SKey.D },
{ Key.E,	SKey.E },
{ Key.F,	SKey.F },
{ Key.G,	SKey.G },
{ Key.H,	SKey.H },
{ Key.I,	SKey.I },
{ Key.J,	SKey.J },
{ Key.K,	SKey.K },
{ Key.L,	SKey.L },
{ Key.M,	SKey.M },
{ Key.N,	SKey.N },
{ Key.O,	SKey.O },
{ Key.P,	SKey.P },
{ Key.Q,	SKey.Q },
{ Key.R,	SKey.R },
{ Key.S,	SKey.S },
{ Key.T,	SKey.T },
{ Key.U,	SKey.U },
{ Key.V,	SKey.V },
{ Key.W,	SKey.W },
{ Key.X,	SKey.X },
{ Key.Y,	SKey.Y },
{ Key.Z,	SKey.Z },
{ Key.LWin,	SKey.LWin },
{ Key.RWin,	SKey.RWin },
{ Key.Apps,	SKey.Apps },
{ Key.Sleep,	SKey.Sleep },
{ Key.NumPad0,	SKey.NumPad0 },
{ Key.NumPad1,	SKey.NumPad1 },
{ Key.NumPad2,	SKey.NumPad2 },
{ Key.NumPad3,	SKey.NumPad3 },
{ Key.NumPad4,	SKey.NumPad4 },
{ Key.NumPad5,	SKey.NumPad5 },
{ Key.NumPad6,	SKey.NumPad6 },
{ Key.NumPad7,	SKey.NumPad7 },
{ Key.NumPad8,	SKey.NumPad8 },
{ Key.NumPad9,	SKey.NumPad9 },
{ Key.Multiply,	SKey.Multiply },
{ Key.Add,	SKey.Add },
{ Key.Separator,	SKey.Separator },
{ Key.Subtract,	SKey.Subtract },
{ Key.OemPeriod,	SKey.OemPeriod },
{ Key.Decimal,	SKey.Decimal },
{ Key.Divide,	SKey.Divide },
{ Key.F1,	SKey.F1 },
{ Key.F2,	SKey.F2 },
{ Key.F3,	SKey.F3 },
{ Key.F4,	SKey.F4 },
{ Key.F5,	SKey.F5 },
{ Key.F6,	SKey.F6 },
{ Key.F7,	SKey.F7 },
{ Key.F8,	SKey.F8 },
{ Key.F9,	SKey.F9 },
{ Key.F10,	SKey.F10 },
{ Key.F11,	SKey.F11 },
{ Key.F12,	SKey.F12 },
{ Key.F13,	SKey.F13 },
{ Key.F14,	SKey.F14 },
{ Key.F15,	SKey.F15 },
{ Key.F16,	SKey.F16 },
{ Key.F17,	SKey.F17 },
{ Key.F18,	SKey.F18 },
{ Key.F19,	SKey.F19 },
{ Key.F20,	SKey.F20 },
{ Key.F21,	SKey.F21 },
{ Key.F22,	SKey.F22 },
{ Key.F23,	SKey.F23 },
{ Key.F24,	SKey.F24 },
{ Key.NumLock,	SKey.NumLock },
{ Key.Scroll,	SKey.Scroll },
{ Key.LeftShift,	SKey.LeftShift },
{ Key.RightShift,	SKey.RightShift },
{ Key.LeftCtrl,	SKey.LeftCtrl },
{ Key.RightCtrl,	SKey.RightCtrl },
{ Key.LeftAlt,	SKey.LeftAlt },
{ Key.RightAlt,	SKey.RightAlt },
{ Key.BrowserBack,	SKey.BrowserBack },
{ Key.BrowserForward,	SKey.BrowserForward },
{ Key.BrowserRefresh,	SKey.BrowserRefresh },
{ Key.BrowserStop,	SKey.BrowserStop },
{ Key.BrowserSearch,	SKey.BrowserSearch },
{ Key.BrowserFavorites,	SKey.BrowserFavorites },
{ Key.BrowserHome,	SKey.BrowserHome },
{ Key.VolumeMute,	SKey.VolumeMute },
{ Key.VolumeDown,	SKey.VolumeDown },
{ Key.VolumeUp,	SKey.VolumeUp },
{ Key.MediaNextTrack,	SKey.MediaNextTrack },
{ Key.MediaPreviousTrack,	SKey.MediaPreviousTrack },
{ Key.MediaStop,	SKey.MediaStop },
{ Key.MediaPlayPause,	SKey.MediaPlayPause },
{ Key.LaunchMail,	SKey.LaunchMail },
{ Key.SelectMedia,	SKey.SelectMedia },
{ Key.LaunchApplication1,	SKey.LaunchApplication1 },
{ Key.LaunchApplication2,	SKey.LaunchApplication2 },
{ Key.OemSemicolon,	SKey.OemSemicolon },
{ Key.OemPlus,	SKey.OemPlus },
{ Key.OemComma,	SKey.OemComma },
{ Key.OemMinus,	SKey.OemMinus },
{ Key.OemQuestion,	SKey.OemQuestion },
{ Key.OemTilde,	SKey.OemTilde },
{ Key.AbntC1,	SKey.AbntC1 },
{ Key.AbntC2,	SKey.AbntC2 },
{ Key.OemOpenBrackets,	SKey.OemOpenBrackets },
{ Key.OemPipe,	SKey.OemPipe },
{ Key.OemCloseBrackets,	SKey.OemCloseBrackets },
{ Key.OemQuotes,	SKey.OemQuotes },
{ Key.Oem8,	SKey.Oem8 },
{ Key.OemBackslash,	SKey.OemBackslash },
{ Key.ImeProcessed,	SKey.ImeProcessed },
{ Key.System,	SKey.System },
{ Key.OemAttn,	SKey.OemAttn },
{ Key.OemFinish,	SKey.OemFinish },
{ Key.OemCopy,	SKey.OemCopy },
{ Key.OemAuto,	SKey.OemAuto },
{ Key.OemEnlw,	SKey.OemEnlw },
{ Key.OemBackTab,	SKey.OemBackTab },
{ Key.Attn,	SKey.Attn },
{ Key.CrSel,	SKey.CrSel },
{ Key.ExSel,	SKey.ExSel },
{ Key.EraseEof,	SKey.EraseEof },
{ Key.Play,	SKey.Play },
{ Key.Zoom,	SKey.Zoom },
{ Key.NoName,	SKey.NoName },
{ Key.Pa1,	SKey.Pa1 },
{ Key.OemClear,	SKey.OemClear },
{ Key.DeadCharProcessed,	SKey.DeadCharProcessed }
#endregion
    };

    /// <summary>
    /// Plain table lookup. Key.Enter has the same value as Key.Return, so it finds that entry and
    /// yields SKey.Return. Any key not in the table raises ArgumentException naming the key.
    /// </summary>
    internal static SKey Convert(Key key)
    {
        if (KeyMapping.TryGetValue(key, out var skey))
            return skey;
        throw new ArgumentException($"Unmapped Key: Key.{key.ToString()}");
    }

    /// <summary>
    /// Prints C# source for a KeyMapping table to the console, one line per distinct Key value.
    /// Each line pairs Key.X with SKey.X of the same name, so the printed table compiles only where
    /// SKey defines every name printed.
    /// </summary>
    private static void GenerateMapping()
    { 
        Console.WriteLine("        static Dictionary<Key, SKey> KeyMapping = new Dictionary<Key, SKey>()");
        Console.WriteLine("        {");
        Dictionary<Key, string> seen = new Dictionary<Key, string>();
        int unknowns = 0;
        // Enum.GetValues returns an aliased value once per name, so the seen dictionary skips
        // repeats. ToString then gives the same single name for each value, which keeps each value
        // to one printed entry.
        foreach (var k1 in Enum.GetValues(typeof(Key)).Cast<Key>())
        {
            if (seen.ContainsKey(k1))
                continue;
            var name = k1.ToString();
            seen.Add(k1, name);
            Console.WriteLine("            { Key." + name + ",\tSKey." + name + " },");
        }
        Console.WriteLine("        };");
        
        Console.WriteLine(" Unknowns=   " + unknowns.ToString());
        Console.WriteLine("-----------------------------------------------------------");
    }
    #endregion

    
    #region Mouse Actions

    /// <summary>
    /// Reads the current global mouse state at the moment of the call, not the state captured with
    /// any event.
    /// </summary>
    public SimpleMouseButtonState MouseLeftButtonState => WpfConverter.Convert(Mouse.LeftButton);

    /// <summary>
    /// Mouse.GetPosition returns WPF device-independent units relative to the canvas's top-left.
    /// Values can be negative or exceed the canvas size when the pointer is outside it.
    /// </summary>
    public SPoint GetMousePosition()
    {
        var wpfPos = Mouse.GetPosition(Canvas);
        return new SPoint(wpfPos.X, wpfPos.Y);
    }

    
    #endregion
}

/// <summary>
/// Framework drag args that defer to a live WPF DragEventArgs, resolving files and position on
/// request against the canvas it was built with.
/// </summary>
class WpfSimpleDragEventArgsWrapper : SimpleDragEventArgs
{
    IInputElement Canvas;
    DragEventArgs Args { get; }

    public WpfSimpleDragEventArgsWrapper(DragEventArgs args, IInputElement canvas)
    {
        Args = args;
        Canvas = canvas;
    }
    
    /// <summary>
    /// True when the dragged data offers the FileDrop format, that is, a list of file paths.
    /// </summary>
    public override bool GetFileDataPresent()
    {
        return Args.Data.GetDataPresent(DataFormats.FileDrop);
    }

    public override IFile[] GetFiles()
    {
        // Expects file-drop data, which GetFileDataPresent reports. Passing false asks for the
        // FileDrop format exactly, without format conversion, and the result is cast to an array
        // of path strings.
        var files = (string[]) Args.Data.GetData(DataFormats.FileDrop, false);
        // Each path becomes a DiskFile, in the same order as the dropped list.
        var sFiles = new DiskFile[files.Length];
        for (int i = 0; i < files.Length; i++)
            sFiles[i] = new DiskFile(files[i]);

        return sFiles;
    }

    public override SPoint GetMousePosition()
    {
        // The drop point is taken relative to the same canvas used by the live mouse queries, so
        // both kinds of position are in one coordinate space.
        var wpfPos = Args.GetPosition(Canvas);
        return WpfConverter.Convert(wpfPos);
    }
}
