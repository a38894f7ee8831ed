/*
 * Drives BackgroundWorker through start, stop and restart sequences, and checks
 * CompositeDisposable's reverse-order disposal, the read-only property built from a Subject, the
 * Safe observer calls and the logging helpers. Each work function releases a semaphore when it
 * begins, so a successful five-second wait proves that a run really started.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using Disposable = System.Reactive.Disposables.Disposable;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace Sellaza.Core.Tests;

public class ReactiveTests
{
    [Fact]
    public async Task BackgroundWorkerStartsStopsAndRestarts()
    {
        var started = new SemaphoreSlim(0);
        var otherRan = false;
        // Each run releases the semaphore once and then waits until its token is cancelled, so it
        // ends only when the worker stops or restarts it.
        Func<CancellationToken, Task> work = ct => { started.Release(); return Task.Delay(Timeout.Infinite, ct); };
        var worker = new BackgroundWorker();

        // Restarting a worker that was never started is expected to do nothing and leave it idle.
        await worker.RestartIfRunningAsync();
        Assert.False(worker.IsActive);

        await worker.StartAsync(work);
        Assert.True(await started.WaitAsync(5000));
        // A second StartAsync while the first run is still going is expected to be ignored:
        // otherRan is still false at the end.
        await worker.StartAsync(_ => Task.FromResult(otherRan = true));
        Assert.True(worker.IsActive);

        await worker.RestartIfRunningAsync();
        Assert.True(await started.WaitAsync(5000));
        await worker.StopAsync();
        Assert.False(worker.IsActive);

        // RestartAsync after a stop starts again with the first work, which releases the semaphore
        // once more.
        await worker.RestartAsync();
        Assert.True(worker.IsActive);
        Assert.True(await started.WaitAsync(5000));
        await worker.StopAsync();
        Assert.False(otherRan);
    }

    [Fact]
    public async Task BackgroundWorkerTurnsIdleWhenTheTaskEnds()
    {
        var worker = new BackgroundWorker(_ => Task.CompletedTask);
        await worker.StartAsync();

        // Polls at most 100 times, 10 ms apart (about one second), for the worker to go idle after
        // its task finishes.
        for (var i = 0; i < 100 && worker.IsActive; i++)
            await Task.Delay(10);

        Assert.False(worker.IsActive);
    }

    [Fact]
    public void CompositeDisposableDisposesInReverseOrderPastAThrowingItem()
    {
        var order = new List<int>();
        var composite = new CompositeDisposable(Disposable.Create(() => order.Add(1)));
        Disposable.Create(() => throw new InvalidOperationException()).DisposeWith(composite);
        Disposable.Create(() => order.Add(3)).DisposeWith(composite);

        // Disposal runs item 3, then the throwing item, then item 1. The exception neither stops
        // item 1 nor escapes Dispose, and the second Dispose adds nothing.
        composite.Dispose();
        composite.Dispose();

        Assert.Equal(new[] { 3, 1 }, order);
    }

    [Fact]
    public void ReadOnlyPropertyHoldsTheLatestValue()
    {
        var subject = new Subject<int>();
        var property = subject.ToReadOnlyObservableProperty(5);
        Assert.Equal(5, property.Value);

        subject.OnNext(7);
        var seen = 0;
        // A subscriber added after the 7 still receives it at once, because the property gives new
        // subscribers its latest value.
        property.Subscribe(v => seen = v);

        Assert.Equal(7, property.Value);
        Assert.Equal(7, seen);

        ((IDisposable)property).Dispose();
        // Disposing the property unsubscribes it from the subject, so the later OnNext reaches no
        // one and does not throw.
        Assert.False(subject.HasObservers);
        subject.OnNext(8);
    }

    [Fact]
    public void SafeObserverCallsReturnWhatTheObserverThrew()
    {
        IObserver<int> observer = new ThrowingObserver();

        // Each Safe call returns the exception its observer threw, as Some; a Subject with no
        // observers throws nothing, which gives None.
        Assert.IsType<InvalidOperationException>(observer.OnNextSafe(1).ValueOr(null));
        Assert.IsType<TimeoutException>(observer.OnErrorSafe(new Exception()).ValueOr(null));
        Assert.IsType<FormatException>(observer.OnCompletedSafe().ValueOr(null));
        Assert.False(new Subject<int>().OnNextSafe(1).HasValue);
    }

    [Fact]
    public void LogsThroughOptionsAndObservables()
    {
        var log = new ListLog();

        // TraceSome logs on Some, TraceNone stays silent on Some, and NullLog drops its message,
        // which leaves exactly the five expected lines.
        Optional.Option.Some(2).Trace(log, v => $"some {v}", "none").TraceSome(log, v => "again").TraceNone(log, "not logged");
        Optional.Option.None<int>().Trace(log, v => "not logged", "none");
        Observable.Range(1, 2).LogTrace(log, v => $"item {v}").Subscribe();
        Optional.Option.Some(1).TraceSome(NullLog.Instance, v => "dropped");

        Assert.Equal(new[] { "some 2", "again", "none", "item 1", "item 2" }, log.Lines);
    }

    private sealed class ThrowingObserver : IObserver<int>
    {
        public void OnNext(int value) => throw new InvalidOperationException();
        public void OnError(Exception error) => throw new TimeoutException();
        public void OnCompleted() => throw new FormatException();
    }

    private sealed class ListLog : ILog
    {
        public List<string> Lines { get; } = new List<string>();
        public void Fail(string message, params object[] args) => Lines.Add("fail " + message);
        public void Error(string message, params object[] args) => Lines.Add("error " + message);
        public void Warn(string message, params object[] args) => Lines.Add("warn " + message);
        public void Info(string message, params object[] args) => Lines.Add("info " + message);
        public void Debug(string message, params object[] args) => Lines.Add("debug " + message);
        public void Trace(string message, params object[] args) => Lines.Add(message);
    }
}
