/*
 * General Option helpers layered on the Optional library. They cover type-checked wrapping,
 * combining several options into tuples and unpacking those tuples in Map, and converting bools
 * and exceptions to and from Option. Several overloads come in eager and lazy pairs: the Func
 * forms of And, ThenSome and ValueOrThrow only call their delegate when it is needed.
 */
using Sellaza.Core.Optional;
using Sellaza.Core.Optional.Collections;
using Sellaza.Core.Optional.Unsafe;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using static Sellaza.Core.Optional.Option;

namespace Sellaza.Core
{
    public static class OptionExtensions
    {
        /// <summary>
        /// A null object fails the type test and gives None.
        /// </summary>
        public static Option<T> OfOptionType<T>(this object obj)
            => obj is T v ? Some(v) : None<T>();

        /// <summary>
        /// Builds a boxed Some or None factory for a type known only at run time; the reflection
        /// lookup happens once here, not on each call of the returned delegate.
        /// </summary>
        public static Func<object, object> CreateOptionFactory(this Type type)
        {
            // MakeGenericMethod is given one type argument, so the first method found under each
            // name must have exactly one type parameter.
            var somefactory = typeof(Option).GetMethods(BindingFlags.Static | BindingFlags.Public)
                .First(m => m.Name == nameof(Option.Some))
                .MakeGenericMethod(type);
            var nonefactory = typeof(Option).GetMethods(BindingFlags.Static | BindingFlags.Public)
                .First(m => m.Name == nameof(Option.None))
                .MakeGenericMethod(type);

            // IsInstanceOfType is false for null and for objects of other types, so both give a
            // boxed None of the given type.
            return (obj) => type.IsInstanceOfType(obj)
                ? somefactory.Invoke(null, obj.ToSingleItemArray())
                : nonefactory.Invoke(null, null);
        }

        /// <summary>
        /// Any exception from mapper becomes None and is discarded; a None input never calls
        /// mapper.
        /// </summary>
        public static Option<TTo> MapNoExcept<TFrom, TTo>(this Option<TFrom> option,
            Func<TFrom, TTo> mapper) =>
            option.FlatMap(x => {
                try
                {
                    // Qualified because this class shares the name OptionExtensions with the
                    // Optional library's class.
                    return Optional.OptionExtensions.Some(mapper(x));
                }
                catch { return Option.None<TTo>(); }
            });

        /// <summary>
        /// Gives null for None.
        /// </summary>
        public static T ValueOrNull<T>(this Option<T> op) where T : class => op.ValueOr(default(T));

        /// <summary>
        /// Runs the action only for Some and returns the same option, so it can sit in the middle
        /// of a chain.
        /// </summary>
        public static Option<T> Do<T>(this Option<T> op, Action<T> whenSome)
        {
            op.MatchSome(whenSome);
            return op;
        }

        /// <summary>
        /// Runs exactly one of the two actions, then returns the option unchanged.
        /// </summary>
        public static Option<T> Do<T>(this Option<T> op, Action<T> whenSome, Action whenNone)
        {
            op.Match(whenSome, whenNone);
            return op;
        }

        /// <summary>
        /// These Map overloads unpack the tuples built by And, so the mapping takes separate
        /// parameters instead of a tuple.
        /// </summary>
        public static Option<TResult> Map<T1, T2, TResult>(
            this Option<(T1, T2)> op,
            Func<T1, T2, TResult> mapping)
            => op.Map(x => mapping(x.Item1, x.Item2));

        public static Option<TResult> Map<T1, T2, T3, TResult>(
            this Option<(T1, T2, T3)> op,
            Func<T1, T2, T3, TResult> mapping) =>
            op.Map(x => mapping(x.Item1, x.Item2, x.Item3));

        public static Option<TResult> Map<T1, T2, T3, T4, TResult>(
            this Option<(T1, T2, T3, T4)> op,
            Func<T1, T2, T3, T4, TResult> mapping) =>
            op.Map(x => mapping(x.Item1, x.Item2, x.Item3, x.Item4));

        public static Option<TResult> Map<T1, T2, T3, T4, T5, TResult>(
            this Option<(T1, T2, T3, T4, T5)> op,
            Func<T1, T2, T3, T4, T5, TResult> mapping)
            => op.Map(x => mapping(x.Item1, x.Item2, x.Item3, x.Item4, x.Item5));

