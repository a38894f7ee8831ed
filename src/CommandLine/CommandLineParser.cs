/*
 * Turns an args array into a flat list of Argument objects. Parse drains the lazy, recursive
 * Interpret iterator into an array, so a FormatException thrown partway through the scan surfaces
 * from Parse itself. Each Interpret step classifies one token, yields one or more arguments, then
 * recurses past everything it consumed. It carries a 1-based count of emitted arguments as Index.
 * InterpretValue decides whether the following token is an option's value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Sellaza.Core.CommandLine
{
    public static class CommandLineParser
    {
        public static ParsedCommandLine Parse(string[] args)
        {
            return new ParsedCommandLine(Interpret(args, 0).ToArray());
        }
        
        private static IEnumerable<Argument> Interpret(string[] args, int position, int argIndex = 1)
        {
            if (args.Length <= position)
                yield break;
            
            var current = args[position];
            var consumedCount = 0;
            if (!current.StartsWith("-"))
            {
                yield return new Argument(ArgumentKind.Command, current, null, argIndex++);
                consumedCount = 1;
            }
            else if (current.StartsWith("--"))
            {
                // A bare "--" ends option parsing: all later tokens go to ToJoinedString with a
                // space separator as one More value, and nothing after them is interpreted.
                if (current.Length == 2)
                {
                    var value = args.Skip(position + 1).ToJoinedString(" ");
                    yield return new Argument(ArgumentKind.More, null, value, argIndex);
                    yield break;
                }

                var name = current.Substring(2);
                var argumentValue = InterpretValue(args, position + 1);
                consumedCount = (argumentValue == null) ? 1 : 2;
                yield return new Argument(ArgumentKind.Long, name, argumentValue, argIndex++);
            }
            else
            {
                // One dash groups short flags, and only the last letter may take the next token.
                // Example: "-vo out.txt build" yields v with no value at Index 1, o with value
                // out.txt at Index 2, then the command build at Index 3.
                var letters = current.Substring(1);
                if (letters.Length == 0)
                    throw new FormatException("\"-\" must be followed by letters or digits");

                consumedCount = 1;
                for (var i = 0; i < letters.Length; i++)
                {
                    var c = letters[i];
                    if (!char.IsLetterOrDigit(c))
                        throw new FormatException("\"-\" can only be followed by letters and digits");

                    var argumentValue = (i == letters.Length - 1) ? InterpretValue(args, position + 1) : null;
                    if (argumentValue != null)
                        consumedCount = 2;

                    yield return new Argument(ArgumentKind.Short, c.ToString(), argumentValue, argIndex++);
                }
            }

            foreach (var argument in Interpret(args, position + consumedCount, argIndex))
                yield return argument;
        }

        /// <summary>
        /// Returns null when there is no next token or it begins with a dash, so a token such as -5
        /// is read as another option, never as a value.
        /// </summary>
        private static string InterpretValue(string[] args, int position)
        {
            if (args.Length <= position)
                return null;

            if (args[position].StartsWith("-"))
                return null;

            return args[position];
        }
    }
}
