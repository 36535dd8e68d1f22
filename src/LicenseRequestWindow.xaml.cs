/// <summary>
/// Interaction logic for LicenseRequestWindow.xaml
/// </summary>
public sealed partial class LicenseRequestWindow : MahApps.Metro.Controls.MetroWindow
{
    #region Ctor
    /// <summary>
    /// Ctor.
    /// </summary>
    public LicenseRequestWindow()
    {
        InitializeComponent();
        GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<Telbezo.DeviceFlashing.Messages.SaveFileDialogMessage>(this, OnSaveFileDialog);
    }
    #endregion

    #region Event Handlers
    /// <summary>
    /// File Save message handler.
    /// </summary>
    /// <param name="msg">Message instance.</param>
    private void OnSaveFileDialog(Telbezo.DeviceFlashing.Messages.SaveFileDialogMessage msg)
    {
        var dialog = new Microsoft.Win32.SaveFileDialog();
        dialog.Filter = msg.Filter;
        dialog.Title = msg.Title;
        dialog.InitialDirectory = msg.InitialDirectory;
        dialog.FileName = msg.FileName;
        // Cancelling the dialog leaves this window open and the callback uncalled.
        if (dialog.ShowDialog() == true)
        {
            msg.Execute(dialog.FileName);
            // The callback runs before the window closes; focus then returns to Owner, which must
            // be set.
            Close();
            Owner.Focus();
        }
    }

    /// <summary>
    /// Save button handler.
    /// </summary>
    /// <param name="sender">Sending object instance.</param>
    /// <param name="e">Event arguments.</param>
    private void OnSaveClick(object sender, System.Windows.RoutedEventArgs e)
    {
        ((Telbezo.DeviceFlashing.ViewModels.DeviceLicenseRequestViewModel)DataContext).Save();
        // Marks the click handled so it does not route further up the element tree.
        e.Handled = true;
    }

    /// <summary>
    /// Occurs when Window is closed.
    /// </summary>
    /// <param name="sender">Sending object instance.</param>
    /// <param name="e">Event arguments.</param>
    private void OnClosed(object sender, System.EventArgs e)
    {
        GalaSoft.MvvmLight.Messaging.Messenger.Default.Unregister(this); // Disconnect the UI from all message handlers
    }
    #endregion
}
