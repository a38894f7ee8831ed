/*
 * Answers queries over an already parsed Argument array by scanning it in argument order; it never
 * modifies the array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sellaza.Core.Optional;

namespace Sellaza.Core.CommandLine
{
    public class ParsedCommandLine
    {
        private readonly Argument[] _arguments;

        public ParsedCommandLine(Argument[] arguments)
        {
            _arguments = arguments;
        }

        public Option<string> GetMoreOperands()
        {
            // FirstOrDefault yields null when no More argument exists; SomeNotNull wraps that
            // result before Map takes its Value.
            var option = _arguments.FirstOrDefault(a => a.Kind == ArgumentKind.More).SomeNotNull();
            return option.Map(a => a.Value);
        }

        public IEnumerable<string> GetCommands()
        {
            return _arguments
                .Where(a => a.Kind == ArgumentKind.Command)
                .Select(a => a.Name);
        }

        /// <summary>
        /// Either name may match, and the first matching argument in order wins. Names compare
        /// case-insensitively by default, so -V matches shortName 'v'. A flag given without a value
        /// returns its null Value wrapped by Some. None means no match, which is also the result
        /// when both names are null.
        /// </summary>
        public Option<string> GetArg(char? shortName = null, string longName = null, IEqualityComparer<string> comparer = null)
        {
            comparer = comparer ?? StringComparer.OrdinalIgnoreCase;
            foreach (var argument in _arguments)
            {
                var matchShort = shortName != null && argument.Kind == ArgumentKind.Short && comparer.Equals(argument.Name, shortName.ToString());
                var matchLong = longName != null && argument.Kind == ArgumentKind.Long && comparer.Equals(argument.Name, longName);
                if (matchShort || matchLong)
                    return argument.Value.Some();
            }
            return Option.None<string>();
        }
    }
}
