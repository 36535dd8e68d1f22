namespace Telbezo.DeviceFlashing;

/// <summary>
/// Management options for a connected device.
/// </summary>
public enum DeviceManagementOption
{
    /// <summary>
    /// Load a licence into the device.
    /// </summary>
    LicenseDevice
}

/// <summary>
/// One row of the device list.
/// </summary>
public sealed class DeviceFirmwareUpdate
{
    #region Ctor
    /// <summary>
    /// Ctor.
    /// </summary>
    /// <param name="device">Connected device.</param>
    public DeviceFirmwareUpdate(Telbezo.Devices.Device device)
    {
        Device = device;
    }
    #endregion

    #region Properties
    /// <summary>
    /// Connected device.
    /// </summary>
    public Telbezo.Devices.Device Device { get; }
    #endregion
}
