/// <summary>
/// Interaction logic for AboutWindow.xaml
/// </summary>
public sealed partial class AboutWindow : MahApps.Metro.Controls.MetroWindow
{
    #region Ctor
    /// <summary>
    /// Ctor.
    /// </summary>
    public AboutWindow()
    {
        InitializeComponent();
        // The registration lasts until OnClosed unregisters this window.
        GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<GalaSoft.MvvmLight.Messaging.NotificationMessage>(this, OnNotification);
    }
    #endregion

    #region Event Handlers
    /// <summary>
    /// Notification message handler.
    /// </summary>
    /// <param name="message">Notification message instance.</param>
    private void OnNotification(GalaSoft.MvvmLight.Messaging.NotificationMessage message)
    {
        // The default messenger delivers "CloseWindow" to every registered window, so the sender
        // type limits closing to requests from the about view model.
        if (message.Notification == "CloseWindow" && message.Sender is Telbezo.DeviceFlashing.ViewModels.AboutViewModel)
        {
            Close();
        }
    }

    /// <summary>
    /// Occurs when Window is closed.
    /// </summary>
    /// <param name="sender">Sending object instance.</param>
    /// <param name="e">Event arguments.</param>
    private void OnClosed(object sender, System.EventArgs e)
    {
        // Removes every registration of this window, so the shared messenger stops calling into it
        // after close.
        GalaSoft.MvvmLight.Messaging.Messenger.Default.Unregister(this);
    }
    #endregion
}
