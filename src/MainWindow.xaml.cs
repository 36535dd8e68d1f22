using System;
using System.Windows;

/// <summary>
/// Main window that lists the connected devices.
/// </summary>
public sealed partial class MainWindow : MahApps.Metro.Controls.MetroWindow
{
    #region Private Fields
    /// <summary>
    /// Set only by OnLoaded once the security library loads, which ends its retry loop.
    /// </summary>
    private bool isSecurityLibraryLoaded;
    private DeviceLicensingWindow licensingWindow;
    #endregion

    #region External dependencies

    [System.Runtime.InteropServices.DllImport("kernel32.dll")]
    private static extern IntPtr LoadLibrary(string dllToLoad);
    [System.Runtime.InteropServices.DllImport("kernel32.dll")]
    private static extern bool FreeLibrary(IntPtr hModule);

    #endregion

    /// <summary>
    /// Ctor.
    /// </summary>
    public MainWindow()
    {
        InitializeComponent();
        GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<GalaSoft.MvvmLight.Messaging.NotificationMessage>(this, OnNotification);
        GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<Telbezo.DeviceFlashing.Messages.DeviceMessage>(this, OnDeviceMessage);

        // Activation rescans for devices; deactivation clears the selection and blocks grid clicks
        // until the next activation or device change.
        Activated += OnActivated;
        Deactivated += OnDeactivated;
    }

    /// <summary>
    /// Main window loses focus, unselects current selection from devices list
    /// </summary>
    /// <param name="sender">Sending object instance.</param>
    /// <param name="e">Event arguments.</param>
    private void OnDeactivated(object sender, System.EventArgs e)
    {
        DeviceGrid.UnselectAll();
        // While another window is active the grid ignores mouse input; OnActivated and
        // OnDeviceChanged turn it back on.
        DeviceGrid.IsHitTestVisible = false;
    }

    /// <summary>
    /// Main window gets focus, rescans for devices.
    /// </summary>
    /// <param name="sender">Sending object instance.</param>
    /// <param name="e">Event arguments.</param>
    private void OnActivated(object sender, System.EventArgs e)
    {
        if (((Telbezo.DeviceFlashing.ViewModels.MainViewModel)DataContext).ScanForDevicesCommand.CanExecute(null))
        {
            ((Telbezo.DeviceFlashing.ViewModels.MainViewModel)DataContext).ScanForDevicesCommand.Execute(null);
        }

        DeviceGrid.IsHitTestVisible = true;
    }

    /// <summary>
    /// Notification message handler.
    /// </summary>
    /// <param name="message">Notification message instance.</param>
    private void OnNotification(GalaSoft.MvvmLight.Messaging.NotificationMessage message)
    {
        if (message.Notification == "AboutVisible")
        {
            System.Windows.Window aboutWindow = new AboutWindow();
            aboutWindow.Owner = this;
            aboutWindow.Show();
        }
        else if (message.Notification == "CloseWindow" && message.Sender is Telbezo.DeviceFlashing.ViewModels.MainViewModel)
        {
            // close main window on request from main view model
            Close();
        }
    }

    /// <summary>
    /// Device Management message handler.
    /// </summary>
    /// <param name="msg">Message instance.</param>
    private void OnDeviceMessage(Telbezo.DeviceFlashing.Messages.DeviceMessage msg)
    {
        if (msg.DeviceManagementOption == Telbezo.DeviceFlashing.DeviceManagementOption.LicenseDevice)
        {
            // close and reopen license window
            if (licensingWindow != null && licensingWindow.IsVisible)
            {
                licensingWindow.Close();
            }

            // Only the latest licensing window is tracked, and a visible one is closed first. The
            // device is set on its view model before Show, and SelectedDeviceFirmwareUpdate must
            // be non-null.
            licensingWindow = new DeviceLicensingWindow();
            ((Telbezo.DeviceFlashing.ViewModels.DeviceLicensingViewModel)licensingWindow.DataContext).SelectedDevice = ((Telbezo.DeviceFlashing.ViewModels.MainViewModel)DataContext).SelectedDeviceFirmwareUpdate.Device;
            licensingWindow.Owner = this;
            licensingWindow.Show();
        }
    }

    private void ClearSelection()
    {
        // clear device data grid selection
        if (DeviceGrid != null)
        {
            DeviceGrid.UnselectAll();
        }
    }
    /// <summary>
    /// Click handler that clears the device grid selection.
    /// </summary>
    /// <param name="sender">Sending object instance.</param>
    /// <param name="e">Event Arguments.</param>
    private void OnClearSelectionClick(object sender, System.Windows.RoutedEventArgs e)
    {
        ClearSelection();
    }

