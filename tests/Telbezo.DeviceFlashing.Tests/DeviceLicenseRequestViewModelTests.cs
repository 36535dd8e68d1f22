namespace Telbezo.DeviceFlashing.Tests;

/// <summary>
/// The licence request window's job: saving a request file.
/// </summary>
public sealed class DeviceLicenseRequestViewModelTests : MessengerTest
{
    /// <summary>
    /// Save proposes a file named after the serial number and writes the request there as XML.
    /// </summary>
    [Xunit.Fact]
    public void SaveWritesRequestFile()
    {
        Listen<Messages.SaveFileDialogMessage>();
        var viewModel = new ViewModels.DeviceLicenseRequestViewModel();
        viewModel.DeviceLicenseRequest.DeviceSerialNumber = "SN1";
        viewModel.DeviceLicenseRequest.DeviceName = "Pump";
        viewModel.DeviceLicenseRequest.LicenseRequestKey = "0A1B";

        viewModel.Save();
        var save = Xunit.Assert.IsType<Messages.SaveFileDialogMessage>(Xunit.Assert.Single(Received));
        Xunit.Assert.Contains("SN1", save.FileName);
        var path = System.IO.Path.Combine(Folder, save.FileName);
        save.Execute(path);

        using (var stream = System.IO.File.OpenRead(path))
        {
            var request = (DeviceLicenseRequest)new System.Xml.Serialization.XmlSerializer(typeof(DeviceLicenseRequest)).Deserialize(stream);
            Xunit.Assert.Equal(new[] { "SN1", "Pump", "0A1B" }, new[] { request.DeviceSerialNumber, request.DeviceName, request.LicenseRequestKey });
        }
    }
}
