/*
 * Wraps the predicate in a lambda and hands it to FirstOption, so the first element it accepts
 * comes back as an Option.
 */
using System;
using System.Collections.Generic;

namespace Sellaza.Core.Optional.Collections;

public static class OptionCollectionExtensions
{
    public static Option<T> FirstOrNone<T>(this IEnumerable<T> source, Func<T, bool> predicate)
        => source.FirstOption(item => predicate(item));
}
