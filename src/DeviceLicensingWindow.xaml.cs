/// <summary>
/// Interaction logic for DeviceLicensingWindow.xaml
/// </summary>
public sealed partial class DeviceLicensingWindow : MahApps.Metro.Controls.MetroWindow
{

    #region Ctor
    /// <summary>
    /// Ctor.
    /// </summary>
    public DeviceLicensingWindow()
    {
        InitializeComponent();
        // Both registrations use the shared default messenger and last until OnClosed, so these
        // messages reach this window from any sender while it is open.
        GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<Telbezo.DeviceFlashing.Messages.ShowDialogMessage>(this, OnShowDialog);
        GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<Telbezo.DeviceFlashing.Messages.OpenSingleFileMessage>(this, OnOpenSingleFile);
    }
    #endregion

    #region Event Handlers
    /// <summary>
    /// File Open message handler.
    /// </summary>
    /// <param name="msg">Message instance.</param>
    private void OnOpenSingleFile(Telbezo.DeviceFlashing.Messages.OpenSingleFileMessage msg)
    {
        var dialog = new Microsoft.Win32.OpenFileDialog();
        dialog.Filter = msg.Filter;
        dialog.CheckFileExists = msg.CheckFileExists;
        dialog.InitialDirectory = msg.InitialDirectory;
        dialog.Title = msg.Title;
        // ShowDialog returns null or false on cancel, and the callback then never runs.
        if (dialog.ShowDialog() == true)
        {
            msg.Execute(dialog.FileName);
        }
    }

    /// <summary>
    /// Dialog callback.
    /// </summary>
    /// <param name="msg">Dialog message instance.</param>
    private async void OnShowDialog(Telbezo.DeviceFlashing.Messages.ShowDialogMessage msg)
    {
        var settings = new MahApps.Metro.Controls.Dialogs.MetroDialogSettings();
        settings.AffirmativeButtonText = msg.Settings.AcceptText;
        // Without cancel text the dialog shows only the affirmative button, and the negative label
        // keeps its default.
        if (msg.Settings.CancelText != null)
        {
            settings.NegativeButtonText = msg.Settings.CancelText;
        }
        var result = await MahApps.Metro.Controls.Dialogs.DialogManager.ShowMessageAsync(this, msg.Title, msg.Message,
            msg.Settings.CancelText != null ? MahApps.Metro.Controls.Dialogs.MessageDialogStyle.AffirmativeAndNegative : MahApps.Metro.Controls.Dialogs.MessageDialogStyle.Affirmative,
            settings);
        // Closes on confirmation only when no key request exists; with a key request the window
        // stays open. DataContext must be a DeviceLicensingViewModel or the cast throws.
        if (result == MahApps.Metro.Controls.Dialogs.MessageDialogResult.Affirmative && ((Telbezo.DeviceFlashing.ViewModels.DeviceLicensingViewModel)DataContext).KeyRequest == null)
        {
            Close();
        }
        // Runs even after Close above; any result other than affirmative, including a dismissed
        // dialog, reports false.
        msg.Execute(result == MahApps.Metro.Controls.Dialogs.MessageDialogResult.Affirmative);
    }

    /// <summary>
    /// UI Loaded callback.
    /// </summary>
    /// <param name="sender">Sending object instance.</param>
    /// <param name="e">Event arguments.</param>
    private void OnLoaded(object sender, System.Windows.RoutedEventArgs e)
    {
        var viewModel = (Telbezo.DeviceFlashing.ViewModels.DeviceLicensingViewModel)DataContext;
        // Execute OnInitialize command from view model
        if (viewModel.InitializeCommand.CanExecute(null))
        {
            viewModel.InitializeCommand.Execute(null);
        }
    }

    /// <summary>
    /// Occurs when Window is closed.
    /// </summary>
    /// <param name="sender">Sending object instance.</param>
    /// <param name="e">Event arguments.</param>
    private void OnClosed(object sender, System.EventArgs e)
    {
        // Owner must be set before the window is shown, or this throws on close.
        Owner.Focus();

        GalaSoft.MvvmLight.Messaging.Messenger.Default.Unregister(this); // Disconnect the UI from all message handlers
    }
    #endregion

    /// <summary>
    /// Show License Request Window button handler.
    /// </summary>
    /// <param name="sender">Sending object instance.</param>
    /// <param name="e">Event arguments.</param>
    private void OnShowLicenseRequestClick(object sender, System.Windows.RoutedEventArgs e)
    {
        var window = new LicenseRequestWindow();
        window.Owner = this;
        var licensingViewModel = (Telbezo.DeviceFlashing.ViewModels.DeviceLicensingViewModel)DataContext;
        var viewModel = (Telbezo.DeviceFlashing.ViewModels.DeviceLicenseRequestViewModel)window.DataContext;

        viewModel.DeviceLicenseRequest.DeviceSerialNumber = licensingViewModel.DeviceSerialNumber;
        viewModel.DeviceLicenseRequest.DeviceName = licensingViewModel.DeviceName;
        // Hex text without separators, e.g. bytes 0A 1B FF give "0A1BFF". KeyRequest must not be
        // null here.
        viewModel.DeviceLicenseRequest.LicenseRequestKey = System.BitConverter.ToString(licensingViewModel.KeyRequest).Replace("-", string.Empty);
        window.Show();
    }

    /// <summary>
    /// UI Mouse Down handler;
    /// </summary>
    /// <param name="sender">Sending object instance.</param>
    /// <param name="e">Event Arguments.</param>
    private void OnDataGridMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
        if (sender != null)
        {
            System.Windows.Controls.DataGrid grid = sender as System.Windows.Controls.DataGrid;
            if (grid != null && grid.SelectedItems != null && grid.SelectedItems.Count == 1)
            {
                // A press outside the one selected row deselects it; a row with no generated
                // container is left alone.
                if ((grid.ItemContainerGenerator.ContainerFromItem(grid.SelectedItem) is System.Windows.Controls.DataGridRow dataGridRow) && !dataGridRow.IsMouseOver)
                {
                    dataGridRow.IsSelected = false;
                }
            }
        }
    }
}
