using Fenlanix.Gs.UI.Services.Logger;
using System.Windows;
using Windows = System.Windows;
using Xml = System.Xml;
namespace Fenlanix.Gs.UI.Services.Utils
{
    /// <summary>
    /// Serves as a global dictionary for storing properties during app execution
    /// </summary>
    public static class PropertiesConfiguration
    {
        /// <summary>
        /// get/set a property for xml file which contain path of the update information
        /// </summary>
        public static string UpdateVersionFile { get; set; }

        /// <summary>
        /// get/set a property for xml file which contain language index
        /// </summary>
        public static string LanguageIndex { get; set; }

        /// <summary>
        /// get/set a property for firmware full or delta update select.
        /// </summary>
        public static string firmwareUpdateType { get; set; }

        /// <summary>
        /// get/set a property for hold the current surroundsound button value
        /// </summary>
        public static byte currentSurroundButtonAudio3D { get; set; } = 0;

        /// <summary>
        ///  This is used to hold the Gameplay ChatVolumeMute value after GameChat active mode change
        /// </summary>
        public static bool IsChatVolumeMuted { get; set; } = false;

        /// <summary>
        ///  This is used to hold the SoundTest Playback status is true and SoundTest page is exit to default page.
        /// </summary>
        public static bool IsDefaultSoundTestRunning { get; set; } = false;

        /// <summary>
        ///  This is used to hold the Advanced Mic NC value after Call mode Active NC slider change
        /// </summary>
        public static int MicNoiseCancellation { get; set; } = 0;
    }
}
