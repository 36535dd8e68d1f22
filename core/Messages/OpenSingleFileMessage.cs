namespace Telbezo.DeviceFlashing.Messages;

/// <summary>
/// Asks the view to let the user choose one file to open; the answer is the file's path.
/// </summary>
public sealed class OpenSingleFileMessage : CallbackMessage<string>
{
    #region Properties
    /// <summary>
    /// File type filter.
    /// </summary>
    public string Filter { get; set; }

    /// <summary>
    /// Whether the file must exist.
    /// </summary>
    public bool CheckFileExists { get; set; }

    /// <summary>
    /// Folder the dialog opens in.
    /// </summary>
    public string InitialDirectory { get; set; }

    /// <summary>
    /// Dialog title.
    /// </summary>
    public string Title { get; set; }
    #endregion
}
