/*
 * Checks Logging.Debug by capturing what it writes to the console and comparing the text exactly.
 * Output swaps Console.Out, optionally initializes with the fixed arguments 1, "e" and 2, runs the
 * calls, and then restores the console. The expected log4net lines read: level, then "e 1 2" from
 * those arguments, then the message.
 */
using System;
using System.IO;
using System.Linq;

using log4net;
using log4net.Appender;
using log4net.Config;
using Xunit;

using Debug = Logging.Debug;

/// Logging.Debug and log4net are static, so the tests share one class and run one at a time.
public partial class DebugTests {
    private static UnityEngine.Object context = new UnityEngine.Object();

    // What the calls write to the console, after InitializeLogger when a config is given.
    private static string Output(string config, Action calls) {
        TextWriter console = Console.Out;
        StringWriter writer = new StringWriter();
        // Swapping the console before InitializeLogger means output produced while configuring is
        // captured as well; AFailedConfigIsPrintedAndLoggingGoesOn depends on this.
        Console.SetOut(writer);
        try {
            if(config != null)
                Debug.InitializeLogger(config, 1, "e", 2);
            calls();
        } finally {
            Console.SetOut(console);
        }
        return writer.ToString();
    }

    [Fact]
    public void InitializeLoggerConfiguresFromTheFileAndLogsAtEachLevel() {
        string output = Output("log4net.config", () => {
            Debug.Log("a");
            Debug.LogWarning("b");
            Debug.LogError("c");
            Debug.LogException(new Exception("d"));
            Debug.LogDebug("e");
            Debug.LogFormat("{0}", "f");
            Debug.LogWarningFormat("{0}", "g");
            Debug.LogErrorFormat("{0}", "h");
            Debug.LogDebugFormat("{0}", "i");
        });
        // LogException is expected at FATAL and LogDebug at DEBUG, and each Format call appears at
        // the same level as its plain form.
        Assert.Equal("INFO e 1 2 a\nWARN e 1 2 b\nERROR e 1 2 c\nFATAL e 1 2 System.Exception: d\nDEBUG e 1 2 e\n"
            + "INFO e 1 2 f\nWARN e 1 2 g\nERROR e 1 2 h\nDEBUG e 1 2 i\n", output);
    }

    [Fact]
    public void AFailedConfigIsPrintedAndLoggingGoesOn() {
        // The test checks only the start of the output, because the rest of the error text comes
        // from the failure itself.
        string output = Output("", () => Debug.LogError("a", context));
        Assert.StartsWith("Caught error: ", output);
    }

    [Fact]
    public void BeforeInitializationCallsGoToTheUnityConsole() {
        // The expected Unity console lines assume that no logger from an earlier test is still in
        // place, so the override is set to null first.
        Debug.InitializeLoggerWithOverride(null);
        string output = Output(null, () => {
            Debug.Log("a");
            Debug.Log("b", context);
            Debug.LogWarningFormat("{0}+{1}", 1, 2);
            Debug.LogException(new Exception("c"), context);
        });
        Assert.Equal("Log: a\nLog: b (context: UnityEngine.Object)\nLogWarning: 1+2\n"
            + "LogException: System.Exception: c (context: UnityEngine.Object)\n", output);
    }

    [Fact]
    public void ContextCallsReachLog4netWithTheMessageOnly() {
        string output = Output("log4net.config", () => {
            Debug.LogWarning("a", context);
            Debug.LogException(new Exception("b"), context);
        });
        // The context is dropped on the log4net path, and each line carries only the message.
        Assert.Equal("WARN e 1 2 a\nFATAL e 1 2 System.Exception: b\n", output);
    }

    [Fact]
    public void AnOverrideTakesPlainAndContextCalls() {
        MemoryAppender memory = new MemoryAppender();
        // A separate repository with a MemoryAppender lets the test read the rendered messages
        // back without going through the console.
        BasicConfigurator.Configure(LogManager.CreateRepository("caller"), memory);
        Debug.InitializeLoggerWithOverride(LogManager.GetLogger("caller", "caller"));
        Debug.Log("a");
        Debug.Log("b", context);
        Debug.Log("c");
        Assert.Equal(new[] { "a", "b", "c" }, memory.GetEvents().Select(e => e.RenderedMessage));
    }

    [Fact]
    public void LogAIOnlyLogsWhileEnabled() {
        string output = Output("log4net.config", () => {
            Debug.LogAI("a");
            Debug.EnableLoggingForAI(true);
            Debug.LogAI("b");
            Debug.EnableLoggingForAI(false);
        });
        // Only the message sent while enabled appears, at DEBUG with an "AI:" prefix. Turning the
        // flag off again leaves it off for other tests.
        Assert.Equal("DEBUG e 1 2 AI:b\n", output);
    }
}
