namespace Telbezo.DeviceFlashing.Tests;

/// <summary>
/// The main window's jobs: listing devices, opening the licensing window, About and Close.
/// </summary>
public sealed class MainViewModelTests : MessengerTest
{
    /// <summary>
    /// A scan lists the devices with name and serial number; a rescan drops a removed one.
    /// </summary>
    [Xunit.Fact]
    public void ScanListsConnectedDevices()
    {
        AddDevice("SN1", "Pump", "0A");
        AddDevice("SN2", "Valve");
        var viewModel = new ViewModels.MainViewModel();

        viewModel.ScanForDevicesCommand.Execute(null);
        Xunit.Assert.Equal(2, viewModel.DeviceFirmwareUpdates.Count);
        Xunit.Assert.Contains(viewModel.DeviceFirmwareUpdates, row => row.Device.Name == "Valve" && row.Device.SerialNumber == "SN2");

        System.IO.File.Delete(System.IO.Path.Combine(Folder, "SN1.device"));
        viewModel.ScanForDevicesCommand.Execute(null);
        Xunit.Assert.Equal("SN2", Xunit.Assert.Single(viewModel.DeviceFirmwareUpdates).Device.SerialNumber);
    }

    /// <summary>
    /// Licensing needs a selection, told to the view, and sends LicenseDevice; a row's close button clears the selection.
    /// </summary>
    [Xunit.Fact]
    public void LicenseDeviceNeedsSelection()
    {
        AddDevice("SN1", "Pump", "0A");
        Listen<Messages.DeviceMessage>();
        var viewModel = new ViewModels.MainViewModel();
        viewModel.ScanForDevicesCommand.Execute(null);
        var changes = 0;
        viewModel.LicenseDeviceCommand.CanExecuteChanged += (sender, e) => changes++;
        Xunit.Assert.False(viewModel.LicenseDeviceCommand.CanExecute(null));

        viewModel.SelectedDeviceFirmwareUpdate = viewModel.DeviceFirmwareUpdates[0];
        Xunit.Assert.Equal(1, changes);
        viewModel.LicenseDeviceCommand.Execute(null);
        Xunit.Assert.Equal(DeviceManagementOption.LicenseDevice, Xunit.Assert.IsType<Messages.DeviceMessage>(Xunit.Assert.Single(Received)).DeviceManagementOption);

        viewModel.CloseDeviceCommand.Execute(null);
        Xunit.Assert.Null(viewModel.SelectedDeviceFirmwareUpdate);
        Xunit.Assert.False(viewModel.LicenseDeviceCommand.CanExecute(null));
    }

    /// <summary>
    /// About and Close send the notifications, text and sender, that MainWindow and AboutWindow match.
    /// </summary>
    [Xunit.Fact]
    public void CommandsSendWindowNotifications()
    {
        Listen<GalaSoft.MvvmLight.Messaging.NotificationMessage>();
        var main = new ViewModels.MainViewModel();
        var about = new ViewModels.AboutViewModel();

        main.AboutCommand.Execute(null);
        main.CloseCommand.Execute(null);
        about.CloseCommand.Execute(null);

        Xunit.Assert.Collection(System.Linq.Enumerable.Cast<GalaSoft.MvvmLight.Messaging.NotificationMessage>(Received),
            message => Xunit.Assert.Equal("AboutVisible", message.Notification),
            message => Xunit.Assert.True(message.Notification == "CloseWindow" && message.Sender == main),
            message => Xunit.Assert.True(message.Notification == "CloseWindow" && message.Sender == about));
    }
}
