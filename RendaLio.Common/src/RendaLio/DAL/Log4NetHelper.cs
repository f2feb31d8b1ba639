/*
 * Wraps one log4net logger named App.ApplicationLogger. InitLog4NetHelper loads the XML
 * configuration and must run before any ApplicationLog overload, because those write through the
 * static logger it sets. Every message is written at Info level.
 */
using log4net;
using log4net.Config;
using System;

namespace RendaLio.DAL
{
    public class Log4NetHelper
    {
        private static ILog _application;

        public static void InitLog4NetHelper(string configFilePath)
        {
            // ConfigureAndWatch also reloads the configuration whenever the file changes later.
            XmlConfigurator.ConfigureAndWatch(new System.IO.FileInfo(configFilePath));
            _application = LogManager.GetLogger("App.ApplicationLogger");
        }

        /// <summary>
        /// With an exception, one trailing colon is dropped before the exception text is appended
        /// on a new line inside angle brackets, so "Save failed:" becomes "Save failed" followed by
        /// "&lt;...&gt;".
        /// </summary>
        public static void ApplicationLog(string message, Exception exception)
        {
            if (exception != null)
            {
                if (message.IndexOf(":") > -1)
                {
                    if (message.LastIndexOf(":") == message.Length - 1)
                    {
                        message = message.Remove(message.Length - 1);
                    }
                }
                _application.Info(message + "\r\n<" + exception.ToString() + ">");
            }
            else
            {
                _application.Info(message);
            }
        }

        public static void ApplicationLog(Exception exception)
        {
            Log4NetHelper.ApplicationLog(string.Empty, exception);
        }

        public static void ApplicationLog(string message)
        {
            Log4NetHelper.ApplicationLog(message, null);
        }
    }
}
