namespace Sellaza.Core;

/// <summary>
/// A log that the caller hands in; NullLog discards everything.
/// </summary>
public interface ILog
{
    void Fail(string message, params object[] args);

    void Error(string message, params object[] args);

    void Warn(string message, params object[] args);

    void Info(string message, params object[] args);

    void Debug(string message, params object[] args);

    void Trace(string message, params object[] args);
}
