/*
 * Shapes one message about the device set: a message type, the list of DeviceInfo entries, the
 * default speaker and microphone, selected devices with their firmware versions, software update
 * details and a version mismatch code.
 */
using System;
using System.Collections.Generic;
using System.Windows;
namespace Fenlanix.Gs.UI.Services.Model
{
    public class MdmDevice
    {
        public Int32 messageType { get; set; }
        public List<Device.DeviceInfo> DeviceList { get; set; }
        public DefaultSpeaker defaultSpeaker { get; set; }
        public DefaultMicrophone defaultMicrophone { get; set; }
        public List< SelectedDevice> SelectedDevice { get; set; }
        public List<FirmwareVersion> DeviceFWVersion { get; set; }
        public SelectedDevice DeviceValue { get; set; }

        public string NewSoftwareVersion { get; set; }

        public string swUpdateFile { get; set; }

        /// <summary>
        /// Reads as NOMISMATCH (0) when not set.
        /// </summary>
        public Device.Versionmismatches versionMismatch { get; set; }
    }
    /// <summary>
    /// Extends SelectedDevice with new headset and dongle firmware version strings.
    /// </summary>
    public class FirmwareVersion : SelectedDevice
    {
        public string newfirmwareVersion { get; set; }
        public string newdongleFirmwareVersion { get; set; }
    }
    public class SelectedDevice
    {
        public string value { get; set; }
        public string DeviceName { get; set; }
        /// <summary>
        /// Pid and Vid are numbers here but strings in DefaultSpeaker, DefaultMicrophone and
        /// DeviceInfo.
        /// </summary>
        public Int32 Pid { get; set; }
        public string SerialNumber { get; set; }
        public Int32 Vid { get; set; }
    }
    public class DefaultSpeaker
    {
        public string serialNumber { get; set; }
        public string VID { get; set; }
        public string PID { get; set; }
    }
    public class DefaultMicrophone
    {
        public string serialNumber { get; set; }
        public string VID { get; set; }
        public string PID { get; set; }
    }
}
