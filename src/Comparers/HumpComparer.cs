/*
 * Orders strings for a search term in three tiers. Strings that start with the term come first,
 * then strings whose uppercase letters, joined, start with it. Everything else falls back to plain
 * comparison under the same StringComparison.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Sellaza.Core.Comparers
{
    public class HumpComparer : IComparer<string>
    {
        private readonly string _search;
        private readonly StringComparison _stringComparision;

        public HumpComparer(string search, StringComparison stringComparision = StringComparison.OrdinalIgnoreCase)
        {
            _search = search;
            _stringComparision = stringComparision;
        }

        public int Compare(string x, string y)
        {
            var xStartsWith = x.StartsWith(_search, _stringComparision);
            var yStartsWith = y.StartsWith(_search, _stringComparision);
            if (xStartsWith && !yStartsWith)
                return -1;
            if (!xStartsWith && yStartsWith)
                return 1;

            // Reached when both strings or neither start with the term. Example with term "fb" and
            // the default ignore-case comparison: FooBar has capitals "FB", so it sorts before
            // Fable, whose capitals are only "F".
            var xUpper = string.Concat(x.Where(char.IsUpper));
            var yUpper = string.Concat(y.Where(char.IsUpper));

            var xUpperStartsWith = xUpper.StartsWith(_search, _stringComparision);
            var yUpperStartsWith = yUpper.StartsWith(_search, _stringComparision);
            if (xUpperStartsWith && !yUpperStartsWith)
                return -1;
            if (!xUpperStartsWith && yUpperStartsWith)
                return 1;

            return string.Compare(x, y, _stringComparision);
        }
    }
}
