/*
 * Adapts a WPF Window and the Win32 file dialogs to the framework's window, file-dialog and
 * clipboard abstractions. Property and event calls on WpfWindowInterface go straight to the
 * wrapped Window, with cursor and window-state values translated through WpfConverter. The dialog
 * wrappers share one base class that forwards common settings to whichever dialog the subclass
 * supplies, and builds its file list from the last dialog result. Clipboard reads are returned
 * through a wrapper whose text access runs on background tasks.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading.Tasks;
using Microsoft.Win32;

namespace SimpleFrameworkWpfInterface;

using RosterViewerLib.SimpleFramework;
using RosterViewerLib.SimpleFramework.Input;

using System.Windows;
using System.Windows.Media;
using System.Windows.Input;

public class WpfWindowInterface : IWindowInterface
{
    private readonly Window Window;

    public event CancelEventHandler? Closing;
    public event EventHandler? Loaded;

    public WpfWindowInterface(Window window)
    {
        this.Window = window;
        // The original CancelEventArgs is forwarded, so a subscriber that sets Cancel stops the
        // WPF window from closing.
        window.Closing += (o, e) => Closing?.Invoke(this, e);
        window.Loaded += (o, e) => Loaded?.Invoke(this, EventArgs.Empty);
    }

    public SCursorType Cursor
    {
        // Write-only: the value is converted, and the Window cursor is assigned only when it
        // differs from the current one.
        set
        {
            var cursor = WpfConverter.Convert(value);
            if (Window.Cursor != cursor)
                Window.Cursor = cursor;
        }
    }

    public double MinimumHorizontalDragDistance => SystemParameters.MinimumHorizontalDragDistance;
    public double MinimumVerticalDragDistance => SystemParameters.MinimumVerticalDragDistance;

    public double WindowTop { get => Window.Top; set => Window.Top = value; }
    public double WindowLeft { get => Window.Left; set => Window.Left = value; }
    public double WindowWidth { get => Window.Width; }
    public double WindowHeight { get => Window.Height; }
    /// <summary>
    /// Width and height can be set only together through this method, since the two size properties
    /// are read-only.
    /// </summary>
    public void SetWindowSize(double width, double height)
    {
        Window.Width = width;
        Window.Height = height;
    }
    public SWindowState WindowState
    {
        get => WpfConverter.Convert(this.Window.WindowState);
        set => this.Window.WindowState = WpfConverter.Convert(value);
    }
    public string Title { get => Window.Title; set => Window.Title = value; }

    public ClipboardDataObject ClipboardGetDataObject() => new ClipboardDataObjectWrapper(System.Windows.Clipboard.GetDataObject());
    /// <summary>
    /// When copy is true, WPF keeps the data on the clipboard after the application exits.
    /// </summary>
    public void ClipboardSetDataObject(object data, bool copy) => System.Windows.Clipboard.SetDataObject(data, copy);
    
    public void Close() => Window.Close();

    public IFileDialog CreateOpenFileDialog() => new Win32OpenFileDialogWrapper();
    public IFileDialog CreateSaveFileDialog() => new Win32SaveFileDialogWrapper();

	public void OpenUrl(string url)
	{
        // UseShellExecute makes the shell open the URL with its registered handler instead of
        // treating it as an executable path.
        var psi = new ProcessStartInfo
        {
            FileName = url,
            UseShellExecute = true
        };
        Process.Start(psi);
	}
}

class Win32SaveFileDialogWrapper : Win32FileDialogWrapper, IFileDialog
{
    private readonly Microsoft.Win32.SaveFileDialog fileDialog;

    public Win32SaveFileDialogWrapper()
    {
        fileDialog = new Microsoft.Win32.SaveFileDialog();
    }

    /// <summary>
    /// Exposes the save dialog to the shared base so that the common properties and ShowDialog act
    /// on it.
    /// </summary>
    override internal Microsoft.Win32.FileDialog Dialog => fileDialog;

    /// <summary>
    /// Stored on the wrapper itself; it is not passed to the save dialog.
    /// </summary>
    public bool Multiselect { get; set; }
}

class Win32OpenFileDialogWrapper : Win32FileDialogWrapper, IFileDialog
{
    private readonly Microsoft.Win32.OpenFileDialog fileDialog;

    public Win32OpenFileDialogWrapper()
    {
        fileDialog = new Microsoft.Win32.OpenFileDialog();
    }

    override internal Microsoft.Win32.FileDialog Dialog => fileDialog;

    public bool Multiselect { get => fileDialog.Multiselect; set => fileDialog.Multiselect = value; }
}

abstract class Win32FileDialogWrapper
{
    /// <summary>
    /// Each subclass returns its own concrete dialog, which every shared property below reads and
    /// writes.
    /// </summary>
    internal abstract Microsoft.Win32.FileDialog Dialog { get; }

    public string InitialDirectory { get => Dialog.InitialDirectory; set => Dialog.InitialDirectory = value; }
    public string Filter { get => Dialog.Filter; set => Dialog.Filter = value; }
    public int FilterIndex { get => Dialog.FilterIndex; set => Dialog.FilterIndex = value; }
    public string Title { get => Dialog.Title; set => Dialog.Title = value; }
    public string FileName { get => Dialog.FileName; set => Dialog.FileName = value; }
    public bool AddExtension { get => Dialog.AddExtension; set => Dialog.AddExtension = value; }
    public bool RestoreDirectory { get => Dialog.RestoreDirectory; set => Dialog.RestoreDirectory = value; }

    private IFile[]? files = null;
    public IFile[] Files
    {
        get
        {
            // The list is built once per dialog result and then cached; for example, two selected
            // names yield an array of two DiskFile objects, and later reads return that same
            // array.
            if (this.files == null)
            {
                this.files = new IFile[Dialog.FileNames.Length];
                for (var i = 0; i < this.files.Length; i++)
                    this.files[i] = new DiskFile(Dialog.FileNames[i]);
            }
            return this.files;
        }
    }

    public async Task<bool> ShowDialog()
    {
        // The cache is cleared before showing, so Files reflects this run's selection rather than
        // an earlier one.
        this.files = null;
        // The dialog runs synchronously despite the async signature, and its nullable result is
        // unwrapped to a plain bool.
        return Dialog.ShowDialog().Value;
    }
}

class ClipboardDataObjectWrapper : ClipboardDataObject
{
    private readonly IDataObject dataObject;

    internal ClipboardDataObjectWrapper(IDataObject dataObject)
    {
        this.dataObject = dataObject;
    }

    /// <summary>
    /// A missing data object yields null instead of a read; otherwise the Text format is fetched
    /// and cast to string.
    /// </summary>
    public override async Task<string?> GetTextDataAsync() =>
        await Task.Run(() => this.dataObject == null ? null : (string)this.dataObject.GetData(DataFormats.Text));

    /// <summary>
    /// Reports false when there is no data object, so callers can check for text before asking for
    /// it.
    /// </summary>
    public override async Task<bool> GetTextDataPresentAsync() => 
        await Task.Run(() => this.dataObject != null && this.dataObject.GetDataPresent(DataFormats.Text));
}

internal interface IWpfGeometry
{
    Geometry WpfGeometry { get; }
}

internal interface IWpfTransform
{
    Transform WpfTransform { get; }

}
