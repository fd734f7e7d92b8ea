using System;
using System.IO;

namespace Fenlanix.Gs.UI.Services.Logger
{
    /// <summary>
    /// Writes the Gaming Suite UI's log lines to GamingSuite.log.
    /// </summary>
    public class LoggerService
    {
        /// <summary>
        /// Created on first GetInstance call, under the same mutex that WriteLine uses.
        /// </summary>
        static LoggerService loggerService = null;
        static readonly object mutex = new object();

        /// <summary>
        /// Protected, so callers outside subclasses get the instance only through GetInstance.
        /// </summary>
        protected LoggerService() { }

        public static LoggerService GetInstance()
        {
            lock (mutex)
            {
                if (loggerService == null)
                    loggerService = new LoggerService();

                return loggerService;
            }
        }

        /// <summary>
        /// Appends an information line to the log.
        /// </summary>
        public void LogMsg(string message, string methodName)
        {
            WriteLine("INFO", message, methodName);
        }

        /// <summary>
        /// Appends an error line to the log.
        /// </summary>
        public void LogError(string message, string methodName)
        {
            WriteLine("ERROR", message, methodName);
        }

        /// <summary>
        /// Appends one line (time, level, method name, message) to GamingSuite.log; Client logs from worker threads.
        /// </summary>
        private void WriteLine(string level, string message, string methodName)
        {
            // Under CommonApplicationData, so every user of the machine writes to the same log
            // folder.
            var gamingSuiteLogPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "PELLABEX\\Gaming Suite\\Logs");

            // Serialises appends from several threads of this process, so lines do not interleave.
            lock (mutex)
            {
                if (!Directory.Exists(gamingSuiteLogPath))
                {
                    Directory.CreateDirectory(gamingSuiteLogPath);
                }

                // Local time with milliseconds, then level, method name, " - " and the message.
                File.AppendAllText(Path.Combine(gamingSuiteLogPath, "GamingSuite.log"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + level + " " + methodName + " - " + message + Environment.NewLine);
            }
        }
    }
}
