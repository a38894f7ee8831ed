/*
 * Option<T> pairs a presence flag with a value and exposes the value only through Map, FlatMap,
 * Filter, the Match family and ValueOr, each of which checks the flag before calling its delegate.
 * Option<T, TException> carries an exception in place of the value, and its Match and FlatMap pass
 * that exception along.
 */
using System;

namespace Sellaza.Core.Optional;

/// <summary>
/// A value that may be missing. The default instance is None.
/// </summary>
public readonly struct Option<T>
{
    internal Option(bool hasValue, T value)
    {
        HasValue = hasValue;
        Value = value;
    }

    public bool HasValue { get; }

    /// <summary>
    /// Internal, so callers outside the assembly reach the value only through Match, Map or
    /// ValueOr, which check HasValue first.
    /// </summary>
    internal T Value { get; }

    public Option<TResult> Map<TResult>(Func<T, TResult> mapping)
        => HasValue ? Option.Some(mapping(Value)) : Option.None<TResult>();

    public Option<TResult> FlatMap<TResult>(Func<T, Option<TResult>> mapping)
        => HasValue ? mapping(Value) : Option.None<TResult>();

    public Option<T> Filter(Func<T, bool> predicate)
        => HasValue && predicate(Value) ? this : Option.None<T>();

    public void Match(Action<T> some, Action none)
    {
        if (HasValue) some(Value);
        else none();
    }

    public void MatchSome(Action<T> some)
    {
        if (HasValue) some(Value);
    }

    public void MatchNone(Action none)
    {
        if (!HasValue) none();
    }

    public T ValueOr(T alternative) => HasValue ? Value : alternative;
}

/// <summary>
/// A value, or the exception that stands in its place.
/// </summary>
public readonly struct Option<T, TException>
{
    private readonly bool _hasValue;
    private readonly T _value;
    private readonly TException _exception;

    internal Option(bool hasValue, T value, TException exception)
    {
        _hasValue = hasValue;
        _value = value;
        _exception = exception;
    }

    public TResult Match<TResult>(Func<T, TResult> some, Func<TException, TResult> none)
        => _hasValue ? some(_value) : none(_exception);

    /// <summary>
    /// A None result keeps the original exception, so a chain of FlatMaps stops at the first
    /// failure and still reports it.
    /// </summary>
    public Option<TResult, TException> FlatMap<TResult>(Func<T, Option<TResult, TException>> mapping)
        => _hasValue ? mapping(_value) : Option.None<TResult, TException>(_exception);
}
