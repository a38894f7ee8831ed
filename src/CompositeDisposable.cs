/*
 * Collects disposables on a thread-safe stack and disposes all of them at once. DisposeWith
 * registers an item with a given composite.
 */
using System;
using System.Collections.Concurrent;

namespace Sellaza.Core;

public static class CompositeDisposableExtensions
{
    public static void DisposeWith(this IDisposable disposable, CompositeDisposable compositeDisposable)
    {
        compositeDisposable.Add(disposable);
    }
}

public sealed class CompositeDisposable : IDisposable
{
    private readonly ConcurrentStack<IDisposable> _disposables = new ConcurrentStack<IDisposable>();

    /// <summary>
    /// Items are pushed only when the array is non-null and has at least one element.
    /// </summary>
    public CompositeDisposable(params IDisposable[] disposables)
        => disposables.SomeNotEmpty().MatchSome(AddRange);

    public void Add(IDisposable disposable)
        => _disposables.Push(disposable);

    public void AddRange(IDisposable[] disposables)
        => _disposables.PushRange(disposables);

    public void Dispose()
    {
        // Items pop in reverse order of addition. An exception from one item is swallowed so the
        // remaining items are still disposed.
        while (_disposables.TryPop(out var d))
        {
            try
            {
                d.Dispose();
            }
            catch
            {
                // ignored
            }
        }
    }
}
