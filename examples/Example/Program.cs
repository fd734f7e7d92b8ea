/*
 * Command-line example that repeats the UI's start-up steps on the settings file, prints the
 * stored feedback notification date and reminder, and then sends one request built from its
 * arguments to the agent's pipe.
 */
using System;
using Fenlanix.Gs.UI.Services.Model;

namespace Fenlanix.Gs.UI.Services.Example
{
    public class Program
    {
        /// <summary>
        /// Does what the UI does at start, then sends one request to the agent.
        /// </summary>
        public static int Main(string[] args)
        {
            // Three arguments are needed, in order: the pipe name, the request type and the
            // changed value. With fewer, it prints usage and exits with 1.
            if (args.Length < 3)
            {
                Console.WriteLine("usage: Example <pipeName> <requestType> <changedValue>");
                return 1;
            }

            var configurationDataModel = ConfigurationDataModel.GetInstance();
            configurationDataModel.CreateCustomConfigFileForAppStart();
            configurationDataModel.UpdateShowFeedbackNotificationTag("True");
            Console.WriteLine("Feedback notification date: " + configurationDataModel.GetNotificationDate());
            Console.WriteLine("Feedback notification reminder: " + configurationDataModel.GetFeedbackNotificationReminder());

            // The exit code is 0 however Connect goes, so it does not report whether the agent got
            // the request.
            new Client(args[0]).Connect(new Request { requestType = args[1], changedValue = args[2] });
            return 0;
        }
    }
}
