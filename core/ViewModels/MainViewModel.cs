namespace Telbezo.DeviceFlashing.ViewModels;

/// <summary>
/// View model of the main window: the list of connected devices.
/// </summary>
public sealed partial class MainViewModel : CommunityToolkit.Mvvm.ComponentModel.ObservableObject
{
    #region Properties
    /// <summary>
    /// Connected devices.
    /// </summary>
    public System.Collections.ObjectModel.ObservableCollection<DeviceFirmwareUpdate> DeviceFirmwareUpdates { get; } = new();

    /// <summary>
    /// Selected device, or null.
    /// </summary>
    [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
    [CommunityToolkit.Mvvm.ComponentModel.NotifyCanExecuteChangedFor(nameof(LicenseDeviceCommand))]
    public partial DeviceFirmwareUpdate SelectedDeviceFirmwareUpdate { get; set; }
    #endregion

    #region Commands
    /// <summary>
    /// Refills the device list from the connected devices.
    /// </summary>
    [CommunityToolkit.Mvvm.Input.RelayCommand]
    private void ScanForDevices()
    {
        DeviceFirmwareUpdates.Clear();
        foreach (var device in Telbezo.Devices.DeviceManager.GetConnectedDevices())
        {
            DeviceFirmwareUpdates.Add(new DeviceFirmwareUpdate(device));
        }
    }

    /// <summary>
    /// Asks the view to open the licensing window for the selected device.
    /// </summary>
    [CommunityToolkit.Mvvm.Input.RelayCommand(CanExecute = nameof(IsDeviceSelected))]
    private void LicenseDevice()
    {
        GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new Messages.DeviceMessage(DeviceManagementOption.LicenseDevice));
    }

    /// <summary>
    /// Whether a device is selected.
    /// </summary>
    /// <returns>True when a device is selected.</returns>
    private bool IsDeviceSelected()
    {
        return SelectedDeviceFirmwareUpdate != null;
    }

    /// <summary>
    /// Asks the view to show the About window.
    /// </summary>
    [CommunityToolkit.Mvvm.Input.RelayCommand]
    private void About()
    {
        GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new GalaSoft.MvvmLight.Messaging.NotificationMessage("AboutVisible"));
    }

    /// <summary>
    /// Asks the view to close the main window.
    /// </summary>
    [CommunityToolkit.Mvvm.Input.RelayCommand]
    private void Close()
    {
        GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new GalaSoft.MvvmLight.Messaging.NotificationMessage(this, "CloseWindow"));
    }

    /// <summary>
    /// Clears the device selection.
    /// </summary>
    [CommunityToolkit.Mvvm.Input.RelayCommand]
    private void CloseDevice()
    {
        SelectedDeviceFirmwareUpdate = null;
    }
    #endregion
}
