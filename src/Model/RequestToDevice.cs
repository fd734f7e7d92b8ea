/*
 * Request shapes sent toward the agent. One form pairs a request type with a list of device
 * identifiers. The other pairs a request type with one device's VID, PID and serial number plus an
 * ApoParams block of settings.
 */
using System;
using System.Collections.Generic;

namespace Fenlanix.Gs.UI.Services.Model
{
    public class RequestToDevice
    {
        public string requestType { get; set; }
        public List<DeviceUniqueId> SelectedDevice { get; set; }
    }
    public class RequestToApoDevice
    {
        public string requestType { get; set; }
        public List<DeviceApoUniqueId> SelectedDevice { get; set; }
    }
    public class AgentParams: IAgentParams
    {
        public string requestType { get; set; }
        public string VID { get; set; }
        public string PID { get; set; }
        public string serialNumber { get; set; }
        public ApoParams apoParams { get; set; }
    }
    /// <summary>
    /// Every scalar is nullable, so a request can carry only the settings it changes. With
    /// Newtonsoft's default settings, as Client.SendMessage uses, unset fields are still written as
    /// null.
    /// </summary>
    public class ApoParams: IApoParams
    {               
        public Nullable<int> directSoundEnabled { get;set;}
        public Nullable<int> micMetersEnabled { get;set;}
        public Nullable<int> micNrPreset { get;set;}
        public Nullable<float> reverbLevel { get;set;}
        public Nullable<float> noiseGateLevel { get; set; }
        /// <summary>
        /// Both lists stay null unless assigned.
        /// </summary>
        public List<float> speakerEqLevels { get; set; }
        public List<float> micEqLevels { get; set; }
        public Nullable<int> micHpfEnabled { get; set; }
        public Nullable<int> micFrcPreset { get; set; }
        public Nullable<int> micFrcEnabled { get; set;}
        public Nullable<int> micNrEnabled { get; set; }
        public Nullable<int> enableVoiceActivityMonitor { get; set; }
        public Nullable<int> enableVoicePeakMonitor { get; set; }
        public Nullable<int> resetVoiceActivityMonitor { get; set; }
        public Nullable<int> enableAutomaticGainAdjustment { get; set; }
    }
}
