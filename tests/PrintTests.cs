/*
 * Defines USE_LOGS and checks that Print.Log writes the message and then stack frames that name
 * the calling test, and that LogFormat fills its placeholders.
 */
#define USE_LOGS
using System;
using Xunit;

public class PrintTests
{
    [Fact]
    public void LogPrintsTheMessageAndTheStackFrames()
    {
        string output = GameTests.Output(delegate
        {
            Print.Log("message", true);
            Print.LogFormat("{0} + {1}", 1, 2);
        });
        Assert.StartsWith("message" + Environment.NewLine, output);
        Assert.Contains(nameof(this.LogPrintsTheMessageAndTheStackFrames), output);
        Assert.EndsWith("1 + 2" + Environment.NewLine, output);
    }
}
