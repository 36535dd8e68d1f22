namespace Telbezo.DeviceFlashing.Tests;

/// <summary>
/// Base of the tests, which set DEVICE_FOLDER and listen on the messenger: one collection, so none run at once.
/// </summary>
[Xunit.Collection("Messenger")]
public abstract class MessengerTest : System.IDisposable
{
    /// <summary>
    /// The device folder, named by DEVICE_FOLDER during the test.
    /// </summary>
    protected readonly string Folder = System.IO.Directory.CreateTempSubdirectory().FullName;

    /// <summary>
    /// Messages received, in order.
    /// </summary>
    protected readonly System.Collections.Generic.List<object> Received = new();

    /// <summary>
    /// Ctor.
    /// </summary>
    protected MessengerTest() => System.Environment.SetEnvironmentVariable("DEVICE_FOLDER", Folder);

    /// <summary>
    /// Records every message of one type.
    /// </summary>
    protected void Listen<TMessage>() where TMessage : class => GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<TMessage>(this, Received.Add);

    /// <summary>
    /// Writes a device file: its name, then its key request.
    /// </summary>
    protected void AddDevice(string serialNumber, params string[] lines) => System.IO.File.WriteAllLines(System.IO.Path.Combine(Folder, serialNumber + ".device"), lines);

    /// <summary>
    /// Unregisters and removes the device folder.
    /// </summary>
    public void Dispose()
    {
        GalaSoft.MvvmLight.Messaging.Messenger.Default.Unregister(this);
        System.Environment.SetEnvironmentVariable("DEVICE_FOLDER", null);
        System.IO.Directory.Delete(Folder, true);
    }
}
