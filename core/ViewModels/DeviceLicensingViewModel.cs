namespace Telbezo.DeviceFlashing.ViewModels;

/// <summary>
/// View model of the licensing window: reads the device's key request and loads a licence file into the device.
/// </summary>
public sealed partial class DeviceLicensingViewModel : CommunityToolkit.Mvvm.ComponentModel.ObservableObject
{
    #region Properties
    /// <summary>
    /// The device to license.
    /// </summary>
    public Telbezo.Devices.Device SelectedDevice { get; set; }

    /// <summary>
    /// Serial number of the device.
    /// </summary>
    [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
    public partial string DeviceSerialNumber { get; private set; }

    /// <summary>
    /// Name of the device.
    /// </summary>
    [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
    public partial string DeviceName { get; private set; }

    /// <summary>
    /// The device's key request; null when the device holds a licence.
    /// </summary>
    [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
    public partial byte[] KeyRequest { get; private set; }
    #endregion

    #region Methods
    /// <summary>
    /// Reads serial number, name and key request from the selected device.
    /// </summary>
    [CommunityToolkit.Mvvm.Input.RelayCommand]
    private void Initialize()
    {
        DeviceSerialNumber = SelectedDevice.SerialNumber;
        DeviceName = SelectedDevice.Name;
        KeyRequest = SelectedDevice.ReadKeyRequest();
        if (KeyRequest == null)
        {
            ShowDialog("Device licensed", "The device holds a licence already.");
        }
    }

    /// <summary>
    /// Lets the user choose a licence file and confirm loading it.
    /// </summary>
    [CommunityToolkit.Mvvm.Input.RelayCommand]
    private void LoadLicense()
    {
        GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new Messages.OpenSingleFileMessage
        {
            Callback = fileName => ShowDialog("Load licence", "Load the licence " + fileName + " into the device?", "Cancel",
                accepted =>
                {
                    if (accepted)
                    {
                        WriteLicense(fileName);
                    }
                }),
            Filter = "Licence files (*.lic)|*.lic|All files (*.*)|*.*",
            CheckFileExists = true,
            InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments),
            Title = "Load licence"
        });
    }

    /// <summary>
    /// Writes a licence file into the device and tells the user the outcome.
    /// </summary>
    /// <param name="fileName">Licence file.</param>
    private void WriteLicense(string fileName)
    {
        if (SelectedDevice.WriteLicense(System.IO.File.ReadAllBytes(fileName)))
        {
            KeyRequest = null;
            ShowDialog("Licence loaded", "The device took the licence.");
        }
        else
        {
            ShowDialog("Licence refused", "The device refused the licence.");
        }
    }

    /// <summary>
    /// Asks the view to show a message dialog.
    /// </summary>
    /// <param name="title">Dialog title.</param>
    /// <param name="message">Dialog text.</param>
    /// <param name="cancelText">Cancel button text; null for a dialog with one button.</param>
    /// <param name="callback">Called with the user's answer; may be null.</param>
    private static void ShowDialog(string title, string message, string cancelText = null, System.Action<bool> callback = null)
    {
        GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new Messages.ShowDialogMessage
        {
            Callback = callback,
            Title = title,
            Message = message,
            Settings = new Messages.DialogSettings { AcceptText = "OK", CancelText = cancelText }
        });
    }
    #endregion
}
