/*
 * Keeps one shared instance that creates, resets and edits an XML settings file in a Config folder
 * under the machine-wide application data folder. Each operation loads the file fresh into an
 * XmlDocument, finds elements by tag name under the root, changes or appends them, and saves the
 * file back, so no document is cached between calls. CreateCustomConfigFileForAppStart builds the
 * file with defaults through CreateXML only when it is missing, then makes sure the update-popup
 * element exists. RecreateCustomConfigFileForAppStart deletes an existing file and rebuilds it the
 * same way. The readers return an empty string when the file or element is absent.
 */
using System;
using System.IO;
using System.Xml;
using Fenlanix.Gs.UI.Services.Logger;

namespace Fenlanix.Gs.UI.Services.Model
{
    public class ConfigurationDataModel : IConfigurationDataModel
    {
        /// <summary>
        /// The single instance, created lazily by GetInstance.
        /// </summary>
        static ConfigurationDataModel configurationDataModel = null;
        static readonly object mutex = new object();

        private readonly LoggerService _logger = LoggerService.GetInstance();


        /// <summary>
        /// Protected, so instances come only from GetInstance or from a subclass.
        /// </summary>
        protected ConfigurationDataModel() { }

        /// <summary>
        /// The lock makes first-call creation race-free, so concurrent callers all receive the same
        /// instance.
        /// </summary>
        public static ConfigurationDataModel GetInstance()
        {
            lock (mutex)
            {
                if (configurationDataModel == null)
                    configurationDataModel = new ConfigurationDataModel();

                return configurationDataModel;
            }
        }

        /// <summary>
        /// Remove and recreate the custom XML file so event configurations will start from defaults again.
        /// </summary>
        public void RecreateCustomConfigFileForAppStart()
        {
            // The base folder comes from the virtual Environment_GetFolderPath, so a subclass can
            // redirect it; GetCustomFilePath does not go through that override.
            var gamingSuiteConfigPath = Path.Combine(Environment_GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "PELLABEX\\Gaming Suite\\Config");

            if (!Directory.Exists(gamingSuiteConfigPath))
            {
                Directory.CreateDirectory(gamingSuiteConfigPath);
            }

            var customFilePath = Path.Combine(gamingSuiteConfigPath, "GamingSuiteSettings.xml");

            // Only an existing file is deleted and rebuilt; when none exists, this method creates
            // the folder but no file.
            if (File.Exists(customFilePath))
            {
                File.Delete(customFilePath);
                // Create custom config file for app start.
                CreateCustomConfigFileForAppStart();
            }
        }

        /// <summary>
        /// Function to create custom XML file for storing configuration data.
        /// </summary>
        public void CreateCustomConfigFileForAppStart()
        {
            try
            {
                // Directory.CreateDirectory also creates any missing parent folders along the
                // path.
                var gamingSuiteConfigPath = Path.Combine(Environment_GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "PELLABEX\\Gaming Suite\\Config");

                if (!Directory.Exists(gamingSuiteConfigPath))
                {
                    Directory.CreateDirectory(gamingSuiteConfigPath);
                }


                var customFilePath = Path.Combine(gamingSuiteConfigPath, "GamingSuiteSettings.xml");

                //If not exist, generate a new custome xml file.
                if (!File.Exists(customFilePath))
                {
                    // File.Create returns an open stream; closing it releases the handle so
                    // CreateXML can overwrite the empty file.
                    File.Create(customFilePath).Close();
                    CreateXML(customFilePath);

                }

                // Runs even when the file already existed, adding an UpdateAvailablePopup element
                // with DisplayCount 5 to files that lack it.
                AddUpdateAvailableNotificationTag();
            }
            catch (Exception ex)
            {
                _logger.LogError("App.cs " + ex.Message + ex.StackTrace, "CreateCustomConfigFile");
            }
        }

