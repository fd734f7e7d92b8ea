/*
 * Defines the data shapes for device state exchanged with the agent. DeviceInfo is a struct
 * holding identity, firmware, update, audio and microphone fields. Two classes hold meter levels
 * that start at -120.0, and an enum lists version mismatch codes. All of them are plain containers
 * with no behavior; MdmDevice carries lists of DeviceInfo.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;

namespace Fenlanix.Gs.UI.Services.Model
{
    public class Device
    {
        /// <summary>
        /// A struct, so reading it from a list or assigning it yields a copy; a field change on
        /// that copy leaves the stored value unchanged, and assigning a field directly through a
        /// list indexer does not compile. In a default value, its List properties are null and its
        /// numbers are zero.
        /// </summary>
        public struct DeviceInfo
        {
            
            public int messageType;
            public int status;
            [MarshalAs(UnmanagedType.LPStr)]
            public string deviceName;
            [MarshalAs(UnmanagedType.LPStr)]
            public string deviceDisplayName;
            [MarshalAs(UnmanagedType.LPStr)]
            public string serialNumber;
            [MarshalAs(UnmanagedType.LPStr)]
            public string VID;
            [MarshalAs(UnmanagedType.LPStr)]
            public string PID;
            [MarshalAs(UnmanagedType.LPStr)]
            public int batterypercentage;
            [MarshalAs(UnmanagedType.LPStr)]
            public string latencyLevel;
            [MarshalAs(UnmanagedType.LPStr)]
            public string manufacturer;
            [MarshalAs(UnmanagedType.LPStr)]
            public string firmwareVersion;
            [MarshalAs(UnmanagedType.LPStr)]
            public string dongleFirmwareVersion;
            [MarshalAs(UnmanagedType.LPStr)]
            public string GamingSuiteVersion;
            [MarshalAs(UnmanagedType.LPStr)]
            public string TenantFileEnvironment;
            [MarshalAs(UnmanagedType.LPStr)]
            public string SideToneGain;
            [MarshalAs(UnmanagedType.LPStr)]
            public string HSConnection;
            [MarshalAs(UnmanagedType.LPStr)]
            public string firmwareUpdate;
            [MarshalAs(UnmanagedType.LPStr)]
            public string  FWUpdateProgress;
            [MarshalAs(UnmanagedType.LPStr)]
            public string noiseReductionLevel;
            [MarshalAs(UnmanagedType.LPStr)]
            public string presetValue;
            [MarshalAs(UnmanagedType.LPStr)]
            public string AutoSleepStatus;
            [MarshalAs(UnmanagedType.LPStr)]
            public string deviceRescan;
            [MarshalAs(UnmanagedType.LPStr)]
            public string vpLanguage;
            /// <summary>
            /// Null until assigned; code reading it must check before indexing.
            /// </summary>
            public List<float> micFftLevels { get; set; }
            [MarshalAs(UnmanagedType.LPStr)]
            public double reverbLevel;
            [MarshalAs(UnmanagedType.LPStr)]
            public byte micEQValue;
            [MarshalAs(UnmanagedType.LPStr)]
            public byte micEqPreset;
            [MarshalAs(UnmanagedType.LPStr)]
            public double noiseGateLevel;
            [MarshalAs(UnmanagedType.LPStr)]
            public byte reverbEnabled;
            [MarshalAs(UnmanagedType.LPStr)]
            public byte NoiseCancellationValue;
            [MarshalAs(UnmanagedType.LPStr)]
            public byte micNrPreset;
            [MarshalAs(UnmanagedType.LPStr)]
            public double NoiseCancellationThumbValue;
            [MarshalAs(UnmanagedType.LPStr)]
            public byte directSoundEnabled;
            [MarshalAs(UnmanagedType.LPStr)]
            public string micDirectionValue;
            [MarshalAs(UnmanagedType.LPStr)]
            public string newfirmwareVersion;
            [MarshalAs(UnmanagedType.LPStr)]
            public string newdongleFirmwareVersion;
            [MarshalAs(UnmanagedType.LPStr)]
            public string dongleSerialNumber;
            [MarshalAs(UnmanagedType.LPStr)]
            public string dongleVid;
            [MarshalAs(UnmanagedType.LPStr)]
            public string donglePid;
            [MarshalAs(UnmanagedType.LPStr)]
            public string newSoftwareVersion;
            [MarshalAs(UnmanagedType.LPStr)]
            public string swUpdateFile;
            public int speakerVolume;
            [MarshalAs(UnmanagedType.LPStr)]
            public bool speakerMute;
            [MarshalAs(UnmanagedType.LPStr)]
            public int micVolume;
            public string micDirection;
            public string releaseNotes;
            [MarshalAs(UnmanagedType.LPStr)]
            public string micGain;
            [MarshalAs(UnmanagedType.LPStr)]
            public bool micMute;
            /// <summary>
            /// Null until assigned, like the other List properties in this struct.
            /// </summary>
            public List<string> vpLanguageList { get; set; }
            [MarshalAs(UnmanagedType.LPStr)]
            public string deviceType;
            [MarshalAs(UnmanagedType.LPStr)]
            public string SmartButton;
            /// <summary>
            /// A separate field from deviceType above; the two differ only in letter case.
            /// </summary>
            [MarshalAs(UnmanagedType.LPStr)]
            public string DeviceType;
            [MarshalAs(UnmanagedType.LPStr)]
            public string hpfAvailability;
            [MarshalAs(UnmanagedType.LPStr)]
            public string frcAvailability;
            [MarshalAs(UnmanagedType.LPStr)]
            public string light3DAvailability;
            [MarshalAs(UnmanagedType.LPStr)]
            public int connectDevice;
            /// <summary>
            /// Null by default; when filled, it holds a list of peak monitor readings.
            /// </summary>
            public List<float> micPeakMonitorLevels { get; set; }
            public double longTermVoiceActivity { get; set; }
            public double automaticGainAdjustment { get; set; }
            /// <summary>
            /// An auto-property that defaults to false in a fresh DeviceInfo.
            /// </summary>
            public bool firstMessage
            {
                get;
                set;
            }
        }
        /// <summary>
        /// Nine meter readings, each starting at -120.0 until a value is assigned.
        /// </summary>
        public class MicMeterData
        {
            public float micMeterData1 { get; set; } = -120.0f;
            public float micMeterData2 { get; set; } = -120.0f;
            public float micMeterData3 { get; set; } = -120.0f;
            public float micMeterData4 { get; set; } = -120.0f;
            public float micMeterData5 { get; set; } = -120.0f;
            public float micMeterData6 { get; set; } = -120.0f;
            public float micMeterData7 { get; set; } = -120.0f;
            public float micMeterData8 { get; set; } = -120.0f;
            public float micMeterData9 { get; set; } = -120.0f;
        }
        /// <summary>
        /// Left and right readings, each starting at -120.0 until a value is assigned.
        /// </summary>
        public class PeakMonitorLevel
        {
            public float peakMonitorLevelLeft { get; set; } = -120.0f;
            public float peakMonitorLevelRight { get; set; } = -120.0f;
        }
        /// <summary>
        /// Explicit codes 0 to 5; NOMISMATCH is 0, the enum default, so an unset field of this type
        /// reads as no mismatch.
        /// </summary>
        public enum Versionmismatches
        {
            NOMISMATCH = 0,
            GTW270_DONGLEMISMATCH = 1,
            GTW270_HSMISMATCH = 2,
            GSP370_DONGLEMISMATCH = 3,
            GSP370_HSMISMATCH = 4,
            GSP670_MISMATCH = 5
        }
    }
}
