namespace Telbezo.DeviceFlashing.Messages;

/// <summary>
/// Asks the view to manage the selected device.
/// </summary>
public sealed class DeviceMessage
{
    #region Ctor
    /// <summary>
    /// Ctor.
    /// </summary>
    /// <param name="deviceManagementOption">What to do with the device.</param>
    public DeviceMessage(DeviceManagementOption deviceManagementOption)
    {
        DeviceManagementOption = deviceManagementOption;
    }
    #endregion

    #region Properties
    /// <summary>
    /// What to do with the device.
    /// </summary>
    public DeviceManagementOption DeviceManagementOption { get; }
    #endregion
}
