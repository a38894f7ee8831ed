/*
 * Holds the latest value from a source observable and replays it to new subscribers.
 */
using System;
using System.Reactive.Subjects;

namespace Sellaza.Core;

public class ReadOnlyObservableProperty<T>
    : IReadOnlyObservableProperty<T>, IObservable<T>, IDisposable
{
    public ReadOnlyObservableProperty(T seed, IObservable<T> observable)
    {
        _subject = new BehaviorSubject<T>(seed);
        // The source is subscribed right away. Value returns the seed until the source emits, and
        // a new subscriber first receives the current value.
        _subscription = observable.Subscribe(_subject);
    }

    public IDisposable Subscribe(IObserver<T> observer)
        => _subject.Subscribe(observer);

    public T Value => _subject.Value;

    private readonly BehaviorSubject<T> _subject;
    private readonly IDisposable _subscription;

    /// <summary>
    /// The source subscription is disposed before the subject, so nothing is pushed into a disposed
    /// subject.
    /// </summary>
    public void Dispose()
    {
        _subscription?.Dispose();
        _subject?.Dispose();
    }
}
