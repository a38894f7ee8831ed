/*
 * Wraps an observable as a read-only property that starts at the given seed value.
 */
using System;

namespace Sellaza.Core;

public static class ObservablePropertyExtensions
{
    public static IReadOnlyObservableProperty<T> ToReadOnlyObservableProperty<T>(this IObservable<T> observable, T seed)
        => new ReadOnlyObservableProperty<T>(seed, observable);
}
