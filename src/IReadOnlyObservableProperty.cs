using System;

namespace Sellaza.Core;

/// <summary>
/// An observable whose latest value can be read at any time.
/// </summary>
public interface IReadOnlyObservableProperty<out T> : IObservable<T>
{
    T Value { get; }
}
