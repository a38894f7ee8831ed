using System;
using Sellaza.Core.CommandLine;

namespace Sellaza.Core.Example;

/// <summary>
/// Parses its own arguments, e.g. "status --ip 127.0.0.1:5000 -v -- a b", and prints what they say.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        var parsed = CommandLineParser.Parse(args);

        foreach (var command in parsed.GetCommands())
            Console.WriteLine($"command: {command}");

        parsed.GetArg(longName: "ip").Match(
            ip => Console.WriteLine(ip.ToIpEndPointOption()
                .Map(endPoint => $"endpoint: {endPoint.Address} port {endPoint.Port}")
                .ValueOr($"no endpoint: {ip}")),
            () => Console.WriteLine("no --ip given"));

        parsed.GetMoreOperands().MatchSome(operands => Console.WriteLine($"operands: {operands}"));
    }
}
