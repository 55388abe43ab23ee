using System.IO;
using System;
using System.Diagnostics;

using log4net;
using log4net.Config;
using log4net.Core;

using Debug = UnityEngine.Debug;

using UnityEngine;

public interface IContextLogger {
    void Warn(object message, object context);
    void Info(object message, object context);
    void Error(object message, object context);
    void Fatal(System.Exception exception, object context);
}

/// <summary>
/// Adapts an ILog to IContextLogger. The context argument is accepted but never forwarded, so only
/// the message reaches log4net.
/// </summary>
public class IContextLoggerImpl : IContextLogger {
    private ILog logger;

    public IContextLoggerImpl(ILog logger) {
        this.logger = logger;
    }
        
    public void Warn(object message, object context) {
        logger.Warn(message);
    }

    public void Info(object message, object context) {
        logger.Info(message);
    }

    public void Error(object message, object context) {
        logger.Error(message);
    }

    public void Fatal(Exception exception, object context) {
        logger.Fatal(exception);
    }
}

namespace Logging
{
    /// A logger that takes advantage of the preprocessor trick,
    /// allowing us to conditionally log when defines are set.
    /// It also conditionally spoofs UnityEngine.Debug to get around destroying
    /// static typing, since we can instead statically link to this class.
    public static class Debug
    {
        private static ILog logger;
        private static IContextLogger contextLogger;

        public static void InitializeLogger(string configFile, int portNumber, string environment, int pid) {
            // These global properties are set before XmlConfigurator runs, so appenders and
            // layouts built from the config file can already read them.
            GlobalContext.Properties["PortNumber"] = portNumber.ToString();
            GlobalContext.Properties["environment"] = environment;
            GlobalContext.Properties["pid"] = pid.ToString();

            logger = LogManager.GetLogger("Canis");


            // The logger field was assigned just above, so this getter returns it rather than
            // installing the fallback.
            contextLogger = new IContextLoggerImpl(Logger);
            try {
                // If configuration fails, the error goes only to the console and the loggers stay
                // in place, so logging calls still do not throw.
                XmlConfigurator.Configure(new FileInfo(configFile));
            } catch(Exception e) {
                Console.WriteLine("Caught error: " + e);
            }
        }

        public static void InitializeLoggerWithOverride(ILog log) {
            logger = log;
            // An override that is not an IContextLogger gets the context calls through
            // IContextLoggerImpl, message only; null leaves contextLogger as it was.
            if(log is IContextLogger contextLog)
                contextLogger = contextLog;
            else if(log != null)
                contextLogger = new IContextLoggerImpl(log);
        }

        /// This helps to denote special logging for AI
        private static bool EnableAILogging = false;
        public static void EnableLoggingForAI(bool enable) {
            EnableAILogging = enable;
        }

        // Null logger used if debugging logger is not instantiated
        // Default to this rather than error causing behavior
        private static ILog Logger {
            get {
                if(logger == null) {
                    // Lazy fallback for calls made before InitializeLogger, so early log calls
                    // have a logger to use.
                    InitializeLoggerWithOverride(new OverrideLogger());
                }
                return logger;
            }
        }

        // Null logger used if debugging logger is not instantiated
        // Default to this rather than error causing behavior
        private static IContextLogger ContextLogger {
            get {
                if(contextLogger == null) {
                    // contextLogger is only null before any logger is set.
                    InitializeLoggerWithOverride(new OverrideLogger());
                }
                return contextLogger;
            }
        }

        /// <summary>
        /// When neither INTERNAL nor LOGGING is defined, the compiler removes calls to this method,
        /// including evaluation of their arguments.
        /// </summary>
        [Conditional("INTERNAL"), Conditional("LOGGING")]
        public static void LogWarning(object message) {
            Logger.Warn(message);
        }

        [Conditional("INTERNAL"), Conditional("LOGGING")]
        public static void LogWarning(object message, object context) {
            ContextLogger.Warn(message, context);
        }

        /// <summary>
        /// Errors and exceptions are not conditional, so they are logged in every build.
        /// </summary>
        public static void LogError(object message) {
            Logger.Error(message);
        }

        public static void LogError(object message, object context) {
            ContextLogger.Error(message, context);
        }

        public static void LogException(Exception exception) {
            Logger.Fatal(exception);
        }

        public static void LogException(Exception exception, object context) {
            ContextLogger.Fatal(exception, context);
        }

        [Conditional("INTERNAL"), Conditional("LOGGING")]
        public static void Log(object message) {
            Logger.Info(message);
        }

        [Conditional("INTERNAL"), Conditional("LOGGING")]
        public static void Log(object message, object context) {
            ContextLogger.Info(message, context);
        }

        [Conditional("INTERNAL"), Conditional("LOGGING")]
        public static void LogWarningFormat(string format, params object[] args) {
            Logger.WarnFormat(format, args);
        }

        /// <summary>
        /// Unlike LogError, the format variant is compiled out in builds without INTERNAL or
        /// LOGGING.
        /// </summary>
        [Conditional("INTERNAL"), Conditional("LOGGING")]
        public static void LogErrorFormat(string format, params object[] args) {
            Logger.ErrorFormat(format, args);
        }

        [Conditional("INTERNAL"), Conditional("LOGGING")]
        public static void LogFormat(string format, params object[] args) {
            Logger.InfoFormat(format, args);
        }

        [Conditional("INTERNAL"), Conditional("LOGGING")]
        public static void LogDebug(object message) {
            Logger.Debug(message);
        }

        [Conditional("INTERNAL"), Conditional("LOGGING")]
        public static void LogDebugFormat(string format, params object[] args) {
            Logger.DebugFormat(format, args);
        }

        [Conditional("INTERNAL"), Conditional("LOGGING")]
        public static void LogAI(object message) {
            // This is a runtime switch on top of the compile-time one. The string is only built
            // when AI logging is enabled.
            if(EnableAILogging) {
                Logger.Debug("AI:" + message);
            }
        }
    }
}
