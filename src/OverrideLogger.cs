/*
 * Implements log4net's ILog by passing every call straight on to UnityEngine.Debug. Debug and Info
 * map to Log, Warn maps to LogWarning, and Error and Fatal map to LogError. Each Format overload
 * builds its text with String.Format and hands it to the plain method of the same level. Each
 * exception overload appends the exception text through WithException. The four context overloads
 * hand the context on to Unity, and Fatal with a context goes to LogException.
 */
using System;

using log4net;
using log4net.Core;

using static System.String;
using static UnityEngine.Debug;

using Object = UnityEngine.Object;

/// The fallback logger of Logging.Debug: every call goes to Unity's console, with its context.
public class OverrideLogger : ILog, IContextLogger {
    // No log4net logger stands behind this one.
    public ILogger Logger => null;

    /// <summary>
    /// Every level reports enabled, so callers that test a level before formatting never drop a
    /// message; no filtering happens here.
    /// </summary>
    public bool IsDebugEnabled => true;
    public bool IsInfoEnabled => true;
    public bool IsWarnEnabled => true;
    public bool IsErrorEnabled => true;
    public bool IsFatalEnabled => true;

    /// <summary>
    /// Log here is UnityEngine.Debug.Log, reached through the using static import, since the class
    /// has no Log of its own. Debug and Info therefore look the same in Unity's console.
    /// </summary>
    public void Debug(object message) => Log(message);
    /// <summary>
    /// A null exception leaves the message unchanged; otherwise the exception's text is placed on
    /// the line after the message.
    /// </summary>
    public void Debug(object message, Exception exception) => Log(WithException(message, exception));
    /// <summary>
    /// Debug here is this class's own method, not UnityEngine.Debug. For example,
    /// DebugFormat("{0}+{1}", 1, 2) logs "1+2" through Log. A malformed format string makes
    /// String.Format throw before anything is logged.
    /// </summary>
    public void DebugFormat(string format, params object[] args) => Debug(Format(format, args));
    public void DebugFormat(string format, object arg0) => Debug(Format(format, arg0));
    public void DebugFormat(string format, object arg0, object arg1) => Debug(Format(format, arg0, arg1));
    public void DebugFormat(string format, object arg0, object arg1, object arg2) => Debug(Format(format, arg0, arg1, arg2));
    public void DebugFormat(IFormatProvider provider, string format, params object[] args) => Debug(Format(provider, format, args));

    public void Info(object message) => Log(message);
    public void Info(object message, Exception exception) => Log(WithException(message, exception));
    public void InfoFormat(string format, params object[] args) => Info(Format(format, args));
    public void InfoFormat(string format, object arg0) => Info(Format(format, arg0));
    public void InfoFormat(string format, object arg0, object arg1) => Info(Format(format, arg0, arg1));
    public void InfoFormat(string format, object arg0, object arg1, object arg2) => Info(Format(format, arg0, arg1, arg2));
    public void InfoFormat(IFormatProvider provider, string format, params object[] args) => Info(Format(provider, format, args));

    /// <summary>
    /// Warnings are the only level routed to LogWarning.
    /// </summary>
    public void Warn(object message) => LogWarning(message);
    public void Warn(object message, Exception exception) => LogWarning(WithException(message, exception));
    public void WarnFormat(string format, params object[] args) => Warn(Format(format, args));
    public void WarnFormat(string format, object arg0) => Warn(Format(format, arg0));
    public void WarnFormat(string format, object arg0, object arg1) => Warn(Format(format, arg0, arg1));
    public void WarnFormat(string format, object arg0, object arg1, object arg2) => Warn(Format(format, arg0, arg1, arg2));
    public void WarnFormat(IFormatProvider provider, string format, params object[] args) => Warn(Format(provider, format, args));

    public void Error(object message) => LogError(message);
    public void Error(object message, Exception exception) => LogError(WithException(message, exception));
    public void ErrorFormat(string format, params object[] args) => Error(Format(format, args));
    public void ErrorFormat(string format, object arg0) => Error(Format(format, arg0));
    public void ErrorFormat(string format, object arg0, object arg1) => Error(Format(format, arg0, arg1));
    public void ErrorFormat(string format, object arg0, object arg1, object arg2) => Error(Format(format, arg0, arg1, arg2));
    public void ErrorFormat(IFormatProvider provider, string format, params object[] args) => Error(Format(provider, format, args));

    /// <summary>
    /// Fatal without a context is shown as an ordinary error; only the context overload below uses
    /// LogException.
    /// </summary>
    public void Fatal(object message) => LogError(message);
    public void Fatal(object message, Exception exception) => LogError(WithException(message, exception));
    public void FatalFormat(string format, params object[] args) => Fatal(Format(format, args));
    public void FatalFormat(string format, object arg0) => Fatal(Format(format, arg0));
    public void FatalFormat(string format, object arg0, object arg1) => Fatal(Format(format, arg0, arg1));
    public void FatalFormat(string format, object arg0, object arg1, object arg2) => Fatal(Format(format, arg0, arg1, arg2));
    public void FatalFormat(IFormatProvider provider, string format, params object[] args) => Fatal(Format(provider, format, args));

    /// <summary>
    /// When the context is not a UnityEngine.Object, the as cast yields null, so Unity gets the
    /// message with no context instead of the call throwing.
    /// </summary>
    public void Warn(object message, object context) => LogWarning(message, context as Object);
    public void Info(object message, object context) => Log(message, context as Object);
    public void Error(object message, object context) => LogError(message, context as Object);
    /// <summary>
    /// With the stub, this prints as "LogException: System.Exception: c (context:
    /// UnityEngine.Object)", with the exception first and the context last.
    /// </summary>
    public void Fatal(Exception exception, object context) => LogException(exception, context as Object);

    // The exception, when there is one, follows the message on the next line.
    private static object WithException(object message, Exception exception) =>
        exception == null ? message : message + Environment.NewLine + exception;
}
