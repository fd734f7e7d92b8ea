/*
 * Declares the shape of a device request to the agent and of the audio processing settings it
 * carries. IAgentParams names the device by VID, PID and serial number and attaches an ApoParams
 * value. IApoParams lists each setting as a nullable number or as a list of levels.
 */
using System;
using System.Collections.Generic;

namespace Fenlanix.Gs.UI.Services.Model
{
    /// <summary>
    /// Request to the agent for one device, with its APO parameters.
    /// </summary>
    public interface IAgentParams
    {
        string requestType { get; set; }
        string VID { get; set; }
        string PID { get; set; }
        string serialNumber { get; set; }
        ApoParams apoParams { get; set; }
    }

    /// <summary>
    /// APO (audio processing) parameters of a device.
    /// </summary>
    public interface IApoParams
    {
        /// <summary>
        /// Each scalar setting is nullable, so a request can carry null for a setting, which is
        /// distinct from 0.
        /// </summary>
        Nullable<int> directSoundEnabled { get; set; }
        Nullable<int> micMetersEnabled { get; set; }
        Nullable<int> micNrPreset { get; set; }
        Nullable<float> reverbLevel { get; set; }
        Nullable<float> noiseGateLevel { get; set; }
        /// <summary>
        /// The EQ levels are lists, so this interface sets no number of bands.
        /// </summary>
        List<float> speakerEqLevels { get; set; }
        List<float> micEqLevels { get; set; }
        Nullable<int> micHpfEnabled { get; set; }
        Nullable<int> micFrcPreset { get; set; }
        Nullable<int> micFrcEnabled { get; set; }
        Nullable<int> micNrEnabled { get; set; }
        Nullable<int> enableVoiceActivityMonitor { get; set; }
        Nullable<int> enableVoicePeakMonitor { get; set; }
        Nullable<int> resetVoiceActivityMonitor { get; set; }
        Nullable<int> enableAutomaticGainAdjustment { get; set; }
    }
}
