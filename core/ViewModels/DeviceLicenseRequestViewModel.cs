namespace Telbezo.DeviceFlashing.ViewModels;

/// <summary>
/// View model of the licence request window: saves the licence request as a file.
/// </summary>
public sealed class DeviceLicenseRequestViewModel
{
    #region Properties
    /// <summary>
    /// The licence request.
    /// </summary>
    public DeviceLicenseRequest DeviceLicenseRequest { get; } = new DeviceLicenseRequest();
    #endregion

    #region Methods
    /// <summary>
    /// Lets the user choose a file and saves the licence request in it.
    /// </summary>
    public void Save()
    {
        GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new Messages.SaveFileDialogMessage
        {
            Callback = Write,
            Filter = "Licence request files (*.xml)|*.xml",
            Title = "Save licence request",
            InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments),
            FileName = DeviceLicenseRequest.DeviceSerialNumber + "_LicenseRequest.xml"
        });
    }

    /// <summary>
    /// Writes the licence request to a file as XML.
    /// </summary>
    /// <param name="fileName">File to write.</param>
    private void Write(string fileName)
    {
        using (var stream = System.IO.File.Create(fileName))
        {
            new System.Xml.Serialization.XmlSerializer(typeof(DeviceLicenseRequest)).Serialize(stream, DeviceLicenseRequest);
        }
    }
    #endregion
}