        public static Option<TResult> Map<T1, T2, T3, T4, T5, T6, TResult>(
            this Option<(T1, T2, T3, T4, T5, T6)> op,
            Func<T1, T2, T3, T4, T5, T6, TResult> mapping) => op.Map(x => mapping(
                x.Item1,
                x.Item2,
                x.Item3,
                x.Item4,
                x.Item5,
                x.Item6));

        /// <summary>
        /// Both options are already evaluated; the result is Some only when both are Some.
        /// </summary>
        public static Option<(T1, T2)> And<T1, T2>(this Option<T1> o1, Option<T2> o2) =>
            o1.FlatMap(v1 => o2.Map(v2 => (v1, v2)));

        /// <summary>
        /// o2 is invoked only when o1 has a value, so any work or side effects in it are skipped
        /// after a None.
        /// </summary>
        public static Option<(T1, T2)> And<T1, T2>(this Option<T1> o1, Func<Option<T2>> o2) =>
            o1.FlatMap(v1 => o2().Map(v2 => (v1, v2)));

        /// <summary>
        /// Flattens into a flat three-tuple instead of nesting ((T1, T2), T3), so the Map overloads
        /// above can unpack it; the next two overloads extend this to four and five.
        /// </summary>
        public static Option<(T1, T2, T3)> And<T1, T2, T3>(this Option<(T1, T2)> o1,
            Func<Option<T3>> o2) =>
            o1.FlatMap(v1 => o2().Map(v2 => (v1.Item1, v1.Item2, v2)));

        public static Option<(T1, T2, T3, T4)> And<T1, T2, T3, T4>(this Option<(T1, T2, T3)> o1,
            Func<Option<T4>> o2) =>
            o1.FlatMap(v1 => o2().Map(v2 => (v1.Item1, v1.Item2, v1.Item3, v2)));

        public static Option<(T1, T2, T3, T4, T5)> And<T1, T2, T3, T4, T5>(
            this Option<(T1, T2, T3, T4)> o1,
            Func<Option<T5>> o2) =>
            o1.FlatMap(v1 => o2().Map(v2 => (v1.Item1, v1.Item2, v1.Item3, v1.Item4, v2)));

        /// <summary>
        /// The second option is computed from the first value, and both values are kept.
        /// </summary>
        public static Option<(T1, T2)> And<T1, T2>(this Option<T1> o1, Func<T1, Option<T2>> o2) =>
            o1.FlatMap(v1 => o2(v1).Map(v2 => (v1, v2)));

        public static Option<(T1, T2, T3)> And<T1, T2, T3>(
            this          Option<T1> o1,
            Option<T2> o2,
            Option<T3> o3)
        {
            // Eager form: every option is already evaluated, and any None makes the whole result
            // None.
            if (!o1.HasValue || !o2.HasValue || !o3.HasValue)
                return None<(T1, T2, T3)>();

            return Some((o1.ValueOrFailure(), o2.ValueOrFailure(), o3.ValueOrFailure()));
        }

        public static Option<(T1, T2, T3, T4)> And<T1, T2, T3, T4>(
            this Option<T1> o1,
            Option<T2> o2,
            Option<T3> o3,
            Option<T4> o4)
        {
            if (!o1.HasValue || !o2.HasValue || !o3.HasValue || !o4.HasValue)
                return None<(T1, T2, T3, T4)>();

            return Some((o1.ValueOrFailure(), o2.ValueOrFailure(), o3.ValueOrFailure(), o4.ValueOrFailure()));
        }

        public static Option<(T1, T2, T3, T4, T5)> And<T1, T2, T3, T4, T5>(
            this Option<T1> o1,
            Option<T2> o2,
            Option<T3> o3,
            Option<T4> o4,
            Option<T5> o5)
        {
            if (!o1.HasValue || !o2.HasValue || !o3.HasValue || !o4.HasValue || !o5.HasValue)
                return None<(T1, T2, T3, T4, T5)>();

            return Some((o1.ValueOrFailure(), o2.ValueOrFailure(), o3.ValueOrFailure(), o4.ValueOrFailure(), o5.ValueOrFailure()));
        }

        public static Option<(T1, T2, T3, T4, T5, T6)> And<T1, T2, T3, T4, T5, T6>(
            this Option<T1> o1,
            Option<T2> o2,
            Option<T3> o3,
            Option<T4> o4,
            Option<T5> o5,
            Option<T6> o6)
        {
            if (!o1.HasValue || !o2.HasValue || !o3.HasValue || !o4.HasValue || !o5.HasValue || !o6.HasValue)
                return None<(T1, T2, T3, T4, T5, T6)>();

            return Some((o1.ValueOrFailure(), o2.ValueOrFailure(), o3.ValueOrFailure(), o4.ValueOrFailure(), o5.ValueOrFailure(), o6.ValueOrFailure()));
        }

