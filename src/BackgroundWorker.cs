using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace Sellaza.Core;

/// <summary>
/// Runs at most one background task at a time. Start, stop and restart all take a one-slot
/// semaphore, so they never interleave.
/// </summary>
public class BackgroundWorker
{
    private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1);

    private CancellationTokenSource _cts;

    private ConfiguredTaskAwaitable _activeAwaitable;

    public Func<CancellationToken, Task> DefaultFunc { get; set; }

    /// <summary>
    /// Is the background task currently active?
    /// </summary>
    public bool IsActive => _cts != null;

    /// <summary>
    /// Constructs a BackgroundWorker with a default start task.
    /// </summary>
    /// <param name="defaultFunc">The default task.</param>
    public BackgroundWorker(Func<CancellationToken, Task> defaultFunc = null)
    {
        DefaultFunc = defaultFunc;
    }

    /// <summary>
    /// Starts the given task asynchronously.  If the worker is already active, the task is not started.
    /// </summary>
    /// <param name="func">The task to run</param>
    public async Task StartAsync(Func<CancellationToken, Task> func = null, CancellationToken ct = default)
    {
        await _semaphore.WaitAsync(ct);
        try
        {
            StartImpl(func);
        }
        finally
        {
            _semaphore.Release();
        }
    }

    /// <summary>
    /// Callers must hold the semaphore. A given func replaces DefaultFunc, so later restarts rerun
    /// the most recently started task.
    /// </summary>
    private void StartImpl(Func<CancellationToken, Task> func = null)
    {
        var funcToRun = func ?? DefaultFunc;
        if (IsActive || funcToRun == null) return;
        DefaultFunc = funcToRun;
        _cts = new CancellationTokenSource();
        // The continuation clears _cts whenever the task ends, whether it completes, faults or is
        // cancelled, so IsActive then turns false.
        _activeAwaitable = Task
            .Run(() => DefaultFunc.Invoke(_cts.Token), _cts.Token)
            .ContinueWith(_ => { _cts = null; })
            .ConfigureAwait(false);
    }

    /// <summary>
    /// Stops the current background task, if active.  If not active, this function does nothing.
    /// </summary>
    public async Task StopAsync(CancellationToken ct = default)
    {
        await _semaphore.WaitAsync(ct);
        try
        {
            await StopImpl();
        }
        finally
        {
            _semaphore.Release();
        }
    }

    private async Task StopImpl()
    {
        if (!IsActive) return;
        // Cancellation is cooperative: the await below returns only once the task has ended and
        // its continuation has run.
        _cts?.Cancel();
        await _activeAwaitable;
        _cts = null;
    }

    /// <summary>
    /// Stops the current task and starts the default task.
    /// </summary>
    public async Task RestartAsync(CancellationToken ct = default)
    {
        await _semaphore.WaitAsync(ct);
        try
        {
            if (IsActive)
            {
                await StopImpl();
            }

            // Starts DefaultFunc even if nothing was running. If DefaultFunc is null, nothing
            // starts.
            StartImpl();
        }
        finally
        {
            _semaphore.Release();
        }
    }

    /// <summary>
    /// Unlike RestartAsync, does nothing while the worker is idle.
    /// </summary>
    public async Task RestartIfRunningAsync(CancellationToken ct = default)
    {
        await _semaphore.WaitAsync(ct);
        try
        {
            if (IsActive)
            {
                await StopImpl();
                StartImpl();
            }
        }
        finally
        {
            _semaphore.Release();
        }
    }
}
