using System.Threading.Tasks;

namespace RosterViewerLib.SimpleFramework;

/// <summary>
/// A dialog in which the user chooses files.
/// </summary>
public interface IFileDialog
{
    /// <summary>
    /// The folder the dialog shows first.
    /// </summary>
    string InitialDirectory { get; set; }

    /// <summary>
    /// The file types offered, as pairs of description and pattern separated by bars.
    /// </summary>
    string Filter { get; set; }

    /// <summary>
    /// The one-based index of the file type chosen in the filter.
    /// </summary>
    int FilterIndex { get; set; }

    /// <summary>
    /// The dialog's title.
    /// </summary>
    string Title { get; set; }

    /// <summary>
    /// The first file chosen.
    /// </summary>
    string FileName { get; set; }

    /// <summary>
    /// Whether the dialog adds the extension to a file name typed without one.
    /// </summary>
    bool AddExtension { get; set; }

    /// <summary>
    /// Whether the dialog puts back the current folder when it closes.
    /// </summary>
    bool RestoreDirectory { get; set; }

    /// <summary>
    /// Whether more than one file may be chosen.
    /// </summary>
    bool Multiselect { get; set; }

    /// <summary>
    /// The files chosen.
    /// </summary>
    IFile[] Files { get; }

    /// <summary>
    /// Shows the dialog; the result is true when the user chose files.
    /// </summary>
    Task<bool> ShowDialog();
}

/// <summary>
/// A file that the user chose or dropped.
/// </summary>
public interface IFile
{
}

/// <summary>
/// A file on disk, known by its path.
/// </summary>
public class DiskFile : IFile
{
    /// <summary>
    /// Creates the file for the given path.
    /// </summary>
    public DiskFile(string path)
    {
        Path = path;
    }

    /// <summary>
    /// The file's path.
    /// </summary>
    public string Path { get; }
}
