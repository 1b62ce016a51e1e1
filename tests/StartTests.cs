/*
 * Runs the assembly's entry point with no arguments, captures what it prints, and checks the label
 * line at 1 s and the final line.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>The start, example/, as `dotnet run --project example` runs it.</summary>
public class StartTests : Host
{
    [Fact]
    public void TheStartKillsTheFirstEnemyAndPrintsTheLabels()
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try
        {
            typeof(PlayScene).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
        }
        finally
        {
            // Restoring in finally keeps a throwing entry point from leaving later tests writing
            // into the captured writer.
            Console.SetOut(console);
        }
        var lines = output.ToString().Trim().Split('\n').Select(l => l.Trim()).ToArray();
        Assert.Equal("1 s: Score 1, Amount 10, Best 1", lines.First(l => l.StartsWith("1 s")));
        Assert.Equal("end: Score 1, Amount 10, Best 1", lines[^1]);
    }
}
