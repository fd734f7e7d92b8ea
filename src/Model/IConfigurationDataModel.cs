/*
 * Declares the settings file operations: creating or recreating the file at app start, updating
 * the feedback notification, reminder and default preset tags, and reading the notification date
 * and reminder back.
 */
using System;

namespace Fenlanix.Gs.UI.Services.Model
{
    /// <summary>
    /// Keeps the settings file GamingSuiteSettings.xml.
    /// </summary>
    public interface IConfigurationDataModel
    {
        void RecreateCustomConfigFileForAppStart();
        void CreateCustomConfigFileForAppStart();
        void UpdateShowFeedbackNotificationTag(string reminderStatus);
        void UpdateFeedbackNotificationReminder(string reminderStatus);
        String GetNotificationDate();
        string GetFeedbackNotificationReminder();
        void CreateXML(string customFilePath);
        String Environment_GetFolderPath(Environment.SpecialFolder folder);
        void UpdateDefaultPresetTag();
    }
}
