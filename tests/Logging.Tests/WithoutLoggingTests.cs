#undef LOGGING

using Xunit;

using Debug = Logging.Debug;

/// This file is a caller compiled with neither LOGGING nor INTERNAL defined.
public partial class DebugTests {
    [Fact]
    public void WithoutTheSymbolOnlyErrorsAndExceptionsAreCalled() {
        int n = 0;
        string output = Output("log4net.config", () => {
            Debug.Log(n++);
            Debug.LogError(n);
        });
        Assert.Equal("ERROR e 1 2 0\n", output);
    }
}
