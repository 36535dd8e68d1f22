// Stand-in for MahApps.Metro's message dialogs: asks the user through a WPF message box.
namespace MahApps.Metro.Controls.Dialogs;

/// <summary>
/// Buttons that a message dialog shows.
/// </summary>
public enum MessageDialogStyle
{
    /// <summary>
    /// Accept button only.
    /// </summary>
    Affirmative,

    /// <summary>
    /// Accept and cancel buttons.
    /// </summary>
    AffirmativeAndNegative
}

/// <summary>
/// The user's answer to a message dialog.
/// </summary>
public enum MessageDialogResult
{
    /// <summary>
    /// Cancelled.
    /// </summary>
    Negative,

    /// <summary>
    /// Accepted.
    /// </summary>
    Affirmative
}

/// <summary>
/// Message dialog settings.
/// </summary>
public sealed class MetroDialogSettings
{
    /// <summary>
    /// Accept button text.
    /// </summary>
    public string AffirmativeButtonText { get; set; }

    /// <summary>
    /// Cancel button text.
    /// </summary>
    public string NegativeButtonText { get; set; }
}

/// <summary>
/// Shows message dialogs.
/// </summary>
public static class DialogManager
{
    /// <summary>
    /// Asks the user and returns the answer.
    /// </summary>
    /// <param name="window">Owning window.</param>
    /// <param name="title">Dialog title.</param>
    /// <param name="message">Dialog text.</param>
    /// <param name="style">Buttons to show.</param>
    /// <param name="settings">Dialog settings; a message box keeps its own button texts.</param>
    /// <returns>The user's answer.</returns>
    public static System.Threading.Tasks.Task<MessageDialogResult> ShowMessageAsync(MetroWindow window, string title, string message, MessageDialogStyle style, MetroDialogSettings settings)
    {
        var result = System.Windows.MessageBox.Show(window, message, title,
            style == MessageDialogStyle.Affirmative ? System.Windows.MessageBoxButton.OK : System.Windows.MessageBoxButton.OKCancel);
        return System.Threading.Tasks.Task.FromResult(result == System.Windows.MessageBoxResult.OK ? MessageDialogResult.Affirmative : MessageDialogResult.Negative);
    }
}
