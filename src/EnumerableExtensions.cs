/*
 * Sequence helpers, most of which move between sequences and Option. WhenAllNotNone and Reduce are
 * all-or-nothing: one None makes the whole result None. FirstOption and FirstSome stop at the
 * first hit, and WhereSome keeps only the present values.
 */
using Sellaza.Core.Optional;
using Sellaza.Core.Optional.Unsafe;
using System;
using System.Collections.Generic;
using System.Linq;
using static Sellaza.Core.Optional.Option;

namespace Sellaza.Core
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Appends one item after the source.
        /// </summary>
        public static IEnumerable<T> ConcatOne<T>(
            this IEnumerable<T> source,
            T                   item) =>
            source.Concat(item.ToSingleItemEnumerable());

        public static IEnumerable<TResult> SelectNotNull<TSource, TResult>(
            this IEnumerable<TSource> source,
            Func<TSource, TResult> selector)
            where TResult : class =>
            source.Select(selector).Where(x => x != null);

        /// <summary>
        /// A null sequence becomes an empty array; otherwise ToArray builds a new array.
        /// </summary>
        public static T[] ToEmptyWhenNull<T>(this IEnumerable<T> array) =>
            array?.ToArray() ?? new T[0];

        /// <summary>
        /// Null and empty sequences both give None, so callers never receive an empty array inside
        /// Some.
        /// </summary>
        public static Option<T[]> SomeNotEmpty<T>(this IEnumerable<T> items) =>
            ToEmptyWhenNull(items).SomeWhen(a => a.Length > 0);

        public static Option<T[]> WhenAllNotNone<T>(this IEnumerable<Option<T>> elements)
        {
            // An array is reused as is, so the Any check and the Select below do not enumerate a
            // one-shot sequence twice.
            var options = elements as Option<T>[] ?? elements.ToArray();
            // Every element is read before deciding; Reduce gives the same result but stops at the
            // first None.
            if (options.Any(e => !e.HasValue))
                return None<T[]>();

            return Some(
                options.Select(e => e.ValueOrFailure())
                    .ToArray());
        }

        /// <summary>
        /// Stops enumerating at the first item that matches, and gives None when the sequence has
        /// no match.
        /// </summary>
        public static Option<T> FirstOption<T>(this IEnumerable<T> elements, Predicate<T> predicate)
        {
            foreach (var item in elements)
            {
                if (predicate(item))
                    return Some(item);
            }

            return None<T>();
        }

        /// <summary>
        /// Returns the first Some value on the sequence.
        /// </summary>
        public static Option<T> FirstSome<T>(this IEnumerable<Option<T>> elements)
        {
            foreach (var element in elements)
            {
                if (element.HasValue)
                    return element;
            }

            return None<T>();
        }

        public static Option<T[]> Reduce<T>(this IEnumerable<Option<T>> elements)
        {
            var list = new List<T>();
            // Stops at the first None, so later elements are never read; [Some(1), Some(2)] gives
            // Some([1, 2]), while [Some(1), None, Some(3)] gives None.
            foreach (var elem in elements)
            {
                if (!elem.HasValue)
                    return None<T[]>();

                list.Add(elem.ValueOrFailure());
            }

            return Some(list.ToArray());
        }

        /// <summary>
        /// Drops each None and unwraps the rest, keeping their order; filtering before unwrapping
        /// means ValueOrFailure is only called on present values.
        /// </summary>
        public static IEnumerable<T> WhereSome<T>(
            this IEnumerable<Option<T>> elements) =>
            elements.Where(x => x.HasValue)
                .Select(x => x.ValueOrFailure());

        public static string ToJoinedString<T>(
            this IEnumerable<T> source,
            string              separator) =>
            string.Join(separator, source);
    }
}
