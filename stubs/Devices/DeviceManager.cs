// Stand-in for the device driver library: each file <serial number>.device in the folder that the
// environment variable DEVICE_FOLDER names is a connected device; its first line is the device's name,
// its second line the device's key request in hexadecimal (empty or missing once the device holds a licence).
namespace Telbezo.Devices;

/// <summary>
/// Finds the connected devices.
/// </summary>
public static class DeviceManager
{
    /// <summary>
    /// Lists the connected devices.
    /// </summary>
    /// <returns>One device a file; none when DEVICE_FOLDER is unset or the folder is missing.</returns>
    public static System.Collections.Generic.List<Device> GetConnectedDevices()
    {
        var folder = System.Environment.GetEnvironmentVariable("DEVICE_FOLDER");
        var devices = new System.Collections.Generic.List<Device>();
        if (System.IO.Directory.Exists(folder))
        {
            foreach (var path in System.IO.Directory.GetFiles(folder, "*.device"))
            {
                devices.Add(new Device(path));
            }
        }
        return devices;
    }
}

/// <summary>
/// A connected device.
/// </summary>
public sealed class Device
{
    #region Private Fields
    private readonly string path;
    #endregion

    #region Ctor
    /// <summary>
    /// Ctor.
    /// </summary>
    /// <param name="path">The device's file.</param>
    internal Device(string path)
    {
        this.path = path;
        SerialNumber = System.IO.Path.GetFileNameWithoutExtension(path);
        Name = System.IO.File.ReadAllLines(path)[0];
    }
    #endregion

    #region Properties
    /// <summary>
    /// Serial number.
    /// </summary>
    public string SerialNumber { get; }

    /// <summary>
    /// Device name.
    /// </summary>
    public string Name { get; }
    #endregion

    #region Methods
    /// <summary>
    /// Reads the device's key request.
    /// </summary>
    /// <returns>The key request, or null when the device holds a licence.</returns>
    public byte[] ReadKeyRequest()
    {
        var lines = System.IO.File.ReadAllLines(path);
        if (lines.Length < 2 || lines[1].Length == 0)
        {
            return null;
        }
        var key = new byte[lines[1].Length / 2];
        for (var i = 0; i < key.Length; i++)
        {
            key[i] = System.Convert.ToByte(lines[1].Substring(2 * i, 2), 16);
        }
        return key;
    }

    /// <summary>
    /// Loads a licence into the device.
    /// </summary>
    /// <param name="license">Licence file contents.</param>
    /// <returns>Always false: only the maker's device can check a licence, so the stand-in refuses every one.</returns>
    public bool WriteLicense(byte[] license)
    {
        return false;
    }
    #endregion
}
