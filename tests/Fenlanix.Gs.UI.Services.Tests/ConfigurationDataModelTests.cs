/*
 * Tests ConfigurationDataModel against the real settings file, reading and editing its tags
 * directly with XmlDocument. The file is deleted before and after each test, so every test starts
 * without it and leaves none behind. The tests cover the defaults written at app start, a changed
 * value restored by recreation, the feedback date and reminder, and the preset reset.
 */
using System;
using System.IO;
using System.Xml;
using Fenlanix.Gs.UI.Services.Model;
using Xunit;

namespace Fenlanix.Gs.UI.Services.Tests
{
    /// <summary>
    /// Jobs on the settings file GamingSuiteSettings.xml; they share the file, so they run one at a time.
    /// </summary>
    [Collection("Settings file")]
    public class ConfigurationDataModelTests : IDisposable
    {
        private static readonly string customFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "PELLABEX\\Gaming Suite\\Config", "GamingSuiteSettings.xml");

        private readonly ConfigurationDataModel model = ConfigurationDataModel.GetInstance();

        public ConfigurationDataModelTests()
        {
            DeleteSettingsFile();
        }

        public void Dispose()
        {
            DeleteSettingsFile();
        }

        /// <summary>
        /// Deletes the settings file; its folder may not exist yet.
        /// </summary>
        private static void DeleteSettingsFile()
        {
            if (File.Exists(customFilePath))
            {
                File.Delete(customFilePath);
            }
        }

        private static XmlElement Tag(XmlDocument doc, string tagName)
        {
            doc.Load(customFilePath);
            // The XmlNode indexer returns the first child element with that name, or null when
            // there is none.
            return doc.DocumentElement[tagName];
        }

        private static string ReadTag(string tagName)
        {
            return Tag(new XmlDocument(), tagName).InnerText;
        }

        private static void WriteTag(string tagName, string value)
        {
            var doc = new XmlDocument();
            // Loading, editing and saving go through one XmlDocument, so every other tag in the
            // file stays as it was.
            Tag(doc, tagName).InnerText = value;
            doc.Save(customFilePath);
        }

        [Fact]
        public void AppStartWritesDefaultsAndAddsMissingUpdatePopup()
        {
            model.CreateCustomConfigFileForAppStart();

            Assert.Equal("0", ReadTag("BlockNotification"));
            Assert.Equal("PRESET", ReadTag("SmartButton"));
            Assert.Equal("FLAT", ReadTag("PresetSelected"));
            Assert.Equal("-1", ReadTag("Language"));

            // Removing the popup tag and running app start again checks that a missing tag is
            // added back, with a DisplayCount of 5.
            var doc = new XmlDocument();
            var popup = Tag(doc, "UpdateAvailablePopup");
            doc.DocumentElement.RemoveChild(popup);
            doc.Save(customFilePath);
            model.CreateCustomConfigFileForAppStart();

            // Tag reloads doc from the file, so this reads what the second app start wrote, not
            // the edited copy held in memory.
            Assert.Equal("5", Tag(doc, "UpdateAvailablePopup").GetAttribute("DisplayCount"));
        }

        [Fact]
        public void RecreateBringsChangedValueBackToDefault()
        {
            model.CreateCustomConfigFileForAppStart();
            WriteTag("Language", "3");

            model.RecreateCustomConfigFileForAppStart();

            Assert.Equal("-1", ReadTag("Language"));
        }

        [Fact]
        public void FeedbackNotificationIsStoredAndReminderChanged()
        {
            // With no settings file yet, both getters are expected to return an empty string
            // rather than throw.
            Assert.Equal(string.Empty, model.GetFeedbackNotificationReminder());
            Assert.Equal(string.Empty, model.GetNotificationDate());

            model.CreateCustomConfigFileForAppStart();
            model.UpdateShowFeedbackNotificationTag("True");

            Assert.Equal("True", model.GetFeedbackNotificationReminder());
            // Only the date part is compared, so the stored value must parse to today's date at
            // any time of day.
            Assert.Equal(DateTime.Now.Date, DateTime.Parse(model.GetNotificationDate()).Date);

            model.UpdateFeedbackNotificationReminder("False");

            Assert.Equal("False", model.GetFeedbackNotificationReminder());
        }

        [Fact]
        public void DefaultPresetIsSetBackToFlat()
        {
            model.CreateCustomConfigFileForAppStart();
            WriteTag("PresetSelected", "BASS BOOST");

            model.UpdateDefaultPresetTag();

            Assert.Equal("FLAT", ReadTag("PresetSelected"));
        }
    }
}
