namespace Telbezo.DeviceFlashing.ViewModels;

/// <summary>
/// View model of the About window.
/// </summary>
public sealed partial class AboutViewModel
{
    #region Properties
    /// <summary>
    /// The program's version.
    /// </summary>
    public string Version { get; } = System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString();
    #endregion

    #region Commands
    /// <summary>
    /// Asks the view to close the About window.
    /// </summary>
    [CommunityToolkit.Mvvm.Input.RelayCommand]
    private void Close()
    {
        GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new GalaSoft.MvvmLight.Messaging.NotificationMessage(this, "CloseWindow"));
    }
    #endregion
}
