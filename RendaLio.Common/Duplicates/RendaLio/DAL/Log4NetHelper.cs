/*
 * Wraps one log4net logger, "App.ApplicationLogger", configured from an XML file that log4net
 * watches and re-reads when it changes. InitLog4NetHelper must run before any ApplicationLog call,
 * since until then the logger field is null. Every entry, with or without an exception, is written
 * at Info level.
 */
using System;
using System.IO;
using log4net;
using log4net.Config;


namespace RendaLio.DAL
{
    public class Log4NetHelper
    {
        //应用程序日志
        private static ILog _application;

        public static void InitLog4NetHelper(string configFilePath)
        {
            XmlConfigurator.ConfigureAndWatch(new FileInfo(configFilePath));

            _application = LogManager.GetLogger("App.ApplicationLogger");
        }

        public static void ApplicationLog(string message, Exception exception)
        {
            if (exception == null)
            {
                _application.Info(message);
            }
            else
            {
                //如果最后有:,则消除
                if (message.IndexOf(":") > -1 && message.LastIndexOf(":") == message.Length - 1)
                {
                    // Drops one trailing colon before the exception is appended, e.g. "Save
                    // failed:" becomes "Save failed" followed by a new line and "<exception
                    // text>".
                    message = message.Remove(message.Length - 1);
                }
                _application.Info(message + "\r\n<" + exception.ToString() + ">");
            }
        }

        public static void ApplicationLog(Exception exception)
        {
            // The empty message yields a log line holding only the new line and the bracketed
            // exception text.
            ApplicationLog(string.Empty, exception);
        }

        public static void ApplicationLog(string message)
        {
            ApplicationLog(message, null);
        }
    }
}
