namespace Fenlanix.Gs.UI.Services.Model
{
    /// <summary>
    /// Ids of one device in RequestToDevice.SelectedDevice.
    /// </summary>
    public class DeviceUniqueId
    {
        public string VID { get; set; }
        public string PID { get; set; }
        public string serialNumber { get; set; }
    }

    /// <summary>
    /// Ids of one device with its APO parameters in RequestToApoDevice.SelectedDevice.
    /// </summary>
    public class DeviceApoUniqueId : DeviceUniqueId
    {
        /// <summary>
        /// Inherits VID, PID and serialNumber, so one object names the device and carries its APO
        /// settings.
        /// </summary>
        public ApoParams apoParams { get; set; }
    }
}
