/*
 * Holds one parsed command-line token and rebuilds its text form. ToString gives the bare name for
 * a command and the raw value for the trailing More operand. For Short and Long options it gives a
 * dash-prefixed name with an optional value.
 */
using System;

namespace Sellaza.Core.CommandLine
{
    public class Argument
    {
        public Argument(ArgumentKind kind, string name, string value, int index)
        {
            Kind = kind;
            Name = name;
            Value = value;
            Index = index;
        }

        public ArgumentKind Kind { get; }
        public string Name { get; }
        public string Value { get; }
        public int Index { get; }

        public override string ToString()
        {
            // Example: a Long argument named out prints as --out "my file" when its value is my
            // file, as --out x when its value is x, and as plain --out when its value is null.
            string NameAndValue(string prefix)
            {
                if (Value == null)
                    return prefix + Name;

                if (!Value.Contains(" "))
                    return prefix + Name + " " + Value;

                return prefix + Name + " \"" + Value + "\"";
            }

            switch (Kind)
            {
                case ArgumentKind.Command:
                    return Name;
                case ArgumentKind.More:
                    return Value;
                case ArgumentKind.Short:
                    return NameAndValue("-");
                case ArgumentKind.Long:
                    return NameAndValue("--");
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