    /// <summary>
    /// UI Mouse Down event handler;
    /// </summary>
    /// <param name="sender">Sending object instance.</param>
    /// <param name="e">Event Arguments.</param>
    private void OnDeviceGridMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
        if (sender != null)
        {
            System.Windows.Controls.DataGrid grid = sender as System.Windows.Controls.DataGrid;
            if (grid != null && grid.SelectedItems != null && grid.SelectedItems.Count == 1)
            {
                if ((grid.ItemContainerGenerator.ContainerFromItem(grid.SelectedItem) is System.Windows.Controls.DataGridRow dataGridRow) && !dataGridRow.IsMouseOver)
                {
                    dataGridRow.IsSelected = false;
                }
            }
        }
    }

    /// <summary>
    /// Mouse down event handler for the Close button within the Data Grid; Required to ensure the window can react before the Data Grid does, in order to close on a single click.
    /// </summary>
    /// <param name="sender">Sending object instance.</param>
    /// <param name="e">Event arguments.</param>
    private void OnCloseButtonPreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
        // check should be done if button is enabled
        if (((System.Windows.Controls.Button)sender).Command.CanExecute(null))
        {
            ((System.Windows.Controls.Button)sender).Command.Execute(null);
        }

        ClearSelection();
        // Handling the preview event keeps the DataGrid from getting the press and selecting the
        // row first, so one click runs the command.
        e.Handled = true;
    }

    #region Hotplug Event handling

    /// <summary>
    /// Override the Source initialized event to hook our device change handler
    /// into the window message processing.
    /// </summary>
    /// <param name="e">Event arguments for the base class.</param>
    protected override void OnSourceInitialized(EventArgs e)
    {
        base.OnSourceInitialized(e);
        // The window handle exists only from this point, so the hook is added after the base call;
        // without an HwndSource no device-change messages are hooked.
        System.Windows.Interop.HwndSource source = System.Windows.Interop.HwndSource.FromHwnd(new System.Windows.Interop.WindowInteropHelper(this).Handle);
        if (source != null)
        {
            var handle = source.Handle;
            source.AddHook(new System.Windows.Interop.HwndSourceHook(WndProc));
            DeviceNotification.Register(handle);
        }
    }

    /// <summary>
    /// Handles device change windows messages.
    /// </summary>
    /// <param name="hwnd">Windows message handle ptr.</param>
    /// <param name="msg">Windows message.</param>
    /// <param name="wParam">Windows message WParam.</param>
    /// <param name="lParam">Windows message LParam.</param>
    /// <param name="handled">Message handled flag.</param>
    private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
    {
        const int WmDevicechange = 0x0219; // Device change message from Windows
        const int DbtDeviceRemoveComplete = 0x8004; // Device is removed
        const int DbtDeviceArrival = 0x8000; // Device is added
        switch (msg)
        {
            case WmDevicechange:
                // wParam carries the event type, and other device-change events are ignored.
                int eventID = (int)wParam;
                if (eventID == DbtDeviceRemoveComplete || eventID == DbtDeviceArrival)
                {
                    // Device is added or removed, rescan the device list
                    OnDeviceChanged();
                }
                break;
        }

        // Correct way to finish processing the window message 
        handled = false;
        // Because handled stays false, the message continues to default processing; this hook only
        // observes it.
        return IntPtr.Zero;
    }

    private void OnDeviceChanged()
    {
        // Close license dialog if it's open
        if (licensingWindow != null)
        {
            // Runs for every arrival or removal, so an open licensing window closes before the
            // rescan.
            licensingWindow.Close();
        }

        if (((Telbezo.DeviceFlashing.ViewModels.MainViewModel)DataContext).ScanForDevicesCommand.CanExecute(null))
        {
            ((Telbezo.DeviceFlashing.ViewModels.MainViewModel)DataContext).ScanForDevicesCommand.Execute(null);
        }

        // Device events can arrive while the window is inactive, so grid input is re-enabled here
        // too.
        DeviceGrid.IsHitTestVisible = true;
    }
    #endregion

    /// <summary>
    /// Event handler for UI Loaded event.
    /// </summary>
    /// <param name="sender">Sending object instance.</param>
    /// <param name="e">Event Arguments.</param>
    private void OnLoaded(object sender, System.Windows.RoutedEventArgs e)
    {
        // Blocks until the security library loads: the default search path is tried first, then
        // the assembly folder. OK retries, and Cancel exits the process with code 1.
        while (!isSecurityLibraryLoaded)
        {
            IntPtr ptrDllHandle = IntPtr.Zero;
            ptrDllHandle = LoadLibrary("DotNetSecuris.dll");
            if (ptrDllHandle == IntPtr.Zero)
            {
                ptrDllHandle = LoadLibrary(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(this.GetType().Assembly.Location), "DotNetSecuris.dll"));
            }
            if (ptrDllHandle != IntPtr.Zero)
            {
                isSecurityLibraryLoaded = true;
            }
            else if (MessageBox.Show("Northwind Device Firmware Update failed to load correctly.", "Startup Problem", MessageBoxButton.OKCancel, MessageBoxImage.Warning, MessageBoxResult.OK) == MessageBoxResult.Cancel)
            {
                Environment.Exit(1);
            }
            FreeLibrary(ptrDllHandle);
        }
        // Focus is requested only after the library check succeeds.
        Focus();
    }
}
