/*
 * Wraps dictionary lookups and concurrent add and remove calls in Option results, so a null
 * dictionary, a missing key or a failed concurrent operation comes back as None instead of a bool
 * with an out value. Each method turns the bool from TryGetValue, TryAdd or TryRemove into an
 * Option through ThenSome.
 */
using Sellaza.Core.Optional;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Sellaza.Core
{
    public static class DictionaryExtensions
    {
        /// <summary>
        /// A null dictionary is turned into None by SomeNotNull before TryGetValue is reached, and
        /// an absent key also gives None.
        /// </summary>
        public static Option<TValue> GetOptional<TKey, TValue>(
            this IDictionary<TKey, TValue> dict,
            TKey key) =>
            dict.SomeNotNull()
                .FlatMap(
                    d => d.TryGetValue(key, out var value)
                        .ThenSome(value));

        /// <summary>
        /// Unlike GetOptional, this also checks the key, so a null key gives None instead of being
        /// passed to TryGetValue.
        /// </summary>
        public static Option<TValue> GetOptionalValue<TKey, TValue>(
            this IReadOnlyDictionary<TKey, TValue> dict,
            TKey key) =>
            dict.SomeNotNull()
                .NoneWhen(_ => key == null)
                .FlatMap(d =>
                    d.TryGetValue(key, out var value)
                        .ThenSome(value));

        /// <summary>
        /// Gives Some(value) only when the key was newly added; if the key already exists, the
        /// stored value stays and the result is None.
        /// </summary>
        public static Option<TValue> TryAddThenSome<TKey, TValue>(
            this ConcurrentDictionary<TKey, TValue> dict,
            TKey key,
            TValue value) =>
            dict.TryAdd(key, value)
                .ThenSome(value);

        /// <summary>
        /// Gives the value that was removed, or None when the key was not present.
        /// </summary>
        public static Option<TValue> TryRemoveThenSome<TKey, TValue>(
            this ConcurrentDictionary<TKey, TValue> dict,
            TKey key) =>
            dict.TryRemove(key, out var value)
                .ThenSome(value);
    }
}
