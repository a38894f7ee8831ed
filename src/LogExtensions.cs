/*
 * Writes trace log entries as Option or observable values pass through, and hands back the same
 * value for chaining.
 */
using System;
using System.Reactive.Linq;
using Sellaza.Core.Optional;

namespace Sellaza.Core;

public static class LogExtensions
{
    /// <summary>
    /// Only one of the two messages is written, depending on whether the option has a value.
    /// </summary>
    public static Option<T> Trace<T>(this Option<T> option, ILog log, Func<T, string> logSome, string logNone)
    {
        option.Match(v => log.Trace(logSome(v)), () => log.Trace(logNone));
        return option;
    }
    
    public static Option<T> TraceSome<T>(this Option<T> option, ILog log, Func<T, string> logMessage)
    {
        option.MatchSome(v => log.Trace(logMessage(v)));
        return option;
    }

    public static Option<T> TraceNone<T>(this Option<T> option, ILog log, string logMessage)
    {
        option.MatchNone(() => log.Trace(logMessage));
        return option;
    }
    
    /// <summary>
    /// Do runs once for each item and for each subscription, and only after something subscribes.
    /// </summary>
    public static IObservable<T> LogTrace<T>(this IObservable<T> observable, ILog log, Func<T, string> logMessage)
        => observable.Do(item => log.Trace(logMessage(item)));
}