        /// <summary>
        /// The value is evaluated even when the condition is false.
        /// </summary>
        public static Option<T> ThenSome<T>(this bool condition, T value) =>
            condition ? Some(value) : None<T>();

        /// <summary>
        /// lazyValue is only called when the condition is true.
        /// </summary>
        public static Option<T> ThenSome<T>(this bool condition, Func<T> lazyValue) =>
            condition ? Some(lazyValue()) : None<T>();

        public static T ValueOrThrow<T>(
            this Option<T> option,
            Exception      ex)
        {
            // The same exception instance is thrown on each call that finds None.
            if (!option.HasValue)
                throw ex;

            return option.Value;
        }

        public static T ValueOrThrow<T>(
            this Option<T> option,
            Func<Exception> ex)
        {
            // The factory is only called on None, so a fresh exception is built per failure.
            if (!option.HasValue)
                throw ex();

            return option.Value;
        }

        /// <summary>
        /// Gives the value, or throws the exception carried in the None.
        /// </summary>
        public static T ValueOrThrow<T>(this Option<T, Exception> option) =>
            option.Match(v => v, ex => { throw ex; });

        /// <summary>
        /// An exception from mapFunc becomes None carrying that exception; an earlier None passes
        /// through without calling mapFunc, so the first failure is kept.
        /// </summary>
        public static Option<TOut, Exception> MapCatch<TIn, TOut>(
            this Option<TIn, Exception> option,
            Func<TIn, TOut>             mapFunc) =>
            option.FlatMap(value => {
                try
                {
                    return Option.Some<TOut, Exception>(mapFunc(value));
                }
                catch (Exception ex)
                {
                    return Option.None<TOut, Exception>(ex);
                }
            });

        /// <summary>
        /// Runs the action for its side effect and keeps the original value when it succeeds.
        /// </summary>
        public static Option<T, Exception> MapCatch<T>(
            this Option<T, Exception> option,
            Action<T>                 match) =>
            option.FlatMap(value => {
                try
                {
                    match(value);
                    return Option.Some<T, Exception>(value);
                }
                catch (Exception ex)
                {
                    return Option.None<T, Exception>(ex);
                }
            });

        public static Option<T> NoneWhen<T>(this Option<T> option, Func<T, bool> predicate) {
            // The null check comes first, so a null predicate throws even when the option is
            // already None.
            if (predicate == null)
                throw new ArgumentNullException(nameof(predicate));

            if (!option.HasValue)
                return option;

            return predicate(option.Value) ? None<T>() : option;
        }

        /// <summary>
        /// Applys a succession of functions to element of the sequence until the first returns a Some value or no values are left
        /// in a monadic fashion.
        /// </summary>
        public static IEnumerable<Option<TResult>> FirstChooice<TSource, TResult>(
            this IEnumerable<TSource>                     seq,
            params Func<TSource, Option<TResult>>[] chooices) {
            // Yields exactly one result per source element, lazily: the choices are tried in
            // order, and later ones are skipped once one gives Some. With choices f and g, an
            // element where f gives None and g gives Some(5) yields Some(5).
            foreach (var element in seq) {
                var found = false;
                foreach (var chooice in chooices) {
                    var r = chooice(element);
                    if (r.HasValue) {
                        yield return r;
                        found = true;
                        break;
                    }
                }

                // Elements no choice can handle still yield None, so output positions line up with
                // the input.
                if (!found)
                    yield return None<TResult>();
            }
        }

        public static Option<int> IndexOfFirstOption<T>(
            this IEnumerable<T> elements,
            Predicate<T> predicate)
        {
            // Non-matching elements map to -1 and the first non-negative index is taken; for ["a",
            // "b"] with a predicate matching "b" this gives Some(1), and no match gives None.
            return elements.Select((e, i) => predicate(e) ? i : -1)
                .FirstOrNone(i => i >= 0);
        }

        /// <summary>
        /// None entries are dropped before joining; [Some("a"), None, Some("b")] with "," gives
        /// Some("a,b"), and an empty joined string gives None.
        /// </summary>
        public static Option<string> JoinSomeNotEmpty(this IEnumerable<Option<string>> seq, string seperator)
            => string.Join(seperator, seq.WhereSome())
                .SomeWhen(s => !string.IsNullOrEmpty(s));
    }
}
