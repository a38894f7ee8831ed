/*
 * Parses sample argument arrays and checks how commands, short and long options, grouped flags and
 * the operands after a double dash come out. Also checks Argument's text form and the flags that
 * throw FormatException.
 */
using System;
using System.Linq;
using Sellaza.Core.CommandLine;
using Xunit;

namespace Sellaza.Core.Tests;

public class CommandLineTests
{
    [Fact]
    public void ParsesCommandsOptionsAndOperands()
    {
        var parsed = CommandLineParser.Parse(new[] { "status", "--ip", "127.0.0.1:5000", "-v", "--", "a", "-b" });

        Assert.Equal(new[] { "status" }, parsed.GetCommands());
        // The long name is looked up as "IP" but was given as "--ip", so the lookup is expected to
        // ignore case.
        Assert.Equal("127.0.0.1:5000", parsed.GetArg(longName: "IP").ValueOr("none"));
        Assert.True(parsed.GetArg('v').HasValue);
        Assert.False(parsed.GetArg('x').HasValue);
        // After "--", "-b" is an operand rather than an option, and the operands come back joined
        // by a space.
        Assert.Equal("a -b", parsed.GetMoreOperands().ValueOr("none"));
    }

    [Fact]
    public void GroupedFlagsGiveTheValueToTheLastLetterOnly()
    {
        var parsed = CommandLineParser.Parse(new[] { "-ab", "x" });

        Assert.Null(parsed.GetArg('a').ValueOr("none"));
        Assert.Equal("x", parsed.GetArg('b').ValueOr("none"));
    }

    [Fact]
    public void ArgumentTextQuotesAValueWithASpace()
    {
        Assert.Equal("--out \"my file\"", new Argument(ArgumentKind.Long, "out", "my file", 1).ToString());
        Assert.Equal("-o file", new Argument(ArgumentKind.Short, "o", "file", 1).ToString());
        Assert.Equal("a b", new Argument(ArgumentKind.More, null, "a b", 1).ToString());
    }

    [Theory]
    [InlineData("-")]
    [InlineData("-a-")]
    public void BadFlagsThrow(string flag)
        => Assert.Throws<FormatException>(() => CommandLineParser.Parse(new[] { flag }));
}
