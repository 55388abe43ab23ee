/*
 * Sends messages through Logging.Debug both before and after InitializeLogger so that both paths
 * show in one run. When an argument is missing, the config file defaults to one beside the
 * executable, the port to 7777 and the environment to "dev".
 */
using System;
using System.IO;

using Debug = Logging.Debug;

/// Runs every job of the library. Arguments: [configFile] [portNumber] [environment]
public static class Program {
    public static void Main(string[] args) {
        string configFile = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "log4net.config");
        // int.Parse throws a FormatException when the second argument is not a whole number.
        int portNumber = args.Length > 1 ? int.Parse(args[1]) : 7777;
        string environment = args.Length > 2 ? args[2] : "dev";
        UnityEngine.Object context = new UnityEngine.Object();

        Debug.Log("before initialization");
        Debug.Log("before initialization, with a context", context);

        Debug.InitializeLogger(configFile, portNumber, environment, Environment.ProcessId);
        Debug.Log("Log");
        Debug.LogFormat("LogFormat {0}", 1);
        Debug.LogDebug("LogDebug");
        Debug.LogWarning("LogWarning with a context", context);
        Debug.LogErrorFormat("LogErrorFormat {0}", 2);
        Debug.LogError("LogError");
        Debug.LogException(new Exception("LogException"));
        // LogAI is called once while AI logging is off and once after EnableLoggingForAI(true). In
        // LogAIOnlyLogsWhileEnabled, only a message sent while enabled is written.
        Debug.LogAI("off");
        Debug.EnableLoggingForAI(true);
        Debug.LogAI("on");
    }
}
