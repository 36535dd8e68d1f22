namespace Telbezo.DeviceFlashing.Messages;

/// <summary>
/// Button texts of a message dialog.
/// </summary>
public sealed class DialogSettings
{
    /// <summary>
    /// Accept button text.
    /// </summary>
    public string AcceptText { get; set; }

    /// <summary>
    /// Cancel button text; null for a dialog with one button.
    /// </summary>
    public string CancelText { get; set; }
}

/// <summary>
/// Asks the view to show a message dialog; the answer is true when the user accepts.
/// </summary>
public sealed class ShowDialogMessage : CallbackMessage<bool>
{
    #region Properties
    /// <summary>
    /// Dialog title.
    /// </summary>
    public string Title { get; set; }

    /// <summary>
    /// Dialog text.
    /// </summary>
    public string Message { get; set; }

    /// <summary>
    /// Button texts.
    /// </summary>
    public DialogSettings Settings { get; set; }
    #endregion
}
