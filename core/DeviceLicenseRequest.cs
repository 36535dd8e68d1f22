namespace Telbezo.DeviceFlashing;

/// <summary>
/// A licence request, saved as XML and sent to the licence issuer.
/// </summary>
public sealed partial class DeviceLicenseRequest : CommunityToolkit.Mvvm.ComponentModel.ObservableObject
{
    #region Properties
    /// <summary>
    /// Serial number of the device.
    /// </summary>
    [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
    public partial string DeviceSerialNumber { get; set; }

    /// <summary>
    /// Name of the device.
    /// </summary>
    [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
    public partial string DeviceName { get; set; }

    /// <summary>
    /// The device's key request in hexadecimal.
    /// </summary>
    [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
    public partial string LicenseRequestKey { get; set; }
    #endregion
}
