/*
 * Lifts a plain value into an Option: always Some, Some only when not null, or Some only when the
 * predicate accepts it, otherwise None. The predicate runs once, at the call.
 */
using System;

namespace Sellaza.Core.Optional;

public static class OptionExtensions
{
    public static Option<T> Some<T>(this T value) => Option.Some(value);

    public static Option<T> SomeNotNull<T>(this T value)
        => value == null ? Option.None<T>() : Option.Some(value);

    public static Option<T> SomeWhen<T>(this T value, Func<T, bool> predicate)
        => predicate(value) ? Option.Some(value) : Option.None<T>();
}