        /// <summary>
        /// Builds the same path as the create methods, but always from the real common application
        /// data folder.
        /// </summary>
        string GetCustomFilePath()
        {
            return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "PELLABEX\\Gaming Suite\\Config"), "GamingSuiteSettings.xml");
        }

        /// <summary>
        /// Makes sure the feedback date and reminder elements exist, then stamps the campaign: when
        /// FeedbackCampaign is missing or below 2, it is set to 2 and the date and reminder are
        /// reset. Does nothing when the file is missing.
        /// </summary>
        public void UpdateShowFeedbackNotificationTag(string reminderStatus)
        {
            _logger.LogMsg("Entered: ", System.Reflection.MethodBase.GetCurrentMethod().Name);
            string customFilePath = GetCustomFilePath();

            if (File.Exists(customFilePath))
            {
                var doc = new XmlDocument();
                // Load throws on unreadable or malformed XML; this method has no handler, so the
                // exception reaches the caller.
                doc.Load(customFilePath);

                // GetElementsByTagName returns a live list, so after an element is appended below,
                // nodeListTag[0] refers to it; the campaign branches further down depend on this.
                XmlNodeList nodeListTag = doc.DocumentElement.GetElementsByTagName("FeedbackNotificationDate");

                if (nodeListTag.Count == 0)
                {
                    var nodeTag = doc.CreateElement("FeedbackNotificationDate");
                    // Today's date with the time zeroed, written in the current culture's format.
                    nodeTag.InnerText = DateTime.Now.Date.ToString();
                    doc.DocumentElement.AppendChild(nodeTag);
                    doc.Save(customFilePath);
                    _logger.LogMsg("Added Notification Date Tag ", System.Reflection.MethodBase.GetCurrentMethod().Name);
                }

                var nodeListReminderTag = doc.DocumentElement.GetElementsByTagName("FeedbackNotificationReminder");

                if (nodeListReminderTag.Count == 0)
                {
                    var nodeReminderTag = doc.CreateElement("FeedbackNotificationReminder");
                    nodeReminderTag.InnerText = reminderStatus;
                    doc.DocumentElement.AppendChild(nodeReminderTag);
                    doc.Save(customFilePath);
                    _logger.LogMsg("Added Notification Reminder Tag ", System.Reflection.MethodBase.GetCurrentMethod().Name);
                }


                XmlNodeList nodeListfeedbackCampaign = doc.DocumentElement.GetElementsByTagName("FeedbackCampaign");
                // Example: a file with FeedbackCampaign 1 has it raised to 2, the date set to now
                // (including the time) and the reminder set to reminderStatus. A value of 2 or
                // more leaves all three untouched.
                if (nodeListfeedbackCampaign.Count == 0)
                {
                    _logger.LogMsg("Feedback Campaign Element is 0 ", System.Reflection.MethodBase.GetCurrentMethod().Name);
                    var feedbackCampaign = doc.CreateElement("FeedbackCampaign");
                    feedbackCampaign.InnerText = (2).ToString();
                    doc.DocumentElement.AppendChild(feedbackCampaign);
                    nodeListTag[0].InnerText = DateTime.Now.ToString();
                    nodeListReminderTag[0].InnerText = reminderStatus;
                    doc.Save(customFilePath);
                    _logger.LogMsg("Added Feedback Campaign Tag ", System.Reflection.MethodBase.GetCurrentMethod().Name);
                }
                else if (int.Parse(nodeListfeedbackCampaign[0].InnerText) < 2)
                {
                    _logger.LogMsg("Feedback Campaign Element less than Campaign ID", System.Reflection.MethodBase.GetCurrentMethod().Name);
                    nodeListfeedbackCampaign[0].InnerText = (2).ToString();
                    nodeListTag[0].InnerText = DateTime.Now.ToString();
                    nodeListReminderTag[0].InnerText = reminderStatus;
                    doc.Save(customFilePath);
                    _logger.LogMsg("Added Feedback Campaign Tag ", System.Reflection.MethodBase.GetCurrentMethod().Name);
                }
            }
        }

        /// <summary>
        /// Sets FeedbackNotificationReminder if it is present. When reminderStatus is exactly
        /// "True" (case-sensitive, the form bool.ToString gives), it also resets the notification
        /// date to today at midnight. Missing elements are not created here.
        /// </summary>
        public void UpdateFeedbackNotificationReminder(string reminderStatus)
        {
            string customFilePath = GetCustomFilePath();

            if (File.Exists(customFilePath))
            {
                var doc = new XmlDocument();
                doc.Load(customFilePath);

                var nodeListTag = doc.DocumentElement.GetElementsByTagName("FeedbackNotificationReminder");

                if (nodeListTag.Count > 0)
                {
                    nodeListTag[0].InnerText = reminderStatus;
                    doc.Save(customFilePath);
                }

                if (reminderStatus == "True")
                {
                    var nodeListDateTag = doc.DocumentElement.GetElementsByTagName("FeedbackNotificationDate");

                    if (nodeListDateTag.Count > 0)
                    {
                        nodeListDateTag[0].InnerText = DateTime.Now.Date.ToString();
                        doc.Save(customFilePath);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the stored text unchanged, in whatever culture format it was written, or an
        /// empty string when the file or element is missing.
        /// </summary>
        public String GetNotificationDate()
        {
            string notificationDate = string.Empty;
            string customFilePath = GetCustomFilePath();

            if (File.Exists(customFilePath))
            {
                var doc = new XmlDocument();
                doc.Load(customFilePath);
                var nodeListTag = doc.DocumentElement.GetElementsByTagName("FeedbackNotificationDate");
                if (nodeListTag.Count > 0)
                {
                    notificationDate = nodeListTag[0].InnerText;
                }
            }

            return notificationDate;
        }

        /// <summary>
        /// Returns the reminder text as stored, or an empty string when the file or element is
        /// missing.
        /// </summary>
        public string GetFeedbackNotificationReminder()
        {
            string feedbackReminder = string.Empty;
            string customFilePath = GetCustomFilePath();

            if (File.Exists(customFilePath))
            {
                var doc = new XmlDocument();
                doc.Load(customFilePath);
                var nodeListTag = doc.DocumentElement.GetElementsByTagName("FeedbackNotificationReminder");
                if (nodeListTag.Count > 0)
                {
                    feedbackReminder = nodeListTag[0].InnerText;
                }
            }

            return feedbackReminder;
        }

        /// <summary>
        /// Function to createXML
        /// </summary>
        /// <param name="customFilePath"></param>
        public void CreateXML(string customFilePath)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                XmlNode xmlDec = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                xmlDoc.AppendChild(xmlDec);
                XmlNode xmlNode = xmlDoc.CreateElement("FenlanixGamingSuite");
                xmlDoc.AppendChild(xmlNode);
                XmlElement nodeElement = xmlDoc.CreateElement("BlockNotification");
                nodeElement.InnerText = "0";
                xmlDoc.DocumentElement.AppendChild(nodeElement);
                nodeElement = xmlDoc.CreateElement("ShowAtStartup");
                nodeElement.InnerText = "0";
                xmlDoc.DocumentElement.AppendChild(nodeElement);
                nodeElement = xmlDoc.CreateElement("SmartButton");
                nodeElement.InnerText = "PRESET";
                xmlDoc.DocumentElement.AppendChild(nodeElement);
                nodeElement = xmlDoc.CreateElement("PresetSelected");
                nodeElement.InnerText = "FLAT";
                xmlDoc.DocumentElement.AppendChild(nodeElement);
                nodeElement = xmlDoc.CreateElement("Language");
                nodeElement.InnerText = "-1";
                xmlDoc.DocumentElement.AppendChild(nodeElement);
                nodeElement = xmlDoc.CreateElement("UpdateAvailablePopup");
                nodeElement.SetAttribute("DisplayCount", "5");
                xmlDoc.DocumentElement.AppendChild(nodeElement);
                xmlDoc.Save(customFilePath);
            }
            catch (Exception ex)
            {
                _logger.LogError("App.cs - " + ex.Message + ex.StackTrace, "CreateXml");
            }
        }

        /// <summary>
        /// Virtual, so a subclass can supply a different base folder to the two create methods.
        /// </summary>
        public virtual String Environment_GetFolderPath(Environment.SpecialFolder folder)
        {
            return Environment.GetFolderPath(folder);
        }
        /// <summary>
        /// Appends the element only when it is absent, so repeated calls keep a single
        /// UpdateAvailablePopup.
        /// </summary>
        private void AddUpdateAvailableNotificationTag()
        {
            string customFilePath = GetCustomFilePath();
            if (File.Exists(customFilePath))
            {
                var doc = new XmlDocument();
                doc.Load(customFilePath);

                var nodeListTag = doc.DocumentElement.GetElementsByTagName("UpdateAvailablePopup");

                if (nodeListTag.Count == 0)
                {
                    var nodeTag = doc.CreateElement("UpdateAvailablePopup");
                    if (nodeTag != null)
                    {
                        nodeTag.SetAttribute("DisplayCount", "5");
                        doc.DocumentElement.AppendChild(nodeTag);
                        doc.Save(customFilePath);
                    }
                }
            }
        }

        /// <summary>
        /// Resets PresetSelected to FLAT, the same default CreateXML writes; a file without that
        /// element is left unchanged.
        /// </summary>
        public void UpdateDefaultPresetTag()
        {
            try
            {
                string customFilePath = GetCustomFilePath();

                if (File.Exists(customFilePath))
                {
                    var doc = new XmlDocument();
                    doc.Load(customFilePath);

                    var nodeListPresetTag = doc.DocumentElement.GetElementsByTagName("PresetSelected");

                    if (nodeListPresetTag.Count > 0)
                    {
                        nodeListPresetTag[0].InnerText = "FLAT";
                        doc.Save(customFilePath);
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.LogError("ConfigurationDataModel.cs - " + ex.Message + ex.StackTrace, "UpdateDefaultPresetTag");
            }
        }

    }
}
