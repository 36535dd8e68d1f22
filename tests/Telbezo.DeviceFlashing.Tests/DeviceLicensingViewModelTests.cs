namespace Telbezo.DeviceFlashing.Tests;

/// <summary>
/// The licensing window's jobs: reading the device and loading a licence file.
/// </summary>
public sealed class DeviceLicensingViewModelTests : MessengerTest
{
    /// <summary>
    /// Creates a view model for the only connected device, as MainWindow hands it on, and reads the device.
    /// </summary>
    /// <returns>The initialized view model.</returns>
    private ViewModels.DeviceLicensingViewModel Initialize()
    {
        var viewModel = new ViewModels.DeviceLicensingViewModel { SelectedDevice = Devices.DeviceManager.GetConnectedDevices()[0] };
        viewModel.InitializeCommand.Execute(null);
        return viewModel;
    }

    /// <summary>
    /// Initialize reads serial number, name and key request; a device with none holds a licence, and a one-button dialog says so.
    /// </summary>
    [Xunit.Fact]
    public void InitializeReadsDevice()
    {
        AddDevice("SN1", "Pump", "0A1BFF");
        Listen<Messages.ShowDialogMessage>();

        var viewModel = Initialize();
        Xunit.Assert.Equal(new object[] { "SN1", "Pump", new byte[] { 0x0A, 0x1B, 0xFF } }, new object[] { viewModel.DeviceSerialNumber, viewModel.DeviceName, viewModel.KeyRequest });
        Xunit.Assert.Empty(Received);

        AddDevice("SN1", "Pump");
        viewModel.InitializeCommand.Execute(null);
        Xunit.Assert.Null(viewModel.KeyRequest);
        Xunit.Assert.Null(Xunit.Assert.IsType<Messages.ShowDialogMessage>(Xunit.Assert.Single(Received)).Settings.CancelText);
    }

    /// <summary>
    /// Loading asks for a file, then for confirmation; cancel stops there, accept reports the device's refusal.
    /// </summary>
    [Xunit.Fact]
    public void LoadLicenseConfirmsThenReportsRefusal()
    {
        AddDevice("SN1", "Pump", "0A");
        var license = System.IO.Path.Combine(Folder, "SN1.lic");
        System.IO.File.WriteAllBytes(license, new byte[] { 1, 2 });
        var viewModel = Initialize();
        Listen<Messages.OpenSingleFileMessage>();
        Listen<Messages.ShowDialogMessage>();

        viewModel.LoadLicenseCommand.Execute(null);
        var open = Xunit.Assert.IsType<Messages.OpenSingleFileMessage>(Xunit.Assert.Single(Received));
        Xunit.Assert.True(open.CheckFileExists);
        open.Execute(license);
        var confirm = Xunit.Assert.IsType<Messages.ShowDialogMessage>(Received[1]);
        Xunit.Assert.NotNull(confirm.Settings.CancelText);

        confirm.Execute(false);
        Xunit.Assert.Equal(2, Received.Count);
        confirm.Execute(true);
        var refusal = Xunit.Assert.IsType<Messages.ShowDialogMessage>(Received[2]);
        Xunit.Assert.Null(refusal.Settings.CancelText);
        Xunit.Assert.Equal(new byte[] { 0x0A }, viewModel.KeyRequest);
    }
}
