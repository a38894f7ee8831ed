/*
 * Exercises the Option helpers: building, combining with And, filtering, and the unwrappers that
 * throw. Also covers the factory made from a Type, the Map variants that turn an exception into
 * None or into a carried exception, and FirstChooice's choice for each element.
 */
using System;
using System.Linq;
using Sellaza.Core.Optional;
using Sellaza.Core.Optional.Collections;
using Sellaza.Core.Optional.Unsafe;
using Xunit;

namespace Sellaza.Core.Tests;

public class OptionTests
{
    [Fact]
    public void MakesMapsCombinesAndUnwraps()
    {
        // And pairs the two values only when both are Some, and the two-argument Map receives them
        // as a and b: 2 + 3 = 5.
        var sum = Option.Some(2).And(() => "3".SomeNotNull()).Map((a, b) => a + int.Parse(b));
        Assert.Equal(5, sum.ValueOrFailure());
        Assert.Equal(5, sum.ValueOrThrow(new InvalidOperationException()));
        Assert.False(Option.Some(1).And(Option.None<int>(), Option.Some(3)).HasValue);
        Assert.Null(((string)null).SomeNotNull().ValueOrNull());
        // 4 > 3 keeps the value, and 4 > 5 is false, so NoneWhen leaves it Some and the result is
        // 4.
        Assert.Equal(4, 4.SomeWhen(x => x > 3).NoneWhen(x => x > 5).ValueOr(0));
        Assert.Equal(2, new[] { 5, 6, 7 }.IndexOfFirstOption(x => x == 7).ValueOr(-1));
        Assert.Equal(6, new[] { 5, 6 }.FirstOrNone(x => x > 5).ValueOr(0));
        Assert.Equal("a-b", new[] { "a".Some(), Option.None<string>(), "b".Some() }.JoinSomeNotEmpty("-").ValueOr(""));
        Assert.Equal("x", true.ThenSome("x").ValueOr(""));
        Assert.Equal("x", ((object)"x").OfOptionType<string>().ValueOr(""));
        var seen = 0;
        Option.Some(3).Do(v => seen = v);
        Assert.Equal(3, seen);
    }

    [Fact]
    public void ValueOrFailureAndValueOrThrowThrowOnNone()
    {
        Assert.Throws<InvalidOperationException>(() => Option.None<int>().ValueOrFailure());
        Assert.Throws<TimeoutException>(() => Option.None<int>().ValueOrThrow(() => new TimeoutException()));
        // The null predicate is rejected even on None, so the check does not depend on whether a
        // value is present.
        Assert.Throws<ArgumentNullException>(() => Option.None<int>().NoneWhen(null));
    }

    [Fact]
    public void OptionFactoryGivesSomeForItsTypeAndNoneForOthers()
    {
        var factory = typeof(string).CreateOptionFactory();

        Assert.Equal(Option.Some("a"), factory("a"));
        // An object that is not a string gives None, and so does null.
        Assert.Equal(Option.None<string>(), factory(3));
        Assert.Equal(Option.None<string>(), factory(null));
    }

    [Fact]
    public void MapNoExceptAndMapCatchTurnExceptionsIntoNone()
    {
        Assert.False(Option.Some("x").MapNoExcept(int.Parse).HasValue);

        // MapCatch keeps the FormatException from int.Parse, and ValueOrThrow rethrows that
        // exception later.
        var caught = Option.Some<string, Exception>("x").MapCatch(int.Parse);
        Assert.Throws<FormatException>(() => caught.ValueOrThrow());
        Assert.Equal(7, Option.Some<string, Exception>("7").MapCatch(int.Parse).ValueOrThrow());
        Assert.Throws<ArgumentException>(() =>
            Option.Some<int, Exception>(1).MapCatch(v => throw new ArgumentException()).ValueOrThrow());
    }

    [Fact]
    public void FirstChooiceGivesOneResultPerElement()
    {
        var results = new[] { "1", "b", "c" }.FirstChooice(
            s => int.TryParse(s, out var n).ThenSome(n),
            s => (s == "b").ThenSome(20));

        // "1" parses to 1; "b" fails the parse and falls to the second chooser, which gives 20;
        // "c" matches neither, so its None reads as -1.
        Assert.Equal(new[] { 1, 20, -1 }, results.Select(r => r.ValueOr(-1)));
    }

    [Fact]
    public void JoinSomeNotEmptyIsNoneWhenNothingIsJoined()
        => Assert.False(new[] { Option.None<string>(), "".Some() }.JoinSomeNotEmpty("").HasValue);
}
