/*
 * Provides a single shared ILog that ignores every message. The private constructor means callers
 * must use Instance.
 */
namespace Sellaza.Core;

public sealed class NullLog : ILog
{
    private NullLog() { }

    public static ILog Instance { get; } = new NullLog();

    public void Fail(string message, params object[] args) { }

    public void Error(string message, params object[] args) { }

    public void Warn(string message, params object[] args) { }

    public void Info(string message, params object[] args) { }

    public void Debug(string message, params object[] args) { }

    public void Trace(string message, params object[] args) { }
}
