/*
 * Names the four kinds an Argument can have; Long prints with two dashes, Short with one.
 */
namespace Sellaza.Core.CommandLine
{
    public enum ArgumentKind
    {
        Command,
        More,
        Short,
        Long
    }
}
