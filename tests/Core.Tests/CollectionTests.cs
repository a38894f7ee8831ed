/*
 * Checks the option-returning collection helpers: out-of-range indexes, missing keys and absent
 * elements come back as None instead of throwing. Also checks how an array deconstructs into its
 * first element and the rest.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Sellaza.Core.Optional;
using Xunit;

namespace Sellaza.Core.Tests;

public class CollectionTests
{
    [Fact]
    public void ReadsCollectionsWithoutThrowing()
    {
        var (first, tail) = new[] { "a", "b", "c" };
        Assert.Equal("a", first);
        Assert.Equal(new[] { "b", "c" }, tail);

        var array = new[] { 1, 2 };
        Assert.Equal(2, array.GetOption(1).ValueOr(0));
        Assert.False(array.GetOption(2).HasValue);
        // GetOptions is None as soon as any one index is out of range; here index 2 is past the
        // end of a two-element array.
        Assert.False(array.GetOptions(0, 2).HasValue);
        Assert.False(array.GetOption(-1).HasValue);
        Assert.False(array.GetOptions(-1, 0).HasValue);
        Assert.False(array.SomeNotNull().GetOption(-1).HasValue);
        Assert.Equal((1, 2), array.GetOptions(0, 1).ValueOr((0, 0)));
        Assert.False(new int[0].SomeNotEmpty().HasValue);

        // SelectNotNull drops the null, ConcatOne appends a second "b", and Distinct removes it,
        // leaving a, b.
        Assert.Equal(new[] { "a", "b" }, new[] { "a", null, "b" }.SelectNotNull(s => s).ConcatOne("b").Distinct());
        Assert.Equal(new[] { 1, 2 }, new[] { 1.Some(), 2.Some() }.WhenAllNotNone().ValueOr(new int[0]));
        Assert.False(new[] { 1.Some(), Option.None<int>() }.Reduce().HasValue);
        Assert.Equal(2, new[] { Option.None<int>(), 2.Some() }.FirstSome().ValueOr(0));
        Assert.Equal(new[] { 2 }, new[] { Option.None<int>(), 2.Some() }.WhereSome());
        Assert.Equal(3, new[] { 1, 3 }.FirstOption(x => x > 1).ValueOr(0));

        IDictionary<string, int> dict = new Dictionary<string, int> { ["a"] = 1 };
        Assert.Equal(1, dict.GetOptional("a").ValueOr(0));
        // A null key gives None here rather than the ArgumentNullException a Dictionary lookup
        // raises.
        Assert.False(new Dictionary<string, int>().GetOptionalValue(null).HasValue);
        var concurrent = new ConcurrentDictionary<string, int>();
        // TryAddThenSome is Some only when the key was added; the second add of "a" fails, and the
        // removal returns the first value, 1.
        Assert.True(concurrent.TryAddThenSome("a", 1).HasValue);
        Assert.False(concurrent.TryAddThenSome("a", 2).HasValue);
        Assert.Equal(1, concurrent.TryRemoveThenSome("a").ValueOr(0));

        var lookup = new[] { "ab", "ac" }.ToLookup(s => s[0]);
        Assert.Equal(2, lookup.GetOptional('a').ValueOr(new string[0]).Length);
        Assert.False(lookup.GetOptional('z').HasValue);
    }

    [Fact]
    public void AnEmptyArrayDeconstructsToNullAndAnEmptyTail()
    {
        var (first, tail) = new string[0];
        Assert.Null(first);
        Assert.Empty(tail);
    }
}
