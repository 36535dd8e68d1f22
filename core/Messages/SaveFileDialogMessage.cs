namespace Telbezo.DeviceFlashing.Messages;

/// <summary>
/// Asks the view to let the user choose where to save a file; the answer is the file's path.
/// </summary>
public sealed class SaveFileDialogMessage : CallbackMessage<string>
{
    #region Properties
    /// <summary>
    /// File type filter.
    /// </summary>
    public string Filter { get; set; }

    /// <summary>
    /// Dialog title.
    /// </summary>
    public string Title { get; set; }

    /// <summary>
    /// Folder the dialog opens in.
    /// </summary>
    public string InitialDirectory { get; set; }

    /// <summary>
    /// Proposed file name.
    /// </summary>
    public string FileName { get; set; }
    #endregion
}
